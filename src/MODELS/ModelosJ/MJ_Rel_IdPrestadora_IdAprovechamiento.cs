/*
 * Holds one link row joining an IdPrestadora to an IdAprovechamiento, with its own Id and an
 * integer Estatus.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Rel_IdPrestadora_IdAprovechamiento
    {
        public int Id { get; set; }
        public int IdPrestadora { get; set; }
        public int IdAprovechamiento { get; set; }
        public int Estatus { get; set; }
    }
}
