/*
 * Wraps a single string key, CveEvtato, as a parameter object.
 */
namespace Entidad.Autos
{
    public class ParametrosClaveEvtato
    {
        public string CveEvtato { get; set; }
    }
}
