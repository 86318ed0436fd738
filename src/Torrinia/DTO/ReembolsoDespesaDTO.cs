namespace Torrinia.DTO
{
    /// <summary>
    /// An expense (DTO.SIGEE.ReembolsoDespesaDTO) with its reimbursement, type, employee, mileage,
    /// payment flag and action log.
    /// </summary>
    public class ReembolsoDespesaDTO : global::DTO.SIGEE.ReembolsoDespesaDTO
    {
        public int CodReembolso { get; set; }
        public TipoDespesaDTO TipoDespesa { get; set; }
        public FuncionarioDTO Funcionario { get; set; }
        public double QtdKm { get; set; }
        public int Pago { get; set; }
        public string LogAcoes { get; set; }
    }
}
