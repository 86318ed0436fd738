/*
 * One event row with non-nullable Id_Logs and Fecha_Hora; Id_Falla is a short?, so its values are
 * limited to -32768 through 32767.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Alarmas
    {
        public int Id_Logs { get; set; }
        public DateTime Fecha_Hora { get; set; }
        public string Tipo { get; set; }
        public DateTime? Fecha_Ap { get; set; }
        public short? Id_Falla { get; set; }
        public int? Id_Evento { get; set; }
        public bool? Estatus { get; set; }
    }
}
