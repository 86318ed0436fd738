/*
 * Holds one client type row; FlagAtivoTipoCliente is a plain int, so nothing here limits its
 * range.
 */
using System;

namespace DTO.SIGEE
{
    /// <summary>
    /// A client type (tipocliente).
    /// </summary>
    public class TipoClienteDTO
    {
        public int CodTipoCliente { get; set; }
        public string NomeTipoCliente { get; set; }
        public int FlagAtivoTipoCliente { get; set; }
        public DateTime DtHrCadTipoCliente { get; set; }
        public int CodEmpr { get; set; }
    }
}
