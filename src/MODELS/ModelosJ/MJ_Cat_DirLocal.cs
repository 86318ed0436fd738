/*
 * Catalog row with two ids that differ only by an underscore, Iddl and Id_dl, both non-nullable
 * ints, plus the same start, end and change fields as the other catalogs.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_DirLocal
    {
        public int Iddl { get; set; }
        public int Id_dl { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Nom_dl { get; set; }
        public string Tipo { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
    }
}
