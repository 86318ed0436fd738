/*
 * Holds one profile entry carrying two integer ids, Idperfil and Idperfilv2, beside its
 * description.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Perfiles
    {
        public int Idperfil { get; set; }
        public int Idperfilv2 { get; set; }
        public string Descripcion { get; set; }
    }
}
