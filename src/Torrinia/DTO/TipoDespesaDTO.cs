namespace Torrinia.DTO
{
    /// <summary>
    /// Sigee.DTO.TipoDespesaDTO under the name the Torrinia callers use.
    /// </summary>
    public class TipoDespesaDTO : Sigee.DTO.TipoDespesaDTO
    {
    }
}
