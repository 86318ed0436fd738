/*
 * Follow-up row with the same members as MJV_VW_DORLEZO_NO_LECTURAS, except that Tipo is a char
 * and IdPrestadora is cased differently.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_SeguimientoDeFallas
    {
        public int Id_logs { get; set; }
        /// <summary>
        /// A non-nullable char defaults to the null character, not an empty string, and a source
        /// value longer than one character does not fit.
        /// </summary>
        public char Tipo { get; set; }
        public DateTime? Fecha_ap { get; set; }
        public int? Id_falla { get; set; }
        public string Descripcion { get; set; }
        public int? Id_evento { get; set; }
        public DateTime? Fecha_diag { get; set; }
        public string Diagnostico { get; set; }
        public int? Dias_t_diag { get; set; }
        public DateTime? Fecha_solucion { get; set; }
        public string Solucion { get; set; }
        public int? Dias_t_sol { get; set; }
        public int? Total_eventos { get; set; }
        /// <summary>
        /// Atendida is bool?, so it has three states: true, false and null.
        /// </summary>
        public bool? Atendida { get; set; }
        public DateTime? Fecha_ult_evento { get; set; }
        public int? Dias_t_t { get; set; }
        public string Serie_medidor { get; set; }
        public string Id_aprovechamiento { get; set; }
        public string Titulo { get; set; }
        public int? Id_oc { get; set; }
        public int? Iddl { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
