/*
 * Counterpart of ParametrosTBL_VENTAJAS_BENEFICIOSEntidad in which the three ids are int instead
 * of string.
 */
namespace Entidad.General
{
    public class SalidaParametrosTBL_VENTAJAS_BENEFICIOSEntidad
    {
        public int ID_VENBEN { get; set; }
        public int ID_TIPPRO { get; set; }
        public int ID_FICHA_HISTORICA { get; set; }
        public string USUREG { get; set; }
    }
}
