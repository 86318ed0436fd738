/*
 * Holds one meter type entry. Marca and Modelo are free text rather than ids, and Diametro and
 * FechaFin are nullable.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_TipoMedidor
    {
        public int Id { get; set; }
        public string Tipo_medidor { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public int? Diametro { get; set; }
        public DateTime? FechaFin { get; set; }
    }
}
