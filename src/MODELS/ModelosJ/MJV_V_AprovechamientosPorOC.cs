/*
 * Same shape again keyed by Id_Oc, but Id_Logs and Idcambio use different casing from the sibling
 * classes.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_AprovechamientosPorOC
    {
        public int Id_Oc { get; set; }
        public int IdUM { get; set; }
        public int Id_Logs { get; set; }
        public int? Idcambio { get; set; }
        public float? Lat { get; set; }
        public float? Lon { get; set; }
    }
}
