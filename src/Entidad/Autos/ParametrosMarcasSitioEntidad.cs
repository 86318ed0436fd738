/*
 * Parameter object carrying only a Sitio string, null until assigned.
 */
namespace Entidad.Autos
{
    public class ParametrosMarcasSitioEntidad
    {
        public string Sitio { get; set; }
    }
}
