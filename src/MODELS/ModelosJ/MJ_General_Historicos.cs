/*
 * Holds one history entry that names a Tabla and a NombreCampo, the Id_Registro of the affected
 * row, a Descripcion and a required Fecha_Cambio.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_General_Historicos
    {
        public int Id { get; set; }
        public string Tabla { get; set; }
        public string NombreCampo { get; set; }
        public int Id_Registro { get; set; }
        public string Descripcion { get; set; }
        public DateTime Fecha_Cambio { get; set; }
    }
}
