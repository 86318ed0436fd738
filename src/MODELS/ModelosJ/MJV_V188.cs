/*
 * One event row for a meter; Fecha_ap, Fecha_solucion and Dias_T_T are nullable and can stay null,
 * while IdOc is a required int that reads as 0 when unset.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V188
    {
        public string Serie_medidor { get; set; }
        public int Id_logs { get; set; }
        public DateTime? Fecha_ap { get; set; }
        public string Tipo { get; set; }
        public string Tipo_falla { get; set; }
        public string Diagnostico { get; set; }
        public DateTime? Fecha_solucion { get; set; }
        public int? Dias_T_T { get; set; }
        public int IdOc { get; set; }
        public int? IdDL { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
