/*
 * Stores, lists, updates and deletes reimbursement expense items in the reembolsodespesa table,
 * and runs two lookups by employee, expense type and date range. Every method follows the same
 * path: it builds the SQL text in a StringBuilder, creates a DbActions for the connection and
 * database types held in configuracaoDTO, opens it, binds listParametros to the command, executes
 * it and closes it in finally. The Has* flags of configuracaoDTO decide which clauses the SQL
 * contains, while the values come from listParametros, so every @name in the text needs a matching
 * entry there. A row count other than 1 is reported through configuracaoDTO.Erro, and database
 * failures are rethrown as an Exception with a prefixed message.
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
    public class ReembolsoDespesasDAO
    {
        /// <summary>
        /// Each method replaces this with a new DbActions before opening it and closes it in its
        /// own finally block, so it only holds the connection of the latest call.
        /// </summary>
        private DbActions dbActions;
        private UtilsBd utilsBd;
        /// <summary>
        /// Shared column list for the listing query. It ends with a space and has no joins, so
        /// callers must append the tipodespesa and funcionario joins, because NomeDespesa and
        /// NomeFunc come from the tp and f aliases.
        /// </summary>
        private string queryPadrao = "SELECT rd.CodReembolsoDespesa, rd.CodReembolso, rd.CodDespesa, rd.DtHrCadReembolsoDespesa, rd.ValorDespesa, rd.CodEmpr, tp.NomeDespesa, rd.CodFunc, f.NomeFunc, rd.Observacao, rd.FlagAutorizado, rd.QtdKm, rd.LogAcoes, rd.Pago FROM reembolsodespesa rd ";

        /// <summary>
        /// Inserts one item. The column list is fixed, so the VALUES text that UtilsBd writes from
        /// listParametros between the parentheses must follow the same eleven columns in the same
        /// order and number.
        /// </summary>
        public void InserirReembolsoDespesa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("INSERT INTO reembolsodespesa(CodReembolso, CodDespesa, DtHrCadReembolsoDespesa, ValorDespesa, CodEmpr, CodFunc, Observacao, FlagAutorizado, QtdKm, Pago, LogAcoes) ");
            query.Append("VALUES(");
            
            try
            {
                utilsBd = new UtilsBd();
                // This call sits inside the try, so a failure while filling the VALUES list also
                // reaches the caller with the database error prefix.
                utilsBd.PopularListaParametrosInsert(ref query, listParametros);

                query.Append(")");
                

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                            
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                configuracaoDTO.CodUsu = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.Escalar);

            }
            catch (Exception e)
            {                
                // The original exception type and stack trace are not carried over. Callers get a
                // plain Exception whose message is this prefix followed by the original message.
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
        
        public List<ReembolsoDespesaDTO> RetornarReembolsoDespesas(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO) 
        {
            StringBuilder query = new StringBuilder();

            query.Append(queryPadrao);
            // Inner joins leave out any item whose expense type or employee row has no match.
            query.Append("INNER JOIN tipodespesa tp ON tp.CodTipoDespesa = rd.CodDespesa ");
            query.Append("INNER JOIN funcionario f ON f.CodFunc = rd.CodFunc ");
            query.Append("WHERE rd.CodEmpr = @CodEmpr ");
            
            if (configuracaoDTO.HasCodReembolso)
            {
                query.Append("AND rd.CodReembolso = @CodReembolso ");
            }

            if (configuracaoDTO.HasCodFunc)
            {
                query.Append("AND rd.CodFunc = @CodFunc ");   
            }

            // This branch matches several employees with an OR group whose ids go straight into
            // the SQL as integers rather than as parameters. For ListParameters [3, 7] the text
            // becomes AND (rd.CodFunc = 3 OR rd.CodFunc = 7 ). Convert.ToInt32 runs before the
            // try, so an entry that cannot convert throws its own exception unwrapped, and no
            // connection is opened.
            if (configuracaoDTO.HasManyFunc)
            {
                query.Append("AND (");

                for (int i = 0; i < configuracaoDTO.ListParameters.Count; i++)
                {
                    query.Append("rd.CodFunc = " + Convert.ToInt32(configuracaoDTO.ListParameters[i]) + " ");                      
                    // OR is written only between terms and never after the last one.
                    if (i < configuracaoDTO.ListParameters.Count - 1)
                    {
                        query.Append("OR ");
                    }                    
                }

                query.Append(") ");
            }

            // This goes after all optional filters because ORDER BY must close the statement.
            query.Append("ORDER BY rd.DtHrCadReembolsoDespesa DESC");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    List<ReembolsoDespesaDTO> listReembolso = new List<ReembolsoDespesaDTO>();

                    // Each row becomes nested TipoDespesaDTO and FuncionarioDTO objects built from
                    // the joined columns, so every item carries the expense name and the employee
                    // name without more queries.
                    foreach(DataRow row in dataTable.Rows)
                    {
                        TipoDespesaDTO tipoDespesa = new TipoDespesaDTO();
                        tipoDespesa.CodTipoDespesa = Convert.ToInt32(row["CodDespesa"].ToString());
                        tipoDespesa.NomeDespesa = row["NomeDespesa"].ToString();

                        FuncionarioDTO funcionario = new FuncionarioDTO();
                        funcionario.CodFunc = Convert.ToInt32(row["CodFunc"].ToString());
                        funcionario.NomeFunc = row["NomeFunc"].ToString();

                        // Values are converted through their string form, which uses the current
                        // culture for dates and decimals. A DBNull in Observacao or LogAcoes
                        // becomes an empty string through DBNull.ToString, and a DBNull in Pago
                        // becomes 0. A DBNull in any other numeric or date column makes the
                        // conversion throw, and that error surfaces as the wrapped database error.
                        listReembolso.Add(new ReembolsoDespesaDTO()
                        {
                            CodReembolsoDespesa = Convert.ToInt32(row["CodReembolsoDespesa"].ToString()),
                            CodEmpr = Convert.ToInt32(row["CodEmpr"].ToString()),
                            CodReembolso = Convert.ToInt32(row["CodReembolso"].ToString()),
                            DtHrCadReembolsoDespesa = Convert.ToDateTime(row["DtHrCadReembolsoDespesa"].ToString()),
                            ValorDespesa = Convert.ToDouble(row["ValorDespesa"].ToString()),
                            TipoDespesa = tipoDespesa,
                            Funcionario = funcionario,
                            FlagAutorizado = Convert.ToInt32(row["FlagAutorizado"].ToString()),
                            Observacao = row["Observacao"].ToString(),
                            QtdKm = Convert.ToDouble(row["QtdKm"].ToString()),
                            LogAcoes = row["LogAcoes"].ToString(),
                            Pago = (!row["Pago"].Equals(System.DBNull.Value) ? Convert.ToInt32(row["Pago"]) : 0)
                        });

                    }
                    dataTable.Dispose();

                    return listReembolso;
                }
                else
                {
                    return new List<ReembolsoDespesaDTO>();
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
        /// Deletes one item by CodReembolsoDespesa alone, with no company filter. If the number of
        /// deleted rows is not exactly 1, for example 0 for an unknown id, nothing is thrown and
        /// the message is left in configuracaoDTO.Erro for the caller to check.
        /// </summary>
        public void DeletarReembolsoDespesa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("DELETE FROM reembolsodespesa WHERE CodReembolsoDespesa = @CodReembolsoDespesa");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                int retorno = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.RowsAfected);
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao deletar o item do reembolso.";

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
        /// Overwrites the editable columns of one item matched by both id and company, so an id
        /// belonging to another company updates 0 rows and sets Erro. DtHrCadReembolsoDespesa,
        /// CodReembolso and CodEmpr are left unchanged.
        /// </summary>
        public void AtualizarReembolsoDespesa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("UPDATE reembolsodespesa ");
            query.Append("SET ");
            query.Append("CodDespesa = @CodDespesa, ");
            query.Append("ValorDespesa = @ValorDespesa, ");
            query.Append("CodFunc = @CodFunc, ");
            query.Append("Observacao = @Observacao, ");
            query.Append("FlagAutorizado = @FlagAutorizado, ");
            query.Append("QtdKm = @QtdKm, ");
            query.Append("Pago = @Pago, ");
            // The placeholder is @LogsAcoes, not @LogAcoes, so the ParamDTO that carries the log
            // must use that exact name.
            query.Append("LogAcoes = @LogsAcoes ");
            query.Append("WHERE CodReembolsoDespesa = @CodReembolsoDespesa AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                int retorno = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.RowsAfected);
                if(retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o item do reembolso.";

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
        /// Retorna a quantidade de despesas de quilometragem para um funcionário em um dia
        /// </summary>
        /// <param name="listParametros"></param>
        /// <param name="configuracaoDTO"></param>
        /// <returns></returns>
        public int RetornarQtdDespesaQuilometragem(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            // Counts one employee's items of one expense type whose timestamp falls in the range.
            // BETWEEN includes both ends, so an item stamped exactly at @DataFinal is counted. The
            // scalar is returned as it comes from ExecuteCommand.
            query.Append("SELECT COUNT(*) FROM reembolsodespesa WHERE CodFunc = @CodFunc AND CodDespesa = @CodDespesa AND (DtHrCadReembolsoDespesa BETWEEN @DataInicial AND @DataFinal)");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                int retorno = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.Escalar);
               
                return retorno;                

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
        /// Retorna o código da despesa de quilometragem de um funcionário para um dia
        /// </summary>
        /// <param name="listParametros"></param>
        /// <param name="configuracaoDTO"></param>
        /// <returns></returns>
        public int RetornarCodigoDespesaQuilometragemDia(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            // Uses the same filter as the count query but selects the id. No ORDER BY is applied,
            // so when several items fall in the range the query does not fix which id comes back.
            query.Append("SELECT CodReembolsoDespesa FROM reembolsodespesa WHERE CodFunc = @CodFunc AND CodDespesa = @CodDespesa AND (DtHrCadReembolsoDespesa BETWEEN @DataInicial AND @DataFinal)");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                int retorno = dbActions.ExecuteCommand((int)Enumeradores.TipoRetorno.Escalar);
               
                return retorno;                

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
