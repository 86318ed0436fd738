/*
 * Holds one flat REPDA row in which every field except the integer Unico is a string. Values named
 * for dates, volumes and coordinates arrive as raw text and need parsing before any arithmetic or
 * comparison.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_REPDA
    {
        public int Unico { get; set; }
        /// <summary>
        /// Fecha_ced is text, so ordering rows by it compares characters, not dates.
        /// </summary>
        public string Fecha_ced { get; set; }
        public string Titulo { get; set; }
        public string Anexo { get; set; }
        /// <summary>
        /// Vol_titulo and Vol_anexo are strings, so summing them needs a numeric parse. An empty or
        /// non-numeric value makes decimal.Parse throw, while decimal.TryParse returns false.
        /// </summary>
        public string Vol_titulo { get; set; }
        public string Vol_anexo { get; set; }
        public string Replegal { get; set; }
        public string Domiciliofiscal { get; set; }
        public string Rfc { get; set; }
        /// <summary>
        /// F10 is kept as text like its neighbours, with no type of its own.
        /// </summary>
        public string F10 { get; set; }
        public string Responsable { get; set; }
        public string Dgtpfis { get; set; }
        public string Dgtpmor { get; set; }
        public string Titular { get; set; }
        public string Calle { get; set; }
        public string Exterior { get; set; }
        public string Colonia { get; set; }
        public string Cp { get; set; }
        public string Municipio { get; set; }
        public string Usuario { get; set; }
        public string Opera { get; set; }
        public string Rehab { get; set; }
        public string Sinuso { get; set; }
        public string Enconst { get; set; }
        public string Cegado { get; set; }
        public string Colonia1 { get; set; }
        public string Estado { get; set; }
        /// <summary>
        /// Latitude and longitude come as six separate strings, Lat_g through Long_s, so building
        /// one coordinate means parsing three parts. Cgalatgd and Cgalongd are further strings
        /// beside them.
        /// </summary>
        public string Lat_g { get; set; }
        public string Lat_m { get; set; }
        public string Lat_s { get; set; }
        public string Long_g { get; set; }
        public string Long_m { get; set; }
        public string Long_s { get; set; }
        public string Cgalatgd { get; set; }
        public string Cgalongd { get; set; }
        /// <summary>
        /// Agro through Multi are independent strings, so several of them can hold values on the
        /// same row.
        /// </summary>
        public string Agro { get; set; }
        public string Pecuario { get; set; }
        public string Indust { get; set; }
        public string Publico { get; set; }
        public string Svcio { get; set; }
        public string Dom { get; set; }
        public string Multi { get; set; }
        public string Descripcion { get; set; }
        public string Diampozo { get; set; }
        public string Diamdesc { get; set; }
        public string Med_ok { get; set; }
        public string Marca { get; set; }
        public string Tipo { get; set; }
        /// <summary>
        /// Serie is a string, so a value with leading zeros keeps them exactly as given.
        /// </summary>
        public string Serie { get; set; }
        public string Lecta { get; set; }
        public string Diam_med { get; set; }
        public string Mat_desc { get; set; }
        public string Calongaar { get; set; }
        public string Camataab { get; set; }
        public string Areglo { get; set; }
        /// <summary>
        /// Caudal_aforo is also text, so it must be parsed before any numeric use.
        /// </summary>
        public string Caudal_aforo { get; set; }
        public string Accesorio1 { get; set; }
        public string Accesorio2 { get; set; }
        /// <summary>
        /// Dibujo_iso, Croq_loc and the three Foto fields are strings like the rest.
        /// </summary>
        public string Dibujo_iso { get; set; }
        public string Croq_loc { get; set; }
        public string Foto_pan { get; set; }
        public string Foto_desc { get; set; }
        public string Foto_med { get; set; }
    }
}
