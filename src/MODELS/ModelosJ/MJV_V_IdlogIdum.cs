/*
 * Maps one Idlog to one Idum as two non-nullable ints.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_IdlogIdum
    {
        public int Idlog { get; set; }
        public int Idum { get; set; }
    }
}
