/*
 * Holds one measuring unit entry with a status id, a description, optional install and removal
 * dates and free-text Observaciones.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_UnidadDeMedicion
    {
        public int Id_um { get; set; }
        public int Id_estatus { get; set; }
        public string Descripcion { get; set; }
        public DateTime? Fechainstalacion { get; set; }
        public DateTime? Fecharetiro { get; set; }
        public string Observaciones { get; set; }
    }
}
