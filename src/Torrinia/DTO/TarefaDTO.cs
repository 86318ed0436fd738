namespace Torrinia.DTO
{
    /// <summary>
    /// A task (DTO.SIGEE.TarefaDTO) with its client's short name.
    /// </summary>
    public class TarefaDTO : global::DTO.SIGEE.TarefaDTO
    {
        public string NReduzCli { get; set; }
    }
}
