/*
 * Holds one annex row tied to a title through Idtitulo. It carries the extraction volume, a
 * Fechainicio to optional Fechafin span, change-tracking fields and nullable validation fields.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Anexos
    {
        public int Idtitulo { get; set; }
        public int? Estatus { get; set; }
        public int? Idvalidador { get; set; }
        public int Idanexo { get; set; }
        public string Det_anexo { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        /// <summary>
        /// Volumen_extraccion is a float, so large volumes keep only about seven significant
        /// digits; 12345678.9 is stored as 12345679.
        /// </summary>
        public float Volumen_extraccion { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Estado is a single char, not a string, so it holds exactly one character and defaults to
        /// U+0000 when unset.
        /// </summary>
        public char Estado { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
        public string No_anexo { get; set; }
        public DateTime? Fechavalidacion { get; set; }
        public bool? Validada { get; set; }
        public int? Idprestadora { get; set; }
        public int? ValidacionUVA { get; set; }
        public int? IdUVA { get; set; }
    }
}
