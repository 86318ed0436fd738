/*
 * Wide row of one reading with its meter, title, location and catalog names. Non-nullable ints
 * such as IdTitulo, Idum, IdOC and Id_Medidor read as 0 when a source leaves them out, while
 * Lectura and the classification ids are nullable. Latitud and Longitud are floats here, unlike
 * the string Latitud of MJV_V_MedidoresInstalados.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_LecturasPorAprovechamiento
    {
        public int Idlog { get; set; }
        public string Serie_medidor { get; set; }
        public string Id_aprovechamiento { get; set; }
        public string Det_anexo { get; set; }
        public int IdTitulo { get; set; }
        public string Titulo { get; set; }
        public string Titular { get; set; }
        public int? Lectura { get; set; }
        public DateTime Fecha_hora { get; set; }
        public float Latitud { get; set; }
        public float Longitud { get; set; }
        public string Estado { get; set; }
        public string Nom_mun { get; set; }
        public string Nom_oc { get; set; }
        public int Idum { get; set; }
        public int IdOC { get; set; }
        public string Nom_acui { get; set; }
        public int Id_Medidor { get; set; }
        public string Usuario { get; set; }
        public int? IdGiro { get; set; }
        public int? IdGrupo { get; set; }
        public int? IdTipoUso { get; set; }
        public int? IdDL { get; set; }
        public string Diametro { get; set; }
        public string Nombre { get; set; }
        public string Falla { get; set; }
        /// <summary>
        /// Cuantos is a string, not a number, so any arithmetic on it needs a parse first.
        /// </summary>
        public string Cuantos { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
