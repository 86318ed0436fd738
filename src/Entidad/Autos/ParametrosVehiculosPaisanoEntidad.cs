/*
 * Groups the parameters of a vehicle operation in one object; every member is a string except
 * CveEvtato.
 */
namespace Entidad.Autos
{
    public class ParametrosVehiculosPaisanoEntidad
    {
        public string IdMarca { get; set; }
        public string IdSitio { get; set; }
        public string IdModelo { get; set; }
        public string IdEstilo { get; set; }
        public string IdCveAut { get; set; }
        public string ActPai { get; set; }
        public string Sitio { get; set; }
        public string IdVersion { get; set; }
        public string Precio { get; set; }
        /// <summary>
        /// This is an int here, while ParametrosClaveEvtato holds the same name as a string, so
        /// moving a value between them needs a conversion.
        /// </summary>
        public int CveEvtato { get; set; }
        public string ActivoPaisano { get; set; }
        public string Sts { get; set; }
        public string Usuario { get; set; }
    }
}
