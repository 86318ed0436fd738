/*
 * Holds one link row assigning an Id_supervisor to an Id_anexo, with its own Id and status.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Supervisores_Anexos
    {
        public int Id { get; set; }
        public int Id_supervisor { get; set; }
        public int Id_anexo { get; set; }
        public int Id_estatus { get; set; }
    }
}
