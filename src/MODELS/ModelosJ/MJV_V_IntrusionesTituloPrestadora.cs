/*
 * Links Idprestadora with Idtitulo, Idanexo and Idaprovechamiento at Fechahora; Estatus is a
 * non-nullable bool, so an unset value reads as false.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_IntrusionesTituloPrestadora
    {
        public int Id { get; set; }
        public int? Idprestadora { get; set; }
        public int Idaprovechamiento { get; set; }
        public bool Estatus { get; set; }
        public int Idanexo { get; set; }
        public int Idtitulo { get; set; }
        public DateTime Fechahora { get; set; }
    }
}
