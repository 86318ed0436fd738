/*
 * Holds one row pairing an Id_log with Referencia, Medidor and UnidadTransmision text and an
 * optional IdPrestadora.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_MedidoresNMX
    {
        public int Id { get; set; }
        /// <summary>
        /// Id_log is singular, unlike Id_logs elsewhere, so name-based mapping does not match them.
        /// </summary>
        public int Id_log { get; set; }
        public string Referencia { get; set; }
        public string Medidor { get; set; }
        public int? IdPrestadora { get; set; }
        public string UnidadTransmision { get; set; }
    }
}
