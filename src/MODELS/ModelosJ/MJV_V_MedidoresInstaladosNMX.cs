/*
 * Variant of MJV_V_MedidoresInstalados with the serial named Medidor, a Uso text and IdOC and IdDL
 * ids, but no Marca, Modelo or FechaInstalacion. It keeps the same double position: string Latitud
 * and Longitud plus decimal Lat and Lng.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_MedidoresInstaladosNMX
    {
        public int Id_Logs { get; set; }
        public string Medidor { get; set; }
        public string Diametro { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string Nombre { get; set; }
        public int? Idcambio { get; set; }
        public int? IdPrestadora { get; set; }
        public int IdAprovechamiento { get; set; }
        public string Id_Aprovechamiento { get; set; }
        public string NombreEstado { get; set; }
        public string NombreMunicipio { get; set; }
        public decimal? VolumenTitulo { get; set; }
        public string Titulo { get; set; }
        public decimal? Lat { get; set; }
        public decimal? Lng { get; set; }
        public string Uso { get; set; }
        public int IdOC { get; set; }
        public int? IdDL { get; set; }
    }
}
