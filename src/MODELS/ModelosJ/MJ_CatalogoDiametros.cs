/*
 * Holds one diameter entry, with the diameter kept as a string beside its integer Id.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_CatalogoDiametros
    {
        public string Diametro { get; set; }
        public int Id { get; set; }
    }
}
