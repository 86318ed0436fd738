/*
 * Carries one task row between layers as a plain property bag with no logic. The three DateTime
 * fields are non-nullable, so a task without a check-in or check-out still holds DateTime.MinValue
 * there. The four coordinates and Distancia are independent doubles that nothing here keeps
 * consistent.
 */
using System;

namespace DTO.SIGEE
{
    /// <summary>
    /// A task (tarefa) with its check-in and check-out data; its ids also filter the listing.
    /// </summary>
    public class TarefaDTO
    {
        public int CodTarefa { get; set; }
        public string DescricaoTarefa { get; set; }
        public int CodCli { get; set; }
        public int FlagFinalizadaTarefa { get; set; }
        public DateTime DtHrCadTarefa { get; set; }
        public DateTime DtHrCheckIn { get; set; }
        public DateTime DtHrCheckOut { get; set; }
        public string DescricaoServico { get; set; }
        public string Observacoes { get; set; }
        public int CodFunc { get; set; }
        public int CodEmpr { get; set; }
        public double LatitudeCheckIn { get; set; }
        public double LongitudeCheckIn { get; set; }
        public double LatitudeCheckOut { get; set; }
        public double LongitudeCheckOut { get; set; }
        public double Distancia { get; set; }
    }
}
