namespace Sigee.DTO
{
    /// <summary>
    /// The ZenmeNix client with the employee who serves it and its e-mail.
    /// </summary>
    public class ClienteDTO : ZenmeNix.DTO.ClienteDTO
    {
        public FuncionarioDTO Funcionario { get; set; }
        public string Email { get; set; }
    }
}
