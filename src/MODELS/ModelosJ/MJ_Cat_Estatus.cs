/*
 * Holds one status entry: an integer id paired with its description text.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Estatus
    {
        public int Id_estatus { get; set; }
        public string Descripcion { get; set; }
    }
}
