/*
 * Holds one report row for a log with the removed and installed series and their diameters as
 * text, the readings, Titular, the maintenance date and an optional IdPrestadora.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_ReporteCambioMedidor
    {
        public int Consecutivo { get; set; }
        public int IdLog { get; set; }
        public string Serie_Medidor_Retirado { get; set; }
        public string Diametro_Serie_Medidor_Retirado { get; set; }
        public string Serie_Medidor_Instalado { get; set; }
        public string Diametro_Serie_Medidor_Instalado { get; set; }
        /// <summary>
        /// The readings are plain ints here, while MJ_Master_Mantenimiento holds them as nullable
        /// ints, so a null reading needs a value before it is stored.
        /// </summary>
        public int Lectura_Inicial { get; set; }
        public int Lectura_Final { get; set; }
        public string Titular { get; set; }
        public DateTime FechaMantenimiento { get; set; }
        public int? IdPrestadora { get; set; }
    }
}
