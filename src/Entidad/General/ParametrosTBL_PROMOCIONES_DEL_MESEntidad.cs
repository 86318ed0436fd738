/*
 * Parameter object of seven strings, including two image names and a tooltip; no member is typed
 * or validated here.
 */
namespace Entidad.General
{
    public class ParametrosTBL_PROMOCIONES_DEL_MESEntidad
    {
        public string IdPromo { get; set; }
        public string IdCatDet { get; set; }
        public string NombreImg { get; set; }
        public string NombreImgCont { get; set; }
        public string Tooltip { get; set; }
        public string UsuReg { get; set; }
        public string Sts { get; set; }
    }
}
