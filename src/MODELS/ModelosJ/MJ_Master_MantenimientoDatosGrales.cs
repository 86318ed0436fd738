/*
 * Holds the same fields as MJ_Master_Mantenimiento plus three strings, NoSerie, DescripcionEvento
 * and DescripcionEstatus, set beside the numeric Tipo_evento and Id_estatus.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_MantenimientoDatosGrales
    {
        public int Idum { get; set; }
        public DateTime Fechamantenimiento { get; set; }
        public int Tipo_evento { get; set; }
        public int? Lectura_inicial { get; set; }
        public int? Lectura_final { get; set; }
        public DateTime Fecharegistro { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Id_estatus { get; set; }
        public int? Idprestadora { get; set; }
        /// <summary>
        /// Nothing here keeps these strings in step with the numeric codes, so whoever fills the
        /// object sets both.
        /// </summary>
        public string NoSerie { get; set; }
        public string DescripcionEvento { get; set; }
        public string DescripcionEstatus { get; set; }
    }
}
