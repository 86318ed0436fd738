using System.Collections.Generic;
using Torrinia.DTO;

namespace Torrinia.DataBase.DTO
{
    /// <summary>
    /// The configuration (Sigee's) under the name the Torrinia callers use, with the filters and
    /// values their DAOs add or report back.
    /// </summary>
    public class ConfiguracaoDTO : Sigee.DataBase.DTO.ConfiguracaoDTO
    {
        public bool HasCodFunc { get; set; }
        public bool HasCodGestor { get; set; }
        public bool HasCodPerfil { get; set; }
        public bool HasPopulatePerfil { get; set; }
        public bool HasCodTarefa { get; set; }
        public bool HasDtHrCadTarefa { get; set; }
        public bool HasCodTarefaMotivo { get; set; }
        public bool HasManyFunc { get; set; }
        public int CodPerfil { get; set; }
        public int CodReembolso { get; set; }
        public List<string> ListParameters { get; set; }
        public List<int> ListCodFunc { get; set; }
        public RelatorioDTO Relatorio { get; set; }
    }
}
