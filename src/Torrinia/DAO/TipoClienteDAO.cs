/*
 * Runs insert, filtered select, update and delete against the tipocliente table. Each method
 * composes SQL text whose optional clauses depend on flags on the ConfiguracaoDTO. It then opens a
 * fresh DbActions with that object's connection and database type, binds the caller's parameter
 * list and closes the connection in finally. Any database exception is rethrown as a new Exception
 * whose message is prefixed with a database-error label. Row-count failures on writes are reported
 * through configuracaoDTO.Erro instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sigee.DataBase;
using Sigee.DataBase.DTO;
using Sigee.Utilitarios;
using System.Data;
using Sigee.DTO;

namespace Torrinia.DAO
{
    public class TipoClienteDAO
    {
        /// <summary>
        /// Columns read by SelecionarTodosTiposClientes. CodEmpr is filtered on but not read back.
        /// </summary>
        private string queryPadrao = "SELECT CodTipoCliente, NomeTipoCliente, FlagAtivoTipoCliente, DtHrCadTipoCliente FROM tipocliente ";
        private DbActions dbActions;
        /// <summary>
        /// Only InserirTipoCliente uses this, creating it anew just before the call.
        /// </summary>
        private UtilsBd utilsBd;

        public void InserirTipoCliente(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            // The SQL text is started outside the try block, so only failures from the helper call
            // onward get the database-error prefix.
            var sql = new StringBuilder();
            sql.Append("INSERT INTO tipocliente (NomeTipoCliente, FlagAtivoTipoCliente, DtHrCadTipoCliente, CodEmpr) ");
            sql.Append("VALUES(");

            try
            {
                utilsBd = new UtilsBd();
                // Fills the VALUES list from listParametros, so its entries have to match the four
                // columns named above, CodEmpr included.
                utilsBd.PopularListaParametrosInsert(ref sql, listParametros);
                sql.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                var retorno = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
                // Sets the message when the affected-row count is not one, and clears Erro to an
                // empty string when it is.
                configuracaoDTO.Erro = retorno != 1 ? "Ocorreu um erro ao inserir o tipocliente." : "";
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public List<TipoClienteDTO> SelecionarTodosTiposClientes(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append(queryPadrao);
            // The company filter is always present, so @CodEmpr must be in the parameter list on
            // every call.
            sql.Append("WHERE CodEmpr = @CodEmpr ");

            // HasCodTipoCliente narrows the result to a single type. When it is false, every type
            // of the company is returned.
            if (configuracaoDTO.HasCodTipoCliente)
                sql.Append("AND CodTipoCliente = @CodTipoCliente");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                DataTable dt = new DataTable();
                dbActions.ExecuteCommand(ref dt);

                if (dt.Rows.Count > 0)
                {
                    List<TipoClienteDTO> lista = new List<TipoClienteDTO>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each value passes through ToString before conversion, so the date is
                        // parsed from its text form under the current culture and the flag must be
                        // integer text.
                        lista.Add(new TipoClienteDTO
                        {
                            CodTipoCliente = Convert.ToInt32(dr["CodTipoCliente"].ToString()),
                            NomeTipoCliente = dr["NomeTipoCliente"].ToString(),
                            DtHrCadTipoCliente = Convert.ToDateTime(dr["DtHrCadTipoCliente"].ToString()),
                            FlagAtivoTipoCliente = Convert.ToInt32(dr["FlagAtivoTipoCliente"].ToString())
                        });
                    }
                    dt.Dispose();
                    return lista;
                }
                else
                {
                    // No matching rows yields an empty list, not null.
                    return new List<TipoClienteDTO>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public void AlterarTipoCliente(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append("UPDATE tipocliente ");
            sql.Append("SET ");
            sql.Append("NomeTipoCliente = @NomeTipoCliente, ");
            sql.Append("FlagAtivoTipoCliente = @FlagAtivoTipoCliente ");
            sql.Append("WHERE CodTipoCliente = @CodTipoCliente ");

            // With HasCodEmpr set, the update is limited to the caller's company. Without it, the
            // row is matched by CodTipoCliente alone.
            if (configuracaoDTO.HasCodEmpr)
                sql.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                var retorno = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
                // Unlike InserirTipoCliente, this assigns Erro only on failure, so on success it
                // keeps whatever value it already had.
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o tipo de cliente.";
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public void DeletarTipoCliente(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();

            // The trailing space lets the optional company clause be appended directly.
            sql.Append("DELETE FROM tipocliente WHERE CodTipoCliente = @CodTipoCliente ");

            if (configuracaoDTO.HasCodEmpr)
                sql.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                var retorno = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
                // A count other than one, such as zero for an unknown code, sets Erro, and the
                // method still returns normally.
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao deletar o tipo de cliente.";
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
