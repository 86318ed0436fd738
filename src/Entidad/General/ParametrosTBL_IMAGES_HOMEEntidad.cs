/*
 * Parameter object of four strings; even the id is held as text, not as a number.
 */
namespace Entidad.General
{
    public class ParametrosTBL_IMAGES_HOMEEntidad
    {
        public string ID_IMAGE_HOME { get; set; }
        public string IH_NOMBRE_IMG { get; set; }
        public string USUREG { get; set; }
        public string STATUS { get; set; }
    }
}
