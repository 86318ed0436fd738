/*
 * Same three totals keyed by a required Idedo; an unset key reads as 0, unlike the nullable key of
 * the acuifero totals.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_VW_TOTALES_ESTADOS
    {
        public int Idedo { get; set; }
        public string Clv_edo { get; set; }
        public float? Total_m3_anio { get; set; }
        public float? Total_m3_mes { get; set; }
        public float? Total_m3_dia { get; set; }
    }
}
