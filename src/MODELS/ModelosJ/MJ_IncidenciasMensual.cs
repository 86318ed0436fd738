/*
 * Holds Serie_medidor and Id_logs with a FechaInicial to FechaFinal range and an integer
 * LecturasFaltantes count.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_IncidenciasMensual
    {
        public string Serie_medidor { get; set; }
        public int Id_logs { get; set; }
        public DateTime FechaInicial { get; set; }
        public DateTime FechaFinal { get; set; }
        public int LecturasFaltantes { get; set; }
    }
}
