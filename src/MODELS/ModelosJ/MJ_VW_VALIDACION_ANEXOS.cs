/*
 * Holds annex validation data: the annex keys and volume, Usuario, No_anexo, a nullable Estatus
 * with its Descripcion, and the Idvalidador, RazonSocial, Idprestadora, ValidacionUVA and IdUVA
 * fields.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_VW_VALIDACION_ANEXOS
    {
        public int Idanexo { get; set; }
        public string Det_anexo { get; set; }
        public DateTime Fechainicio { get; set; }
        public int Idtitulo { get; set; }
        /// <summary>
        /// The float type matches MJ_Master_Anexos.Volumen_extraccion, so values carry over without
        /// conversion.
        /// </summary>
        public float Volumen_extraccion { get; set; }
        public string Usuario { get; set; }
        public string No_anexo { get; set; }
        public int? Estatus { get; set; }
        public string Descripcion { get; set; }
        public int? Idvalidador { get; set; }
        public string RazonSocial { get; set; }
        public int? Idprestadora { get; set; }
        public int? ValidacionUVA { get; set; }
        public int? IdUVA { get; set; }
    }
}
