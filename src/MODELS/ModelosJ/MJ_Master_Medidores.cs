/*
 * Holds one meter row: integer id, status, series text, optional install and removal dates and a
 * required start of operations with an optional end. It also carries the registration date, a
 * nullable type id, the diameter as text and a nullable Idprestadora.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Medidores
    {
        public int Id_medidor { get; set; }
        public int Id_estatus { get; set; }
        public string Serie_medidor { get; set; }
        public DateTime? Fechainstalacion { get; set; }
        public DateTime? Fecharetiro { get; set; }
        public DateTime Fechainiciooperaciones { get; set; }
        public DateTime? Fechaterminooperaciones { get; set; }
        public DateTime Fecharegistro { get; set; }
        public int? Idtipomedidor { get; set; }
        public string Diametromedidor { get; set; }
        public int? Idprestadora { get; set; }
    }
}
