/*
 * Three nullable float totals keyed by Idacuifero and Id_acuifero; a float holds about seven
 * significant digits.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_VW_TOTALES_ACUIFEROS
    {
        public int? Idacuifero { get; set; }
        public string Id_acuifero { get; set; }
        public float? Total_m3_anio { get; set; }
        public float? Total_m3_mes { get; set; }
        public float? Total_m3_dia { get; set; }
    }
}
