/*
 * Carries seven string parameters; ids such as IdMarca and IdModelo are strings, not numbers, so
 * any numeric use needs a parse first.
 */
namespace Entidad.Autos
{
    public class ParametrosVehiculosxEntidad
    {
        public string ID_CATMOSGRAL { get; set; }
        public string IdTipoSpec { get; set; }
        public string CMG_STATUS { get; set; }
        public string IdMarca { get; set; }
        public string IdModelo { get; set; }
        public string IdVersion { get; set; }
        public string STATUS { get; set; }
    }
}
