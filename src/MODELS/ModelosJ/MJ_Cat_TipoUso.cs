/*
 * Holds one Uso entry with an Id and an optional FechaFin.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_TipoUso
    {
        public int Id { get; set; }
        public string Uso { get; set; }
        public DateTime? FechaFin { get; set; }
    }
}
