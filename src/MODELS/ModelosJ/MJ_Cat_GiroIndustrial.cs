/*
 * Holds one Giro entry with an id and a nullable FechaFin, null when no end date is set.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_GiroIndustrial
    {
        public int Id { get; set; }
        public string Giro { get; set; }
        public DateTime? FechaFin { get; set; }
    }
}
