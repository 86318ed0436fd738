using System;

namespace DTO.SIGEE
{
    /// <summary>
    /// An expense of a reimbursement (reembolsodespesa); its ids also filter the listing.
    /// </summary>
    public class ReembolsoDespesaDTO
    {
        public int CodReembolsoDespesa { get; set; }
        public int CodDespesa { get; set; }
        public string NomeDespesa { get; set; }
        public DateTime DtHrCadReembolsoDespesa { get; set; }
        public int CodEmpr { get; set; }
        public int CodFunc { get; set; }
        public string Observacao { get; set; }
        public int FlagAutorizado { get; set; }
        public double ValorDespesa { get; set; }
    }
}
