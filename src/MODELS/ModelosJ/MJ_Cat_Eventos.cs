/*
 * Holds one event entry: an id, an integer event type and a description.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Eventos
    {
        public int Id { get; set; }
        public int Tipo_evento { get; set; }
        public string Descripcion { get; set; }
    }
}
