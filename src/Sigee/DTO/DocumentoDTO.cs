namespace Sigee.DTO
{
    /// <summary>
    /// A file attached to a reimbursement (anexoreembolso).
    /// </summary>
    public class DocumentoDTO
    {
        public int AnexoReembolso { get; set; }
        public int CodReembolso { get; set; }
        public string NomeAnexo { get; set; }
        public byte[] AnexoBin { get; set; }
    }
}
