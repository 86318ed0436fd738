namespace DTO
{
    /// <summary>
    /// A document attached to a task (anexostarefas).
    /// </summary>
    public class AnexoTarefaDTO
    {
        public int CodAnexo { get; set; }
        public int CodTarefa { get; set; }
        public string NomeDocumento { get; set; }
        public string UrlDoc { get; set; }
        public byte[] DocBin { get; set; }
    }
}
