/*
 * Holds one reading for a log at a date and time. Lectura may be null.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Lecturas
    {
        public int Id_logs { get; set; }
        public DateTime Fecha_hora { get; set; }
        public int? Lectura { get; set; }
    }
}
