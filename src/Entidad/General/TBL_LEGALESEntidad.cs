/*
 * Four members; ID_TIPO_PRODUCTO is the only int, the other ids and STATUS are strings.
 */
namespace Entidad.General
{
    public class TBL_LEGALESEntidad
    {
        public string ID_LEGAL { get; set; }
        public string ID_FICHA_HISTORICA { get; set; }
        public int ID_TIPO_PRODUCTO { get; set; }
        public string STATUS { get; set; }
    }
}
