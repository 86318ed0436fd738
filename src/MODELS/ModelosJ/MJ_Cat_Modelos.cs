/*
 * Holds one model entry whose IdMarca has the same name and type as the key of MJ_Cat_Marcas.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Modelos
    {
        public int IdModelo { get; set; }
        public string Descripcion { get; set; }
        public int IdMarca { get; set; }
    }
}
