/*
 * Plain data holder for one company, with no behaviour: identity, names, phone, address, e-mail,
 * int flags for the active state and the head office, the head office's code, a user count, the
 * registration time and a default price per kilometre.
 */
using System;

namespace Sigee.DTO
{
    /// <summary>
    /// A company (empresa), head office or branch, with its SMTP settings.
    /// </summary>
    public class EmpresaDTO
    {
        public int CodEmpr { get; set; }
        public string CnpjEmpr { get; set; }
        public string RazaoEmpr { get; set; }
        public string NReduzEmpr { get; set; }
        public string Tel1Empr { get; set; }
        public string LogrEndEmpr { get; set; }
        public string NumEndEmpr { get; set; }
        public string ComplEndEmpr { get; set; }
        public string BairroEndEmpr { get; set; }
        public string CidadeEndEmpr { get; set; }
        public string CodUFEmpr { get; set; }
        public string CEPEmpr { get; set; }
        public string EmailEmpr { get; set; }
        public int FlagAtivoEmpr { get; set; }
        public int FlagMatriz { get; set; }
        public int CodEmprMatriz { get; set; }
        public int QtdUsers { get; set; }
        public DateTime DtHrCadEmpr { get; set; }
        public double PrecoPadraoKm { get; set; }
        /// <summary>
        /// Null until a caller assigns it, because nothing here creates the settings.
        /// </summary>
        public EmailDTO Email { get; set; }
    }
}
