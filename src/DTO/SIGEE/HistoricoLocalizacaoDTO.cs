/*
 * Holds one reported position row as plain settable properties, with no logic of its own.
 */
using System;

namespace DTO.SIGEE
{
    /// <summary>
    /// A position reported by a user (historicolocalizacao).
    /// </summary>
    public class HistoricoLocalizacaoDTO
    {
        public int CodHistorico { get; set; }
        /// <summary>
        /// Latitude, Longitude and Bateria are held as strings, not numbers.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Bateria { get; set; }
        public DateTime DtHrHistorico { get; set; }
        public int CodUsu { get; set; }
        public int CodEmpr { get; set; }
    }
}
