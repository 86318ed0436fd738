/*
 * Holds title validation data: Idtitulo, Determinante, Fechainicio, Titulo, Titular and Rfc. A
 * nullable Estatus, Descripcion, Idvalidador, RazonSocial, Idprestadora, ValidacionUVA and IdUVA
 * follow, with the same names and types as in MJ_VW_VALIDACION_ANEXOS.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_VW_VALIDACION_TITULOS
    {
        public int Idtitulo { get; set; }
        public string Determinante { get; set; }
        public DateTime Fechainicio { get; set; }
        public string Titulo { get; set; }
        public string Titular { get; set; }
        public string Rfc { get; set; }
        public int? Estatus { get; set; }
        public string Descripcion { get; set; }
        public int? Idvalidador { get; set; }
        public string RazonSocial { get; set; }
        public int? Idprestadora { get; set; }
        public int? ValidacionUVA { get; set; }
        public int? IdUVA { get; set; }
    }
}
