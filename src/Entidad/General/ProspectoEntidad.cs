/*
 * Holds one prospect record. Lada and Telefono are int, so a leading zero is lost and a number
 * above 2147483647 cannot be stored.
 */
namespace Entidad.General
{
    public class ProspectoEntidad
    {
        public int IdVacante { get; set; }
        public string Nombre { get; set; }
        public string App { get; set; }
        public string Apm { get; set; }
        public int Lada { get; set; }
        public int Telefono { get; set; }
        public string Email { get; set; }
        public string CV { get; set; }
        public string Puesto { get; set; }
        public string Marcador { get; set; }
    }
}
