/*
 * Holds one Grupo entry with an id and a nullable FechaFin, null when no end date is set.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_GrupoEmpresa
    {
        public int Id { get; set; }
        public string Grupo { get; set; }
        public DateTime? FechaFin { get; set; }
    }
}
