namespace Torrinia.DTO
{
    /// <summary>
    /// The filters of a report: company, employee, client and task status (0 or -1 for any).
    /// </summary>
    public class RelatorioDTO
    {
        public int CodEmpr { get; set; }
        public FuncionarioDTO Funcionario { get; set; }
        public ClienteDTO Cliente { get; set; }
        public TarefaDTO Tarefa { get; set; }
    }
}
