/*
 * One reading with its previous and next readings; all but Id_logs and Fecha_hora are nullable, so
 * a row can carry a reading without either neighbour.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_VW_LECTURAS
    {
        public int Id_logs { get; set; }
        public DateTime Fecha_hora { get; set; }
        public int? Lectura { get; set; }
        public DateTime? Fecha_ant { get; set; }
        public int? Lectura_ant { get; set; }
        public int? Consumo { get; set; }
        public DateTime? Fecha_pos { get; set; }
        public int? Lectura_pos { get; set; }
    }
}
