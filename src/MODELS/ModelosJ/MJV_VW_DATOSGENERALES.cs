/*
 * Flat row that puts a meter together with its location, catalog entries and title in one object.
 * For each catalog it carries both a numeric id and its key or name, for example Idedo with
 * Clv_edo and Estado; a null id means the row lacks that link. Only Idum, Id_logs, Id_medidor,
 * Idaprovechamiento and the two start dates are non-nullable.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_VW_DATOSGENERALES
    {
        public int Idum { get; set; }
        public int Id_logs { get; set; }
        public DateTime Fi_mum { get; set; }
        /// <summary>
        /// Fi_mum is required but Ff_mum nullable; the same pair appears again as Fi_map and
        /// Ff_map.
        /// </summary>
        public DateTime? Ff_mum { get; set; }
        public int Id_medidor { get; set; }
        public string Serie_medidor { get; set; }
        public int Idaprovechamiento { get; set; }
        /// <summary>
        /// Differs from Idaprovechamiento only by the underscore: that one is the int, this one the
        /// string.
        /// </summary>
        public string Id_aprovechamiento { get; set; }
        public float? Lat { get; set; }
        public float? Lon { get; set; }
        public int? Idedo { get; set; }
        public string Clv_edo { get; set; }
        public string Estado { get; set; }
        public int? Idmpio { get; set; }
        public string Clv_mpio { get; set; }
        public string Nombre_mun { get; set; }
        public int? Idoc { get; set; }
        public string Clv_oc { get; set; }
        public string Nom_oc { get; set; }
        public int? Id_oc { get; set; }
        public int? Idacuifero { get; set; }
        public string Clv_acui { get; set; }
        public string Nom_acui { get; set; }
        public int? Iddl { get; set; }
        public string Nom_dl { get; set; }
        public int? Idanexo { get; set; }
        public string Det_anexo { get; set; }
        public string Usuario { get; set; }
        public float? Volumen_extraccion { get; set; }
        public int? Idtitulo { get; set; }
        public string Titulo { get; set; }
        public string Titular { get; set; }
        public float? Volumen_titulo { get; set; }
        public DateTime Fi_map { get; set; }
        public DateTime? Ff_map { get; set; }
        public string Diametro { get; set; }
    }
}
