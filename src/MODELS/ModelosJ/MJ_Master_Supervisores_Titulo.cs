/*
 * Holds one link row assigning an Id_supervisor to an Id_titulo, with its own Id and status.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Supervisores_Titulo
    {
        public int Id { get; set; }
        public int Id_supervisor { get; set; }
        public int Id_titulo { get; set; }
        public int Id_estatus { get; set; }
    }
}
