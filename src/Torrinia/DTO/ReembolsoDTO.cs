namespace Torrinia.DTO
{
    /// <summary>
    /// A reimbursement (DTO.SIGEE.ReembolsoDTO) with its client and employee.
    /// </summary>
    public class ReembolsoDTO : global::DTO.SIGEE.ReembolsoDTO
    {
        public ClienteDTO Cliente { get; set; }
        public FuncionarioDTO Funcionario { get; set; }
    }
}
