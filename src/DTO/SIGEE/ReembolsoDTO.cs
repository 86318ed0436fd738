using System;

namespace DTO.SIGEE
{
    /// <summary>
    /// A reimbursement (reembolso); its ids also filter the listing.
    /// </summary>
    public class ReembolsoDTO
    {
        public int CodReembolso { get; set; }
        public int CodTarefa { get; set; }
        public int CodCliente { get; set; }
        public double Kilometragem { get; set; }
        public int Situacao { get; set; }
        public DateTime DtHrCadReembolso { get; set; }
        public int CodFunc { get; set; }
        public int CodEmpr { get; set; }
    }
}
