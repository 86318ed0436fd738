/*
 * Holds every field of MJ_MASTER_INSTALACIONES plus Id_aprovechamiento, Razon_Social, Descripcion
 * and IdValidador.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_VW_MASTER_INSTALACIONES
    {
        public int Id { get; set; }
        public int Idum { get; set; }
        public int Idaprovechamiento { get; set; }
        public string Id_aprovechamiento { get; set; }
        public int Idps { get; set; }
        /// <summary>
        /// Razon_Social has an underscore here, while the two VALIDACION views use RazonSocial, so
        /// name-based mapping treats them as different columns.
        /// </summary>
        public string Razon_Social { get; set; }
        public int Estatus { get; set; }
        public string Descripcion { get; set; }
        public DateTime Fecha_registro { get; set; }
        public DateTime? Fecha_aprobacion { get; set; }
        public int? Idsupervisor { get; set; }
        public DateTime? Fecha_calendario { get; set; }
        public string Rutadocumentos { get; set; }
        public bool? Validada { get; set; }
        public int? ValidacionUVA { get; set; }
        public int? IdUVA { get; set; }
        public int? IdValidador { get; set; }
    }
}
