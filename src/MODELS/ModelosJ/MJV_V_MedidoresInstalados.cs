/*
 * One installed meter with location, title and device data. Position appears twice, as the strings
 * Latitud and Longitud and as the nullable decimals Lat and Lng, and nothing here keeps them
 * consistent. FechaInstalacion is non-nullable, so an unset value is DateTime.MinValue.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_MedidoresInstalados
    {
        public int Id_Logs { get; set; }
        public string SerieMedidor { get; set; }
        public string Diametro { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string Nombre { get; set; }
        public int? Idcambio { get; set; }
        public int IdAprovechamiento { get; set; }
        public string Id_Aprovechamiento { get; set; }
        public string NombreMunicipio { get; set; }
        public string NombreEstado { get; set; }
        public decimal? VolumenTitulo { get; set; }
        public string Titulo { get; set; }
        public decimal? Lat { get; set; }
        public decimal? Lng { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public DateTime FechaInstalacion { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
