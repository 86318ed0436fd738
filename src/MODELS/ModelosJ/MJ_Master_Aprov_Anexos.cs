/*
 * Holds one link between an Idanexo and an Idaprovechamiento, valid from Fechainicio to an
 * optional Fechafin. It also carries a nullable decimal Factor_p and change-tracking fields.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Aprov_Anexos
    {
        public int Idaprovanexo { get; set; }
        public int Idanexo { get; set; }
        public int Idaprovechamiento { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public decimal? Factor_p { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
    }
}
