/*
 * Catalog row for one meter; the status is held twice, as the required int Id_estatus and the text
 * Estatus, and nothing here keeps them in step.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_VW_Master_Medidores
    {
        public int Id_medidor { get; set; }
        public string Serie_medidor { get; set; }
        public DateTime? FechaAlta { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Estatus { get; set; }
        public string Diametromedidor { get; set; }
        public int? Idprestadora { get; set; }
        public int Id_estatus { get; set; }
        public string RazonSocial { get; set; }
    }
}
