namespace Torrinia.DTO
{
    /// <summary>
    /// A reported position (DTO.SIGEE.HistoricoLocalizacaoDTO) with its address and the employee.
    /// </summary>
    public class HistoricoTrajetoDTO : global::DTO.SIGEE.HistoricoLocalizacaoDTO
    {
        public string Endereco { get; set; }
        public int CodFunc { get; set; }
        public string NomeFunc { get; set; }
    }
}
