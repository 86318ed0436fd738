/*
 * Holds a title row with Determinante, Titulo and a Titulo_Validar string. IdPrestadora is
 * nullable, so a row may carry no value there.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Titulos_Validar
    {
        public int Idtitulo { get; set; }
        public string Determinante { get; set; }
        public string Titulo { get; set; }
        public string Titulo_Validar { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
