using ZenmeNix.DTO;

namespace ZenmeNix.DataBase.DTO
{
    /// <summary>
    /// The caller's configuration: connection and database types, the filters some queries add
    /// and the error message a DAO reports back.
    /// </summary>
    public class ConfiguracaoDTO
    {
        public int TipoConexao { get; set; }
        public int TipoBanco { get; set; }
        public string Erro { get; set; }
        public int CodEmpr { get; set; }
        public int CodCli { get; set; }
        public int CodFunc { get; set; }
        public int CodUsu { get; set; }
        public bool CodVendedor { get; set; }
        public bool TemParametroCliente { get; set; }
        public int FlagEstoqueStatus { get; set; }
        public ProdutoDTO Produto { get; set; }
    }
}
