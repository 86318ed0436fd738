/*
 * Holds one report row with Consecutivo, IdLog, meter series, non-nullable initial and final
 * readings, the maintenance date, Usuario and Observaciones.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_ReporteCambioTarjeta
    {
        public int Consecutivo { get; set; }
        public int IdLog { get; set; }
        public string Serie_Medidor { get; set; }
        public int Lectura_Inicial { get; set; }
        public int Lectura_Final { get; set; }
        public DateTime FechaMantenimiento { get; set; }
        public string Usuario { get; set; }
        public string Observaciones { get; set; }
    }
}
