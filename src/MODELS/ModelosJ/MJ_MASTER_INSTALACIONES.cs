/*
 * Holds one installation row linking Idum, Idaprovechamiento and Idps, with a required Estatus and
 * Fecha_registro. The approval date, supervisor, calendar date, document path and validation
 * fields are nullable and may be absent.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_MASTER_INSTALACIONES
    {
        public int? IdUVA { get; set; }
        public int Id { get; set; }
        public int Idum { get; set; }
        public int Idaprovechamiento { get; set; }
        public int Idps { get; set; }
        public int Estatus { get; set; }
        public DateTime Fecha_registro { get; set; }
        public DateTime? Fecha_aprobacion { get; set; }
        public int? Idsupervisor { get; set; }
        public DateTime? Fecha_calendario { get; set; }
        public string Rutadocumentos { get; set; }
        /// <summary>
        /// Validada is a nullable bool, so it has three states: true, false and null.
        /// </summary>
        public bool? Validada { get; set; }
        public int? ValidacionUVA { get; set; }
    }
}
