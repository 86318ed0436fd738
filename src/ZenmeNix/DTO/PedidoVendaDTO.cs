/*
 * Flat data holder for one sales order, with no behaviour: numbers and codes for the client,
 * status, payment term, sellers, carrier and company; delivery, registration and update times;
 * totals and charges as doubles; notes and device fields.
 */
using System;

namespace ZenmeNix.DTO
{
    /// <summary>
    /// A sales order (pedidovenda).
    /// </summary>
    public class PedidoVendaDTO
    {
        public int CodPed { get; set; }
        public int NumPed { get; set; }
        public int CodCli { get; set; }
        public int CodStatus { get; set; }
        public int CodCondPgto { get; set; }
        public DateTime DtHrEntregaPed { get; set; }
        public DateTime DtHrCadPed { get; set; }
        public int CodFuncCadPed { get; set; }
        public int CodVend1 { get; set; }
        public double SubTotalPed { get; set; }
        public double TotalPed { get; set; }
        public double ValorFrete { get; set; }
        public double ValOutrasDesp { get; set; }
        public int CodEmpr { get; set; }
        public int CodTransp { get; set; }
        public string ObsInterna { get; set; }
        public int CodTes { get; set; }
        public int NumPedApp { get; set; }
        public string Imei { get; set; }
        public DateTime DtHrAtualizaPed { get; set; }
        /// <summary>
        /// Holds the client separately from CodCli, and nothing here keeps Cliente.CodCli equal to
        /// it.
        /// </summary>
        public ClienteDTO Cliente { get; set; }
    }
}
