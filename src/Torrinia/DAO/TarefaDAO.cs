/*
 * Reads and writes task rows in the tarefa table: insert, update and delete of one task, a
 * filtered listing for one company, a listing by user profile and a listing for a set of
 * employees. Each method builds its SQL text first, picking optional clauses from the Has* flags
 * and lists of configuracaoDTO. It then creates a DbActions, opens it, binds listParametros to the
 * @names in the text, executes and closes the connection in finally. Listings map each DataRow to
 * a TarefaDTO, return an empty list when no rows come back and turn a null check-in or check-out
 * into DateTime.MinValue. Write methods report a row count other than 1 through
 * configuracaoDTO.Erro instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Torrinia.DataBase;
using Torrinia.DataBase.DTO;
using Torrinia.Utilitarios;
using Torrinia.DTO;

namespace Torrinia.DAO
{
    public class TarefaDAO
    {
        /// <summary>
        /// Each method recreates this before opening it and closes it in its own finally block.
        /// </summary>
        private DbActions dbActions;
        private UtilsBd utilsBd;
        private string queryPadrao = "SELECT CodTarefa, DescricaoTarefa, CodCli, FlagFinalizadaTarefa, DtHrCadTarefa, DtHrCheckIn, DtHrCheckOut, DescricaoServico, CodFunc, Observacoes, CodEmpr FROM tarefa ";

        /// <summary>
        /// Inserts one task. The ten columns are fixed, so the VALUES text that UtilsBd writes from
        /// listParametros must match them in number and order. A row count other than 1 is reported
        /// in configuracaoDTO.Erro.
        /// </summary>
        public void InserirTarefa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO) 
        {            
            StringBuilder query = new StringBuilder();

            query.Append("INSERT INTO tarefa (DescricaoTarefa, CodCli, FlagFinalizadaTarefa, DtHrCadTarefa, DtHrCheckIn, DtHrCheckOut, DescricaoServico, CodFunc, Observacoes, CodEmpr) ");
            query.Append("VALUES(");
            try
            {
                utilsBd = new UtilsBd();
                utilsBd.PopularListaParametrosInsert(ref query, listParametros);

                query.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                int retorno = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.RowsAfected);
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir a tarefa.";
            }
            catch (Exception e) 
            {
                // Only the message of the original exception survives. Its type and stack trace
                // are replaced by a plain Exception.
                throw new Exception("Erro de banco de dados: " + e.Message);            
            }
            finally
            {
                dbActions.CloseConnection();
            }           
        }

        public List<TarefaDTO> SelecionarTodasTarefas(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT CodTarefa, DescricaoTarefa, t.CodCli, NReduzCli, FlagFinalizadaTarefa, DtHrCadTarefa, DtHrCheckIn, DtHrCheckOut, DescricaoServico, t.CodFunc, Observacoes, t.CodEmpr ");
            query.Append("FROM tarefa t ");
            // LEFT JOIN keeps tasks that have no matching client. For those tasks NReduzCli is
            // DBNull, and the mapping below turns it into an empty string.
            query.Append("LEFT JOIN cliente c ON t.CodCli = c.CodCli ");
            query.Append("WHERE t.CodEmpr = @CodEmpr ");

            if (configuracaoDTO.HasCodTarefa)
                query.Append("AND CodTarefa = @CodTarefa ");

            if (configuracaoDTO.HasCodFunc)
            {
                query.Append("AND t.CodFunc = @CodFunc ");
            }

            if (configuracaoDTO.HasDtHrCadTarefa)
            {
                query.Append("AND (DtHrCadTarefa BETWEEN @DataInicial AND @DataFinal) ");
            }
            query.Append("ORDER BY DtHrCadTarefa ASC");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    List<TarefaDTO> listTarefas = new List<TarefaDTO>();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        // Check-in and check-out times that are DBNull become DateTime.MinValue,
                        // which then stands in the DTO for a time that was not recorded.
                        listTarefas.Add(new TarefaDTO()
                        {
                            CodTarefa = Convert.ToInt32(row["CodTarefa"].ToString()),
                            CodCli = Convert.ToInt32(row["CodCli"].ToString()),
                            NReduzCli = (!System.DBNull.Value.Equals(row["NReduzCli"]) ? Convert.ToString(row["NReduzCli"]) : string.Empty),
                            DtHrCadTarefa = Convert.ToDateTime(row["DtHrCadTarefa"].ToString()),
                            CodFunc = Convert.ToInt32(row["CodFunc"].ToString()),
                            FlagFinalizadaTarefa = Convert.ToInt32(row["FlagFinalizadaTarefa"].ToString()),
                            DescricaoServico = row["DescricaoServico"].ToString(),
                            DescricaoTarefa = row["DescricaoTarefa"].ToString(),
                            DtHrCheckOut = (!System.DBNull.Value.Equals(row["DtHrCheckOut"]) ? Convert.ToDateTime(row["DtHrCheckOut"].ToString()) : DateTime.MinValue),
                            DtHrCheckIn = (!System.DBNull.Value.Equals(row["DtHrCheckIn"]) ? Convert.ToDateTime(row["DtHrCheckIn"].ToString()) : DateTime.MinValue),
                            Observacoes = row["Observacoes"].ToString(),
                            CodEmpr = Convert.ToInt32(row["CodEmpr"].ToString())
                        });
                    }
                    dataTable.Dispose();

                    return listTarefas;
                }
                else
                {
                    return new List<TarefaDTO>();
                }
            }
            catch (Exception e) 
            {
                throw new Exception("Erro de banco de dados: " + e.Message);            
            }
            finally 
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Overwrites one task matched by CodTarefa. CodFunc is changed only when HasCodFunc is
        /// set, and the company check is added only when HasCodEmpr is set. Without that check, the
        /// task is matched by id alone in any company.
        /// </summary>
        public void AtualizarTarefa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("UPDATE tarefa ");
            query.Append("SET ");
            query.Append("DescricaoTarefa = @DescricaoTarefa, ");
            query.Append("CodCli = @CodCli, ");
            query.Append("FlagFinalizadaTarefa = @FlagFinalizadaTarefa, ");
            query.Append("DtHrCheckIn = @DtHrCheckIn, ");
            query.Append("DtHrCheckOut = @DtHrCheckOut, ");
            query.Append("DtHrCadTarefa = @DtHrCadTarefa, ");
            query.Append("DescricaoServico = @DescricaoServico, ");
            
            // The optional CodFunc assignment comes before Observacoes because Observacoes is the
            // last SET item and the only one without a trailing comma.
            if(configuracaoDTO.HasCodFunc)
                query.Append("CodFunc = @CodFunc, ");
            
            query.Append("Observacoes = @Observacoes ");
            query.Append("WHERE CodTarefa = @CodTarefa ");            
            
            if(configuracaoDTO.HasCodEmpr)
                query.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                int retorno = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.RowsAfected);
                // A count of 0, for example an unknown id or a company mismatch, leaves the table
                // untouched and only sets Erro.
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar a tarefa.";
            }
            catch (Exception e)
            {
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one task by id and limits it to the company only when HasCodEmpr is set. A count
        /// other than 1, such as 0 for an unknown id, sets configuracaoDTO.Erro and does not throw.
        /// </summary>
        public void DeletarTarefa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();


            query.Append("DELETE FROM tarefa WHERE CodTarefa = @CodTarefa ");
            if (configuracaoDTO.HasCodEmpr)
                query.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                int retorno = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.RowsAfected);
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao deletar a tarefa.";

            }
            catch (Exception e)
            {
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public List<TarefaDTO> RetornarTarefasPorPerfil(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT t.CodTarefa, t.DescricaoTarefa, t.CodCli, t.FlagFinalizadaTarefa, t.DtHrCadTarefa, t.DtHrCheckIn, t.DtHrCheckOut, t.DescricaoServico, t.CodFunc, t.Observacoes, t.CodEmpr FROM tarefa t ");
            query.Append("INNER JOIN funcionario f ON f.CodFunc = t.CodFunc ");
            query.Append("INNER JOIN usuario u ON u.CodUsu = f.CodUsu AND u.CodPerfil = @CodPerfil ");
            query.Append("WHERE t.CodEmpr = @CodEmpr ");
            query.Append("ORDER BY t.DtHrCadTarefa ASC");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();

                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);
                if (dataTable.Rows.Count > 0)
                {
                    List<TarefaDTO> listTarefas = new List<TarefaDTO>();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        listTarefas.Add(new TarefaDTO()
                        {
                            CodTarefa = Convert.ToInt32(row["CodTarefa"].ToString()),
                            CodCli = Convert.ToInt32(row["CodCli"].ToString()),
                            DtHrCadTarefa = Convert.ToDateTime(row["DtHrCadTarefa"].ToString()),
                            CodFunc = Convert.ToInt32(row["CodFunc"].ToString()),
                            FlagFinalizadaTarefa = Convert.ToInt32(row["FlagFinalizadaTarefa"].ToString()),
                            DescricaoServico = row["DescricaoServico"].ToString(),
                            DescricaoTarefa = row["DescricaoTarefa"].ToString(),
                            DtHrCheckOut = (!System.DBNull.Value.Equals(row["DtHrCheckOut"]) ? Convert.ToDateTime(row["DtHrCheckOut"].ToString()) : DateTime.MinValue),
                            DtHrCheckIn = (!System.DBNull.Value.Equals(row["DtHrCheckIn"]) ? Convert.ToDateTime(row["DtHrCheckIn"].ToString()) : DateTime.MinValue),
                            Observacoes = row["Observacoes"].ToString(),
                            CodEmpr = Convert.ToInt32(row["CodEmpr"].ToString())
                        });
                    }
                    dataTable.Dispose();

                    return listTarefas;
                }
                else
                {
                    return new List<TarefaDTO>();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Traz todas as tarefas de um gestor, ou seja, para todas as tarefas dos funcionários que ele é responsável
        /// </summary>
        /// <param name="listParametros">Wrapper de parâmetros</param>
        /// <param name="configuracaoDTO">COnfigurações diversas</param>
        /// <returns>Lista object de tarefas</returns>
        public List<TarefaDTO> ListarTarefasPorGestor(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT t.CodTarefa, t.DescricaoTarefa, t.CodCli, t.FlagFinalizadaTarefa, t.DtHrCadTarefa, t.DtHrCheckIn, t.DtHrCheckOut, t.DescricaoServico, t.CodFunc, t.Observacoes, t.CodEmpr, c.NReduzCli ");
            query.Append("FROM tarefa t ");
            query.Append("INNER JOIN funcionario f ON f.CodFunc = t.CodFunc ");
            query.Append("INNER JOIN usuario u ON u.CodUsu = f.CodUsu AND u.CodPerfil ");
            query.Append("INNER JOIN cliente c ON t.CodCli = c.CodCli ");
            // The employee conditions below are wrapped in parentheses so that their ORs cannot
            // escape the company filter joined with AND.
            query.Append("WHERE t.CodEmpr = @CodEmpr AND ");
            query.Append("(");

            // An empty ListCodFunc writes 1 = 0, which keeps the parentheses valid SQL and makes
            // the query return no rows.
            if (configuracaoDTO.ListCodFunc.Count == 0)
                query.Append("1 = 0 ");

            // Each employee gets a numbered placeholder, so listParametros must hold a CodFunc
            // parameter for each index from 0 up. With two entries the text reads (t.CodFunc =
            // @CodFunc0 OR t.CodFunc = @CodFunc1 ).
            for (int i = 0; i < configuracaoDTO.ListCodFunc.Count; i++)
            {
                query.Append("t.CodFunc = @CodFunc" + i +" ");

                if (i < configuracaoDTO.ListCodFunc.Count - 1)
                {
                    query.Append("OR ");
                }
            }

            query.Append(") ");

            query.Append("ORDER BY t.DtHrCadTarefa ASC");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();

                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);
                if (dataTable.Rows.Count > 0)
                {
                    List<TarefaDTO> listTarefas = new List<TarefaDTO>();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        // Unlike the profile listing, this one fills NReduzCli from the joined
                        // client, and Convert.ToString turns a DBNull into an empty string.
                        listTarefas.Add(new TarefaDTO()
                        {
                            CodTarefa = Convert.ToInt32(row["CodTarefa"].ToString()),
                            CodCli = Convert.ToInt32(row["CodCli"].ToString()),
                            DtHrCadTarefa = Convert.ToDateTime(row["DtHrCadTarefa"].ToString()),
                            CodFunc = Convert.ToInt32(row["CodFunc"].ToString()),
                            FlagFinalizadaTarefa = Convert.ToInt32(row["FlagFinalizadaTarefa"].ToString()),
                            DescricaoServico = row["DescricaoServico"].ToString(),
                            DescricaoTarefa = row["DescricaoTarefa"].ToString(),
                            DtHrCheckOut = (!System.DBNull.Value.Equals(row["DtHrCheckOut"]) ? Convert.ToDateTime(row["DtHrCheckOut"].ToString()) : DateTime.MinValue),
                            DtHrCheckIn = (!System.DBNull.Value.Equals(row["DtHrCheckIn"]) ? Convert.ToDateTime(row["DtHrCheckIn"].ToString()) : DateTime.MinValue),
                            Observacoes = row["Observacoes"].ToString(),
                            CodEmpr = Convert.ToInt32(row["CodEmpr"].ToString()),
                            NReduzCli = Convert.ToString(row["NReduzCli"])
                        });
                    }
                    dataTable.Dispose();

                    return listTarefas;
                }
                else
                {
                    // No matching rows, including the empty ListCodFunc case, gives an empty list
                    // rather than null.
                    return new List<TarefaDTO>();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
