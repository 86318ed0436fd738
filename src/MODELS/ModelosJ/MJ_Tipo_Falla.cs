/*
 * Holds one failure type with its Id_falla, Descripcion and Tipo text.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Tipo_Falla
    {
        public int Id_falla { get; set; }
        public string Descripcion { get; set; }
        public string Tipo { get; set; }
    }
}
