/*
 * Holds Idum, Id_um, Id_medidor, Id_logs and Fechainicio from MJ_Master_UnidadMedicion plus
 * Medidor text. IdPrestadora is nullable here, although it is not in the master model.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA
    {
        public int Idum { get; set; }
        public int Id_um { get; set; }
        public int Id_medidor { get; set; }
        public string Medidor { get; set; }
        public int Id_logs { get; set; }
        public DateTime Fechainicio { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
