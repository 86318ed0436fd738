/*
 * Holds five string parameters; SalidaParametrosTBL_VENTAJAS_BENEFICIOSEntidad carries three of
 * the same ids as int.
 */
namespace Entidad.General
{
    public class ParametrosTBL_VENTAJAS_BENEFICIOSEntidad
    {
        public string ID_VENBEN { get; set; }
        public string ID_TIPPRO { get; set; }
        public string ID_FICHA_HISTORICA { get; set; }
        public string USUREG { get; set; }
        public string STATUS { get; set; }
    }
}
