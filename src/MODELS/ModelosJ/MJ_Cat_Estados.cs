/*
 * Catalog row of a state. The example in examples/Estados sets only Clv_edo, Estado, Fechainicio
 * and Usuariocambio, so on each object it passes in, Idedo stays 0 and the nullable members stay
 * null.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Estados
    {
        public int Idedo { get; set; }
        public string Clv_edo { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Estado { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
        public float? Lat { get; set; }
        public float? Longi { get; set; }
    }
}
