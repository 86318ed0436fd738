/*
 * One summary row; Lectura is nullable, so a period can exist with no reading.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJS_SP_RESUMEN_LECTURAS
    {
        public string Origen { get; set; }
        public DateTime Periodo { get; set; }
        public int? Lectura { get; set; }
    }
}
