namespace Sigee.DTO
{
    /// <summary>
    /// DTO.SIGEE.TipoClienteDTO under the name the Sigee callers use.
    /// </summary>
    public class TipoClienteDTO : global::DTO.SIGEE.TipoClienteDTO
    {
    }
}
