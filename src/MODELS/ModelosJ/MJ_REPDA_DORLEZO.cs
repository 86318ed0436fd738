/*
 * Holds one row with title data, Tipoaprovechamiento text, numbered and named state and
 * municipality pairs, a use description and a volume.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_REPDA_DORLEZO
    {
        public string Determinante { get; set; }
        public string Titulo { get; set; }
        public string Titular { get; set; }
        public string Tipoaprovechamiento { get; set; }
        public int NoEstado { get; set; }
        public string Estado { get; set; }
        public int NoMunicipio { get; set; }
        public string Municipio { get; set; }
        public string Descripcion_uso_destino { get; set; }
        /// <summary>
        /// Volume_ext is a nullable decimal, so it keeps exact base-10 values, unlike the float
        /// volumes in MJ_Master_Anexos and MJ_Master_Titilos.
        /// </summary>
        public decimal? Volumen_ext { get; set; }
    }
}
