/*
 * Holds one unit row tying Idum and Id_um to an Id_medidor and an Id_logs, with a validity span
 * and change-tracking fields.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_UnidadMedicion
    {
        public int Idum { get; set; }
        public int Id_um { get; set; }
        public int Id_medidor { get; set; }
        public int Id_logs { get; set; }
        public DateTime Fecharegistro { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
        /// <summary>
        /// IdPrestadora is a non-nullable int, unlike the nullable Idprestadora in other models, so
        /// an unset value reads as 0.
        /// </summary>
        public int IdPrestadora { get; set; }
    }
}
