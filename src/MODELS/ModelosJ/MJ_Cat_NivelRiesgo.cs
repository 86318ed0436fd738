/*
 * Holds one risk entry: id, text label, integer Nivel and an optional FechaFin.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_NivelRiesgo
    {
        public int Id { get; set; }
        public string Riesgo { get; set; }
        public int Nivel { get; set; }
        public DateTime? FechaFin { get; set; }
    }
}
