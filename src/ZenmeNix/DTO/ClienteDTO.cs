/*
 * Flat data holder for one client, with no behaviour: codes, names, payment term and seller codes,
 * two sets of phone fields, type and tax numbers, address and coordinates, active flag, company,
 * notes, app number, and update and registration times. Each property keeps its type's default
 * (null, 0 or DateTime.MinValue) until a caller sets it.
 */
using System;

namespace ZenmeNix.DTO
{
    /// <summary>
    /// A client (cliente), as the ZenmeNix and SIGEE DAOs read it.
    /// </summary>
    public class ClienteDTO
    {
        public int CodCli { get; set; }
        public int NumCli { get; set; }
        public string RazaoCli { get; set; }
        public string NReduzCli { get; set; }
        public int CondPgto { get; set; }
        public int CodVend1 { get; set; }
        public string Ddd { get; set; }
        public string Telefone { get; set; }
        public string Tel1Cli { get; set; }
        public string TipoCli { get; set; }
        public string CgcCpfCli { get; set; }
        public string LogrEnd { get; set; }
        public string NumEnd { get; set; }
        public string ComplEnd { get; set; }
        public string BairroEnd { get; set; }
        public string CidadeEnd { get; set; }
        public string CodUf { get; set; }
        public string Cep { get; set; }
        public int FlagAtivoCli { get; set; }
        public int CodEmpr { get; set; }
        public string ObsCli { get; set; }
        public string EmailNfeCli { get; set; }
        public string IeCli { get; set; }
        public int NumApp { get; set; }
        public DateTime DtHrAtualizaCli { get; set; }
        public DateTime DtHrCadCli { get; set; }
        /// <summary>
        /// The coordinates are held as text, so any numeric use needs parsing by the reader.
        /// </summary>
        public string LatitudeEnd { get; set; }
        public string LongitudeEnd { get; set; }
        public string NomeFunc { get; set; }
    }
}
