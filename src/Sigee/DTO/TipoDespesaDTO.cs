namespace Sigee.DTO
{
    /// <summary>
    /// DTO.SIGEE.TipoDespesaDTO under the name the Sigee callers use.
    /// </summary>
    public class TipoDespesaDTO : global::DTO.SIGEE.TipoDespesaDTO
    {
    }
}
