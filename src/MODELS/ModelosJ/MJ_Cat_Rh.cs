/*
 * Holds one Rh entry. Unlike most ids in these models, IdRh is a string.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Rh
    {
        public string IdRh { get; set; }
        public string Nombre { get; set; }
    }
}
