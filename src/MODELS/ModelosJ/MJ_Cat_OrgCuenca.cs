/*
 * Holds one Org Cuenca row with two integer keys, Idoc and Id_oc, a Fechainicio to optional
 * Fechafin span, change-tracking fields and an optional position.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_OrgCuenca
    {
        public int Idoc { get; set; }
        public int Id_oc { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Nom_oc { get; set; }
        public string Tipo { get; set; }
        public string Clave { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
        /// <summary>
        /// Lat and Longi are single-precision floats, so stored coordinates keep only about seven
        /// significant digits.
        /// </summary>
        public float? Lat { get; set; }
        public float? Longi { get; set; }
    }
}
