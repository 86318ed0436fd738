namespace Torrinia.DTO
{
    /// <summary>
    /// A reason a task can be given (tarefamotivo).
    /// </summary>
    public class TarefaMotivoDTO
    {
        public int CodTarefaMotivo { get; set; }
        public string Descricao { get; set; }
        public int Ativo { get; set; }
    }
}
