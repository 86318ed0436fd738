namespace Torrinia.DTO
{
    /// <summary>
    /// Sigee.DTO.ClienteDTO under the name the Torrinia callers use.
    /// </summary>
    public class ClienteDTO : Sigee.DTO.ClienteDTO
    {
    }
}
