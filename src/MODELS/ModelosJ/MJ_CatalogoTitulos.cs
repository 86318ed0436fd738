/*
 * Holds one title row with Determinante, Titulo, a Validacion string and an optional IdPrestadora.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_CatalogoTitulos
    {
        public int Idtitulo { get; set; }
        public string Determinante { get; set; }
        public string Titulo { get; set; }
        public string Validacion { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
