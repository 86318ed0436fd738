/*
 * Holds one Aprovechamiento row keyed by the integer Idaprovechamiento, with a separate string
 * Id_aprovechamiento. It includes the unit Idum, a validity span, nullable location ids, split
 * coordinates, technical contact text and nullable ids for type, Idprestadora, title, Giro, group
 * and use.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Aprovechamientos
    {
        public int Idaprovechamiento { get; set; }
        public string Id_aprovechamiento { get; set; }
        public int Idum { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Nombre { get; set; }
        public int? Idedo { get; set; }
        public int? Idmpio { get; set; }
        public int? Idoc { get; set; }
        public int? Iddl { get; set; }
        public int? Idacuifero { get; set; }
        public int? Idrha { get; set; }
        /// <summary>
        /// Each coordinate is split into an integer degree part and float minute and second parts,
        /// and all six are nullable. In decimal degrees, 19 degrees, 25 minutes and 30 seconds is
        /// 19 + 25/60 + 30/3600 = 19.425.
        /// </summary>
        public int? Lat_grd { get; set; }
        public float? Lat_min { get; set; }
        public float? Lat_seg { get; set; }
        public int? Long_grd { get; set; }
        public float? Long_min { get; set; }
        public float? Long_seg { get; set; }
        public string Domicilio_aprov { get; set; }
        public DateTime? Fecha_instalacion { get; set; }
        /// <summary>
        /// Diametro is a string, the same type as MJ_CatalogoDiametros.Diametro.
        /// </summary>
        public string Diametro { get; set; }
        public string Nombre_resp_tecnico { get; set; }
        public string Telefono_resp_tecnico { get; set; }
        public string Observaciones { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
        public int? Idtipoaprovechamiento { get; set; }
        public int? Idprestadora { get; set; }
        public int? IdTitulo { get; set; }
        public int? IdGiro { get; set; }
        public int? IdGrupo { get; set; }
        public int? IdTipoUso { get; set; }
    }
}
