/*
 * Pairs an IdAcuifero with IdUM and Id_logs plus nullable coordinates; a missing Lat or Lon stays
 * null, not 0.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_AprovechamientosPorAcuifero
    {
        public int IdAcuifero { get; set; }
        public int IdUM { get; set; }
        public int Id_logs { get; set; }
        public int? IDCambio { get; set; }
        public float? Lat { get; set; }
        public float? Lon { get; set; }
    }
}
