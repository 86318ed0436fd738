using System;

namespace Sigee.DTO
{
    /// <summary>
    /// An employee (funcionario) with the job title and the user it logs in as.
    /// </summary>
    public class FuncionarioDTO
    {
        public int CodFunc { get; set; }
        public string NomeFunc { get; set; }
        public string CpfFunc { get; set; }
        public string Tel1Func { get; set; }
        public int CodGestorFunc { get; set; }
        public int FlagAtivoFunc { get; set; }
        public DateTime DtHrCadFunc { get; set; }
        public int CodEmpr { get; set; }
        public CargoDTO Cargo { get; set; }
        public UsuarioDTO Usuario { get; set; }
    }
}
