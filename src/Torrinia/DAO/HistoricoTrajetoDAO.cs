using System.Collections.Generic;
using Torrinia.DataBase;
using System.Text;
using System;
using System.Data;
using Torrinia.DTO;
using Torrinia.DataBase.DTO;
using Torrinia.Utilitarios;
namespace Torrinia.DAO
{
    public class HistoricoTrajetoDAO
    {
        DbActions dbActions;

        UtilsBd utilsBd;

        /// <summary>
        /// Método para retornar o histórico de trajeto de um funcionário
        /// </summary>
        /// <param name="listParametros">Lista de parametros para montar o comando SQL</param>
        /// <param name="configuracaoDTO">Objeto de configuração padrão para manipulação de banco de dados</param>
        /// <returns>Lista de históricos</returns>
        public List<HistoricoTrajetoDTO> RetornarHistorico(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder queryString = new StringBuilder();
            queryString.Append("SELECT * FROM historicolocalizacao ");
            queryString.Append("WHERE ");
            queryString.Append("CodEmpr = @CodEmpr ");
            queryString.Append("AND CodUsu = @CodUsu ");
            // BETWEEN includes both ends of the range. If @DataFinal holds a date with a 00:00
            // time, records from later that same day are excluded.
            queryString.Append("AND (DtHrHistorico BETWEEN @DataInicial AND @DataFinal) ");
            queryString.Append("ORDER BY DtHrHistorico ASC");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();

                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                DataTable dtResult = new DataTable();
                dbActions.ExecuteCommand(ref dtResult);

                // The list is created before the row check, so an empty result still returns an
                // empty list and never null.
                List<HistoricoTrajetoDTO> retorno = new List<HistoricoTrajetoDTO>();
                if (dtResult.Rows.Count > 0)
                {
                    foreach (DataRow drResult in dtResult.Rows)
                    {
                        HistoricoTrajetoDTO historico = new HistoricoTrajetoDTO();
                        // Column names are looked up in the DataTable without regard to case, so
                        // "CodEMpr" matches CodEmpr.
                        historico.CodEmpr = Convert.ToInt32(drResult["CodEMpr"]);
                        historico.CodUsu = Convert.ToInt32(drResult["CodUsu"]);
                        historico.DtHrHistorico = Convert.ToDateTime(drResult["DtHrHistorico"]);
                        historico.Latitude = drResult["Latitude"].ToString();
                        historico.Longitude = drResult["Longitude"].ToString();
                        historico.Endereco = drResult["Endereco"].ToString();

                        retorno.Add(historico);
                    }
                    dtResult.Dispose();
                }

                return retorno;
            }
            catch (Exception ex)
            {
                //Excessão em caso de erro na camada de manipulação de dados
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                //Fecha procedimento de manipulação de dados no banco de dados
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Método para retornar o trajeto mais recente de cada funcionário de uma empresa
        /// </summary>
        /// <param name="listParametros">Lista de parametros para montar o comando SQL</param>
        /// <param name="configuracaoDTO">Objeto de configuração padrão para manipulação de banco de dados</param>
        /// <returns>Lista com o histórico mais recente de localização de cada funcionário de uma empresa</returns>
        public List<HistoricoTrajetoDTO> RetornarTrajetoPorFuncionarioEmpresa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            /* Query para retornar as informações mais recentes de cada funcionário */
            StringBuilder queryString = new StringBuilder();
            /*
                No SELECT em questão retornamos todos os campos onde o código da hírtórico que nos retorna o mais recente dos funcioários.
                Para isso relacionamos o campo de máximo do código retornado na subquery ao código retornado na query.
                Ainda retornamos informações da tabela de funcionário de maneira rasa, somente nome.
            */
            queryString.Append("SELECT ");
            queryString.Append("codHistorico, ");
            queryString.Append("a.CodEMpr, a.CodUsu, ");
            queryString.Append("Latitude, ");
            queryString.Append("Longitude, ");
            queryString.Append("Endereco, ");
            queryString.Append("Bateria, DtHrHistorico, f.NomeFunc, f.CodFunc ");
            queryString.Append("FROM historicolocalizacao a ");
            queryString.Append("INNER JOIN funcionario f ON f.CodUsu = a.CodUsu ");
            // The 1 = 1 condition lets every later condition begin with AND. The commented-out
            // subquery has no effect on the query.
            queryString.Append("WHERE 1 = 1 /*DtHrHistorico IN (SELECT MAX(DtHrHistorico) FROM historicolocalizacao b WHERE a.CodUsu = b.CodUsu)*/ AND a.CodEmpr = @CodEmpr ");
            queryString.Append("AND DtHrHistorico IN (SELECT MAX(DtHrHistorico) FROM historicolocalizacao b WHERE CodEmpr = @CodEmpr AND a.CodUsu = b.CodUsu) ");
            // GROUP BY CodUsu with columns that are not aggregated relies on the database
            // accepting them and picking a row per user. The row chosen within each group is not
            // guaranteed.
            queryString.Append("GROUP BY CodUsu ");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();

                //Monta o comando com modo 2 para select e com a lista de parametros
                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                //Executa o comando e armazena o retorno em um objeto DataTable para ser manipuldo logo em seguida
                DataTable dtResult = new DataTable();
                dbActions.ExecuteCommand(ref dtResult);

                List<HistoricoTrajetoDTO> retorno = new List<HistoricoTrajetoDTO>();
                if (dtResult.Rows.Count > 0)
                {
                    foreach (DataRow drResult in dtResult.Rows)
                    {
                        HistoricoTrajetoDTO historico = new HistoricoTrajetoDTO();
                        historico.CodEmpr = Convert.ToInt32(drResult["CodEMpr"]);
                        historico.CodUsu = Convert.ToInt32(drResult["CodUsu"]);
                        historico.DtHrHistorico = Convert.ToDateTime(drResult["DtHrHistorico"]);
                        historico.Latitude = drResult["Latitude"].ToString();
                        historico.Longitude = drResult["Longitude"].ToString();
                        historico.Endereco = drResult["Endereco"].ToString();
                        historico.NomeFunc = drResult["NomeFunc"].ToString();
                        historico.Bateria = drResult["Bateria"].ToString();
                        // CodFunc is taken from the joined funcionario table. If more than one
                        // employee shares a CodUsu, the join produces one row for each of them
                        // before grouping.
                        historico.CodFunc = Convert.ToInt32(drResult["CodFunc"]);

                        retorno.Add(historico);
                    }
                    dtResult.Dispose();
                }

                return retorno;
            }
            catch (Exception ex)
            {
                //Excessão em caso de erro na camada de manipulação de dados
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                //Fecha procedimento de manipulação de dados no banco de dados
                dbActions.CloseConnection();
            }
        }
    }
}
