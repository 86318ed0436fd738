/*
 * Carries three string parameters, all null until set; sts keeps its lower-case name.
 */
namespace Entidad.Autos
{
    public class ParametrosVehiculosSitioEntidad
    {
        public string IdSitio { get; set; }
        public string TipPub { get; set; }
        public string sts { get; set; }
    }
}
