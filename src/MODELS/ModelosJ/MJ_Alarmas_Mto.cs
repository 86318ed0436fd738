/*
 * Event row keyed by a required Id_evento, with a required Fecha_Ap and char Tipo; the diagnosis,
 * solution, counts and day spans are nullable. Id_Falla is int? here but short? in MJ_Alarmas, so
 * copying a value from here to there can overflow.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Alarmas_Mto
    {
        public int Id_evento { get; set; }
        public int Id_Logs { get; set; }
        public DateTime Fecha_Ap { get; set; }
        public char Tipo { get; set; }
        public int? Id_Falla { get; set; }
        public int? Dias_T_T { get; set; }
        public DateTime? Fecha_Diag { get; set; }
        public string Diagnostico { get; set; }
        public int? Dias_T_Diag { get; set; }
        public DateTime? Fecha_Solucion { get; set; }
        public string Solucion { get; set; }
        public int? Dias_T_Sol { get; set; }
        public int? Total_Eventos { get; set; }
        public DateTime? Fecha_Ult_Evento { get; set; }
        public bool? Atendida { get; set; }
    }
}
