/*
 * Holds one reading row with title, name, aprovechamiento id, series and diameter as text, plus
 * ID_Medidor, the reading date, a nullable Lectura and Falla text.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_V110
    {
        public string Titulo { get; set; }
        public string Nombre { get; set; }
        public string Id_Aprovechamiento { get; set; }
        public string Serie_Medidor { get; set; }
        public string Diametro { get; set; }
        public int ID_Medidor { get; set; }
        public DateTime Fecha_Lectura { get; set; }
        public int? Lectura { get; set; }
        public string Falla { get; set; }
    }
}
