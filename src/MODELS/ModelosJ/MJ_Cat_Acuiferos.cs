/*
 * Catalog row with a validity range and change data: Fechainicio is required, while Fechafin,
 * Fechacambio and Idcambio are nullable. The longitude member is Longi, not Lon as in the view
 * classes.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Acuiferos
    {
        public int Idacuifero { get; set; }
        public string Id_acuifero { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Nom_acui { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
        public float? Lat { get; set; }
        public float? Longi { get; set; }
    }
}
