using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DataBase;
using ZenmeNix.DTO;
using DTO.SIGEE;

namespace SIGEE.DAO
{
    /// <summary>
    /// Classe de acesso a dados para o histórico de localização
    /// </summary>
    public class HistoricoLocalizacaoDAO
    {
        /// <summary>
        /// Objeto da classe DbActions para fazer o tratamento de comandos SQL no banco de dados
        /// </summary>
        DbActions dbActions;

        /// <summary>
        /// Query básica do buscar histórico de localização
        /// </summary>
        private string queryPadrao = "SELECT codHistorico, Latitude, Longitude, Bateria, DtHrHistorico, CodEMpr, CodUsu, Endereco FROM historicolocalizacao ";

        /// <summary>
        /// Método para inserir um histórico de localização
        /// </summary>
        /// <param name="listParams">Parametros em uma lista de ParamDTO que contém o nome e o valor parametro</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO que contém a configuração da aplicação</param>
        /// <returns>True se executar com sucesso, false se não executar com sucesso</returns>
        public bool InserirHistoricoLocalizacao(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder tSQL = new StringBuilder();

            // The column list has no trailing space before VALUES; MySQL accepts the closing
            // parenthesis as a separator.
            tSQL.Append("INSERT INTO historicolocalizacao(Latitude, Longitude, Bateria, DtHrHistorico, CodEMpr, CodUsu, Endereco)");
            tSQL.Append("VALUES(@Latitude, @Longitude, @Bateria, @DtHrHistorico, @CodEmpr, @CodUsu, @Endereco)");
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                dbActions.BuildCommand(2, listParams, tSQL.ToString());

                dbActions.OpenConnection();

                if (dbActions.ExecuteCommand(1) == 1)
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Método para listar o histórico de localização de uma determinada empresa e usuário
        /// </summary>
        /// <param name="listParams">Parametros em uma lista de ParamDTO que contém o nome e o valor parametro</param>
        /// <param name="configuracaoDTO">Objeto da classe ConfiguracaoDTO que contém a configuração da aplicação</param>
        /// <returns>Uma lista de histórico de localização</returns>
        public List<HistoricoLocalizacaoDTO> ListarHistoricoLocalizacao(List<ParamDTO> listParams, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder tSQL = new StringBuilder();

            tSQL.Append(queryPadrao);
            tSQL.Append("WHERE CodEmpr = @CodEmpr ");

            // Leaving CodUsu as 0 lists the history of every user of the company.
            if (configuracaoDTO.CodUsu != 0)
            {
                tSQL.Append("AND CodUsu = @CodUsu ");
            }

            // Newest entries come first.
            tSQL.Append("ORDER BY DtHrHistorico DESC");

            dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
            dbActions.BuildCommand(2, listParams, tSQL.ToString());

            try
            {
                dbActions.OpenConnection();

                DataTable dtbResultado = new DataTable();

                dbActions.ExecuteCommand(ref dtbResultado);

                if (dtbResultado.Rows.Count > 0)
                {
                    List<HistoricoLocalizacaoDTO> listaHistoricoLocalizacao = new List<HistoricoLocalizacaoDTO>();

                    foreach (DataRow row in dtbResultado.Rows)
                    {
                        listaHistoricoLocalizacao.Add(new HistoricoLocalizacaoDTO()
                        {
                            CodHistorico = Convert.ToInt32(row["codhistorico"].ToString()),
                            Latitude = row["Latitude"].ToString(),
                            Longitude = row["Longitude"].ToString(),
                            Bateria = row["Bateria"].ToString(),
                            DtHrHistorico = Convert.ToDateTime(row["DtHrHistorico"].ToString()),
                            CodUsu = Convert.ToInt32(row["CodUsu"].ToString()),
                            CodEmpr = Convert.ToInt32(row["CodEmpr"])
                        });
                    }

                    dtbResultado.Dispose();
                    return listaHistoricoLocalizacao;
                }

                return new List<HistoricoLocalizacaoDTO>();
                
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
