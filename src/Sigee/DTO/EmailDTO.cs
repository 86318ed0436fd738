namespace Sigee.DTO
{
    /// <summary>
    /// The SMTP settings a company sends its e-mail with.
    /// </summary>
    public class EmailDTO
    {
        public string ServidorSmtp { get; set; }
        public int Porta { get; set; }
        public bool HabilitaSsl { get; set; }
        public string UsuarioAutenticacao { get; set; }
        public string SenhaAutenticacao { get; set; }
    }
}
