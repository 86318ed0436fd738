using System;

namespace DTO.SIGEE
{
    /// <summary>
    /// An expense type (tipodespesa); CodEmpr selects the company in the listing.
    /// </summary>
    public class TipoDespesaDTO
    {
        public int CodTipoDespesa { get; set; }
        public string NomeDespesa { get; set; }
        public int FlagAtivoTipoDespesa { get; set; }
        public DateTime DtHrCadTipoDespesa { get; set; }
        public int CodEmpr { get; set; }
    }
}
