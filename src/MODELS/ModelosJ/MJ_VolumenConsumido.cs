/*
 * Holds one row per log and title with decimal concession and consumed volumes, an integer
 * Porcentaje and a Color string.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_VolumenConsumido
    {
        public int Id_logs { get; set; }
        public string Serie_medidor { get; set; }
        public int IdTitulo { get; set; }
        public string Titular { get; set; }
        public string Titulo { get; set; }
        public decimal VolumenConcesionado { get; set; }
        public decimal VolumenConsumido { get; set; }
        /// <summary>
        /// Porcentaje is an int, so a value such as 45.67 must be rounded or truncated before it is
        /// assigned.
        /// </summary>
        public int Porcentaje { get; set; }
        public string Color { get; set; }
    }
}
