/*
 * Runs insert, filtered select, update and delete against the tipodespesa table, following the
 * same call sequence for each operation. Each method builds SQL text from fixed parts plus flags
 * on the ConfiguracaoDTO, opens a new DbActions from its connection and database type, binds the
 * caller's ParamDTO list, executes and closes in finally. Unlike the other lookups, the select
 * also returns shared default rows stored under company code 0. Write failures are signalled
 * through configuracaoDTO.Erro, and database exceptions are rethrown with a database-error prefix
 * on the message.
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
    public class TipoDespesaDAO
    {
        /// <summary>
        /// Columns read back by SelecionarTodosTiposDespesas. The trailing space allows the WHERE
        /// clause to follow directly.
        /// </summary>
        private string queryPadrao = "SELECT CodTipoDespesa, NomeDespesa, FlagAtivoTipoDespesa, DtHrCadTipoDespesa FROM tipodespesa ";
        private DbActions dbActions;
        /// <summary>
        /// Only InserirTipoDespesa uses this, creating it just before the call.
        /// </summary>
        private UtilsBd utilsBd;

        public void InserirTipoDespesa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append("INSERT INTO tipodespesa (NomeDespesa, FlagAtivoTipoDespesa, DtHrCadTipoDespesa, CodEmpr) ");
            sql.Append("VALUES(");

            try
            {
                utilsBd = new UtilsBd();
                // Writes the VALUES body from listParametros, whose entries must line up with
                // NomeDespesa, FlagAtivoTipoDespesa, DtHrCadTipoDespesa and CodEmpr in that order.
                utilsBd.PopularListaParametrosInsert(ref sql, listParametros);
                sql.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                var retorno = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
                // A row count of exactly one clears Erro to an empty string, and any other count
                // sets the message.
                configuracaoDTO.Erro = retorno != 1 ? "Ocorreu um erro ao inserir o Tipo de Despesa." : "";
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

        public List<TipoDespesaDTO> SelecionarTodosTiposDespesas(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append(queryPadrao);
            // The parentheses matter because AND binds tighter than OR. Without them, the type
            // filter would apply only to the default rows and every row of the company would
            // match. With company 7, rows with CodEmpr 7 or 0 are returned.
            sql.Append("WHERE (CodEmpr = @CodEmpr OR CodEmpr = 0) "); //Traz também as despesas default (CodEmpr = 0)

            // When HasCodTipoDespesa is set, the result shrinks to that one type, still taken from
            // either the company's rows or the defaults.
            if (configuracaoDTO.HasCodTipoDespesa)
                sql.Append("AND CodTipoDespesa = @CodTipoDespesa");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                DataTable dt = new DataTable();
                dbActions.ExecuteCommand(ref dt);

                if (dt.Rows.Count > 0)
                {
                    List<TipoDespesaDTO> lista = new List<TipoDespesaDTO>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each column is read as text and then converted, so the date follows the
                        // current culture's parsing and the flag must hold integer text.
                        lista.Add(new TipoDespesaDTO
                        {
                            CodTipoDespesa = Convert.ToInt32(dr["CodTipoDespesa"].ToString()),
                            NomeDespesa = dr["NomeDespesa"].ToString(),
                            DtHrCadTipoDespesa = Convert.ToDateTime(dr["DtHrCadTipoDespesa"].ToString()),
                            FlagAtivoTipoDespesa = Convert.ToInt32(dr["FlagAtivoTipoDespesa"].ToString())
                        });
                    }
                    dt.Dispose();
                    return lista;
                }
                else
                {
                    // With no rows the caller gets an empty list, never null.
                    return new List<TipoDespesaDTO>();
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

        public void AtualizarTipoDespesa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append("UPDATE tipodespesa ");
            sql.Append("SET ");
            sql.Append("NomeDespesa = @NomeDespesa, ");
            sql.Append("FlagAtivoTipoDespesa = @FlagAtivoTipoDespesa ");
            sql.Append("WHERE ");
            sql.Append("CodTipoDespesa = @CodTipoDespesa ");

            // The company restriction applies only when HasCodEmpr is true. Otherwise any row with
            // this CodTipoDespesa is updated, including a default one.
            if (configuracaoDTO.HasCodEmpr)
                sql.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                var retorno = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
                // Erro is written only when the count is not one, so a successful update leaves
                // its previous value in place.
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o Tipo de Despesa.";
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

        public void DeletarTipoDespesa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();

            // Deletes by type code, optionally narrowed to the company below.
            sql.Append("DELETE FROM tipodespesa WHERE CodTipoDespesa = @CodTipoDespesa ");

            if (configuracaoDTO.HasCodEmpr)
                sql.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                var retorno = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
                // Zero or several affected rows set Erro, and the method returns without throwing.
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o Tipo de Despesa.";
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
