/*
 * Reads, inserts and deletes rows of the anexoreembolso table through a DbActions instance built
 * on each call from the connection and database types in ConfiguracaoDTO. Each method writes SQL
 * text with @-named placeholders, binds them from the caller's ParamDTO list, runs the command,
 * and closes the connection in a finally block. On insert and delete, an affected-row count other
 * than one sets ConfiguracaoDTO.Erro instead of throwing. Database exceptions are rethrown as a
 * plain Exception that keeps only the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Sigee.Utilitarios;
using System.Security.Cryptography;
using Sigee.DataBase;
using Sigee.DataBase.DTO;
using Sigee.DTO;

namespace DAO
{
    public class DocumentoDAO
    {
        /// <summary>
        /// Replaced at the start of each method and closed in that method's finally block.
        /// </summary>
        private DbActions dbActions;
        /// <summary>
        /// Column list used by the lookup; the trailing space lets a WHERE clause be appended
        /// directly.
        /// </summary>
        const string queryPadrao = "SELECT AnexoReembolso, CodReembolso, NomeAnexo, UrlAnexo, AnexoBin FROM anexoreembolso ";

        /// <summary>
        /// Inserts one attachment row; the same parameter list fills the VALUES placeholders and
        /// supplies their bound values.
        /// </summary>
        public void InserirDocumentoReembolso(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            UtilsBd utils;
            StringBuilder queryInsert = new StringBuilder();
            queryInsert.Append("INSERT INTO anexoreembolso(CodReembolso, NomeAnexo, UrlAnexo, AnexoBin) ");
            queryInsert.Append("VALUES(");
            try
            {
                utils = new UtilsBd();
                // popular parametros no string
                utils.PopularListaParametrosInsert(ref queryInsert, listParametros);
                // Closes the VALUES parenthesis opened above, after the helper has appended the
                // placeholders.
                queryInsert.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(2, listParametros, queryInsert.ToString());
                // Only one affected row counts as success; any other count sets Erro without
                // throwing, so callers must check it.
                if (dbActions.ExecuteCommand(1) != 1) configuracaoDTO.Erro = "Ocorreu um erro ao inserir o cliente.";
            }
            catch (Exception e)
            {
                // Adds a prefix and keeps only the inner message, so the original exception type
                // and stack trace are lost.
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Returns attachments filtered by up to two optional conditions; with neither flag set, no
        /// WHERE is added and every row is returned. No rows gives an empty list, never null.
        /// </summary>
        public List<DocumentoDTO> RetornarAnexosReembolso(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder quary = new StringBuilder();
            quary.Append(queryPadrao);
            // Example: with both flags true the query ends "WHERE CodReembolso = @CodReembolso AND
            // AnexoReembolso = @AnexoReembolso".
            if (configuracaoDTO.HasCodReembolso || configuracaoDTO.HasCodTipoDespesa)
            {
                quary.Append("WHERE ");

                if (configuracaoDTO.HasCodReembolso)
                    quary.Append("CodReembolso = @CodReembolso");

                if (configuracaoDTO.HasCodReembolso && configuracaoDTO.HasCodTipoDespesa)
                    quary.Append(" AND ");

                // The HasCodTipoDespesa flag filters on the AnexoReembolso column, bound from
                // @AnexoReembolso.
                if (configuracaoDTO.HasCodTipoDespesa)
                    quary.Append("AnexoReembolso = @AnexoReembolso");
            }

            dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
            dbActions.BuildCommand(2, listParametros, quary.ToString());
            try
            {
                DataTable retorno = new DataTable();
                dbActions.ExecuteCommand(ref retorno);

                if (retorno.Rows.Count > 0)
                {
                    List<DocumentoDTO> documento = new List<DocumentoDTO>();

                    foreach (DataRow linha in retorno.Rows)
                    {
                        // The ids are parsed from their string form, and AnexoBin is cast
                        // directly, so a DBNull there throws InvalidCastException, which is
                        // rewrapped below.
                        documento.Add(new DocumentoDTO()
                        {
                            AnexoReembolso = Convert.ToInt32(linha["AnexoReembolso"].ToString()),
                            NomeAnexo = linha["NomeAnexo"].ToString(),
                            CodReembolso = Convert.ToInt32(linha["CodReembolso"].ToString()),
                            AnexoBin = (byte[])linha["AnexoBin"]
                        });
                    }

                    retorno.Dispose();
                    return documento;
                }
                return new List<DocumentoDTO>();
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, dropping the original type and stack trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public void DeletarAnexoReembolso(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("DELETE FROM anexoreembolso WHERE AnexoReembolso = @AnexoReembolso");

            dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
            dbActions.BuildCommand(2, listParametros, query.ToString());
            try
            {
                dbActions.OpenConnection();
                dbActions.BuildCommand(2, listParametros, query.ToString());
                if (dbActions.ExecuteCommand(1) != 1) configuracaoDTO.Erro = "Ocorreu um erro ao deletar o anexo.";

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
