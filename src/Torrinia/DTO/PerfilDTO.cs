namespace Torrinia.DTO
{
    /// <summary>
    /// Sigee.DTO.PerfilDTO under the name the Torrinia callers use.
    /// </summary>
    public class PerfilDTO : Sigee.DTO.PerfilDTO
    {
    }
}
