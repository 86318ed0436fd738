/*
 * Holds one brand entry keyed by IdMarca with its description.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Marcas
    {
        public int IdMarca { get; set; }
        public string Descripcion { get; set; }
    }
}
