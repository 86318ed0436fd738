/*
 * One search result row, numbered by Consecutivo, that combines title, Pozo, meter, reading and
 * location names. Fecha_lectura is a non-nullable DateTime while Lectura is nullable, so a row can
 * carry a date without a value. Falla is free text.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_BusquedaInteligente
    {
        public int Consecutivo { get; set; }
        public int IdTitulo { get; set; }
        public string Titulo { get; set; }
        public string Pozo { get; set; }
        public string Serie_Medidor { get; set; }
        public string Diametro { get; set; }
        public int Id_Logs { get; set; }
        public DateTime Fecha_lectura { get; set; }
        public int? Lectura { get; set; }
        public string Falla { get; set; }
        public string Id_Aprovechamiento { get; set; }
        public string Det_Anexo { get; set; }
        public string Titular { get; set; }
        public string Estado { get; set; }
        public string Nomb_municipio { get; set; }
        public string Nomb_Oc { get; set; }
    }
}
