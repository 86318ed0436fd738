/*
 * Same three totals with two keys, nullable Idoc and required Id_oc, which differ only by the
 * underscore.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_VW_TOTALES_RHA
    {
        public int? Idoc { get; set; }
        public int Id_oc { get; set; }
        public float? Total_m3_anio { get; set; }
        public float? Total_m3_mes { get; set; }
        public float? Total_m3_dia { get; set; }
    }
}
