/*
 * Detail row for one meter; it repeats Id_logs, Serie_medidor, IdOc, IdDL and IdPrestadora from
 * MJV_V188, so the two can be matched on Id_logs.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V188_Detalle
    {
        public int Id_logs { get; set; }
        public string Serie_medidor { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Diametro { get; set; }
        public int IdOc { get; set; }
        public int? IdDL { get; set; }
        public DateTime? Fechainstalacion { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
