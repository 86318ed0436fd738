namespace Torrinia.DTO
{
    /// <summary>
    /// Sigee.DTO.UsuarioDTO under the name the Torrinia callers use.
    /// </summary>
    public class UsuarioDTO : Sigee.DTO.UsuarioDTO
    {
    }
}
