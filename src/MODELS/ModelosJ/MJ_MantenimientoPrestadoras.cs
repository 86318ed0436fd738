/*
 * Holds one maintenance event for an Idum: its date, Tpo_evento, optional readings, registration
 * date and nullable status, Idprestadora and Idvalidador.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_MantenimientoPrestadoras
    {
        public int Idum { get; set; }
        public DateTime Fechamantenimiento { get; set; }
        /// <summary>
        /// Tpo_evento is spelled differently from Tipo_evento in MJ_Master_Mantenimiento, so
        /// name-based mapping does not pair them.
        /// </summary>
        public int Tpo_evento { get; set; }
        public int? Lectura_inicial { get; set; }
        public int? Lectura_final { get; set; }
        public DateTime Fecharegistro { get; set; }
        public int? Idestatus { get; set; }
        public int? Idprestadora { get; set; }
        public int? Idvalidador { get; set; }
    }
}
