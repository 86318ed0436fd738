namespace Torrinia.DTO
{
    /// <summary>
    /// Sigee.DTO.FuncionarioDTO under the name the Torrinia callers use.
    /// </summary>
    public class FuncionarioDTO : Sigee.DTO.FuncionarioDTO
    {
    }
}
