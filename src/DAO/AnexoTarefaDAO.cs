/*
 * Performs insert, update, delete and filtered listing on the anexostarefas table. Each call takes
 * its SQL parameters as a list of ParamDTO and its connection settings from a ConfiguracaoDTO.
 * Every method builds its statement text, opens a new DbActions for the configured connection and
 * database type, binds the whole parameter list, runs the command and closes the connection in
 * finally. Write methods report a row count other than one through the Erro text on the
 * configuration object, not by exception. Database errors are rethrown as a new Exception carrying
 * only the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sigee.DataBase;
using Sigee.DataBase.DTO;
using Sigee.DTO;
using Sigee.Utilitarios;
using System.Data;

namespace DAO
{
    public class AnexoTarefaDAO
    {
        /// <summary>
        /// Column list used by Listar. It ends with a space so a WHERE clause can be appended
        /// directly.
        /// </summary>
        private string tSQLBase = "SELECT CodAnexo, CodTarefa, NomeDocumento, UrlDoc, DocBin FROM anexostarefas ";
        /// <summary>
        /// Each method replaces this with a new instance before opening it and closes it in that
        /// method's finally block.
        /// </summary>
        private DbActions dbActions;
        private UtilsBd utilsBd = new UtilsBd();

        public void Inserir(List<ParamDTO> listParamDTO, ConfiguracaoDTO configuracaoDTO)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                // The INSERT names five columns, including CodReembolso. Listar can filter on that
                // column but never reads it back.
                sql.Append("INSERT INTO anexostarefas(CodTarefa, NomeDocumento, UrlDoc, DocBin, CodReembolso) ");
                sql.Append("VALUES(");

                // This call writes the values between VALUES( and the closing parenthesis from
                // listParamDTO, so the list has to line up with the five columns named above.
                utilsBd.PopularListaParametrosInsert(ref sql, listParamDTO);
                sql.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParamDTO, sql.ToString());
                // The affected-row count from ExecuteNonQuery is compared with one. Any other
                // count sets the error text, and success sets Erro to an empty string, clearing
                // what it held before.
                configuracaoDTO.Erro = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery) != 1 ? "Ocorreu um erro ao inserir o anexo!\n" : "";
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public void Editar(List<ParamDTO> listParamDTO, ConfiguracaoDTO configuracaoDTO)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                // Rewrites every column except CodReembolso, so the parameter list needs
                // @CodTarefa, @NomeDocumento, @UrlDoc, @DocBin and @CodAnexo.
                sql.Append("UPDATE anexostarefas SET CodTarefa = @CodTarefa, NomeDocumento = @NomeDocumento, ");
                sql.Append("UrlDoc = @UrlDoc, DocBin = @DocBin ");
                sql.Append("WHERE CodAnexo = @CodAnexo");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParamDTO, sql.ToString());
                configuracaoDTO.Erro = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery) != 1 ? "Ocorreu um erro ao atualizar o anexo!\n" : "";
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public void Excluir(List<ParamDTO> listParamDTO, ConfiguracaoDTO configuracaoDTO)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("DELETE FROM anexostarefas ");
                sql.Append("WHERE CodAnexo = @CodAnexo");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParamDTO, sql.ToString());
                // When no row is deleted, for example for an unknown @CodAnexo, the method sets
                // the error text instead of throwing.
                configuracaoDTO.Erro = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery) != 1 ? "Ocorreu um erro ao excluir o anexo!\n" : "";
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public List<DTO.AnexoTarefaDTO> Listar(List<ParamDTO> listParamDTO, ConfiguracaoDTO configuracaoDTO)
        {
            List<DTO.AnexoTarefaDTO> lista = new List<DTO.AnexoTarefaDTO>();
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(this.tSQLBase);
                // The always-true condition lets each optional filter below begin with AND,
                // wherever it falls.
                sql.Append("WHERE 1 = 1 ");
                if (listParamDTO.Count > 0)
                {
                    // A filter is added only for a recognised, trimmed name whose value is not
                    // "0". With @CodTarefa = 5 and @CodReembolso = 0 the text becomes WHERE 1 = 1
                    // AND CodTarefa = @CodTarefa. With no usable filter the whole table is listed,
                    // and the full list is still bound below.
                    for (int i = 0; i < listParamDTO.Count; i++)
                    {
                        if (listParamDTO[i].NomeParametro.Trim().Equals("@CodTarefa") && !listParamDTO[i].ValorParametro.ToString().Trim().Equals("0"))
                        { sql.Append("AND CodTarefa = @CodTarefa "); }
                        if (listParamDTO[i].NomeParametro.Trim().Equals("@CodReembolso") && !listParamDTO[i].ValorParametro.ToString().Trim().Equals("0"))
                        { sql.Append("AND CodReembolso = @CodReembolso "); }
                    }
                }

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParamDTO, sql.ToString());
                DataTable dt = new DataTable();
                dbActions.ExecuteCommand(ref dt);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A NULL DocBin becomes a null array, and any other value is cast directly
                        // to byte[].
                        lista.Add(new DTO.AnexoTarefaDTO
                            {
                                CodAnexo = Convert.ToInt32(dr["CodAnexo"]),
                                CodTarefa = Convert.ToInt32(dr["CodTarefa"]),
                                NomeDocumento = Convert.ToString(dr["NomeDocumento"]),
                                UrlDoc = Convert.ToString(dr["UrlDoc"]),
                                DocBin = !dr["DocBin"].Equals(DBNull.Value) ? (byte[])dr["DocBin"] : null
                            }
                        );
                    }
                    dt.Dispose();
                }
                // When no rows match, this returns the empty list created at the start, never
                // null.
                return lista;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
