/*
 * Holds one municipality row with a validity span and change-tracking fields. Fechainicio is
 * always required, while Fechafin, Fechacambio and Idcambio are nullable and may be absent.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Municipios
    {
        public int Idmpio { get; set; }
        public string Clv_mpio { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Nombre_mun { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
    }
}
