/*
 * Holds one Tipo entry with its Id and an optional FechaFin.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_TipoAprovechamiento
    {
        public string Tipo { get; set; }
        public DateTime? FechaFin { get; set; }
        public int Id { get; set; }
    }
}
