/*
 * Reads, inserts and updates rows of the tarefamotivo table. Each public method builds its SQL
 * text in a StringBuilder and runs it with the caller's parameter list. The connection is a
 * DbActions created from configuracaoDTO's connection and database type, opened in a try block and
 * closed in that call's finally block. Insert and update share ExectutarBD, which reports a result
 * other than 1 through configuracaoDTO.Erro rather than by throwing. Database exceptions from
 * every method are rethrown with a prefixed message.
 */
namespace Torrinia.DAO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Torrinia.DataBase;
    using Torrinia.DataBase.DTO;
    using Torrinia.DTO;
    using Torrinia.Utilitarios;

    ///<summary>
    /// Classe de acesso a dados da tabela TarefaMotivo
    ///</summary>    
    public class TarefaMotivoDAO
    {
        #region Global

        #region Atributos

        /// <summary>
        /// Replaced at the start of each call's try block and closed in the same call's finally
        /// block, so it only refers to the connection of the call in progress.
        /// </summary>
        DbActions dbActions;
        UtilsBd utilsBd;

        /// <summary>
        /// The trailing space lets the WHERE clause appended in the select join without a
        /// separator. Six columns are read, but only three are copied into the DTO.
        /// </summary>
        string queryPadrao = "SELECT CodTarefaMotivo, CodEmp, Descricao, Ativo, DtCreate, DtUpdate " +
                             " FROM tarefamotivo ";

        #endregion

        #endregion

        #region Instancias

        #region Select
        /// <summary>  
        /// Metodo responsavel pelo select na tabela TarefaMotivo
        /// </summary>
        public List<TarefaMotivoDTO> SelecionarTodosTarefaMotivo(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder SelectQuery = new StringBuilder();

            SelectQuery.Append(queryPadrao);
            // The company filter is always applied, so listParametros must always supply @CodEmpr.
            SelectQuery.Append("WHERE CodEmp = @CodEmpr ");
            // When set, the result narrows to one reason, and listParametros must then also carry
            // @CodTarefaMotivo.
            if (configuracaoDTO.HasCodTarefaMotivo)
            {
                SelectQuery.Append("AND CodTarefaMotivo = @CodTarefaMotivo");
            }

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();
                // DataTable mode matches the ref DataTable overload of ExecuteCommand used next.
                dbActions.BuildCommand((int)RetornoEnum.DataTable, listParametros, SelectQuery.ToString());

                DataTable dtRetorno = new DataTable();
                dbActions.ExecuteCommand(ref dtRetorno);

                if (dtRetorno.Rows.Count > 0)
                {
                    List<TarefaMotivoDTO> listTarefaMotivo = new List<TarefaMotivoDTO>();

                    foreach (DataRow row in dtRetorno.Rows)
                    {
                        // Values pass through ToString before Convert.ToInt32, so a NULL in
                        // CodTarefaMotivo or Ativo becomes "" and throws FormatException, which
                        // the catch below rewraps.
                        listTarefaMotivo.Add(new TarefaMotivoDTO()
                        {
                            CodTarefaMotivo = Convert.ToInt32(row["CodTarefaMotivo"].ToString()),
                            Descricao = row["Descricao"].ToString(),
                            Ativo = Convert.ToInt32(row["Ativo"].ToString())
                        });
                    }
                    dtRetorno.Dispose();
                    return listTarefaMotivo;
                }
                // No rows gives an empty list, never null.
                return new List<TarefaMotivoDTO>();
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception is not attached as an inner
                // exception.
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
        #endregion

        #region Insert
        /// <summary>  
        /// Metodo responsavel pelo insert na tabela TarefaMotivo
        /// </summary>
        public void InserirTarefaMotivo(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder InsertQuery = new StringBuilder();

            // The column list is fixed, so the placeholders written from listParametros must match
            // Descricao, CodEmp and DtCreate in count and order.
            InsertQuery.Append("INSERT INTO tarefamotivo (Descricao, CodEmp, DtCreate) ");
            InsertQuery.Append("VALUES(");

            utilsBd = new UtilsBd();
            // Writes the value placeholders by ref between the "VALUES(" above and the ")"
            // appended next.
            utilsBd.PopularListaParametrosInsert(ref InsertQuery, listParametros);

            InsertQuery.Append(")");

            ExectutarBD(configuracaoDTO, InsertQuery, listParametros, "Inserir");
        }
        #endregion

        #region Update
        /// <summary>  
        /// Metodo responsavel pelo update na tabela TarefaMotivo
        /// </summary>
        public void AlterarTerefaMotivo(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder UpdateQuery = new StringBuilder();

            UpdateQuery.Append("UPDATE tarefamotivo ");
            UpdateQuery.Append("SET ");
            UpdateQuery.Append("Descricao = @Descricao, ");
            UpdateQuery.Append("Ativo = @Ativo, ");
            UpdateQuery.Append("DtUpdate = @DtUpdate ");
            // Only CodTarefaMotivo identifies the row, with no CodEmp filter. The list needs
            // @Descricao, @Ativo, @DtUpdate and @CodTarefaMotivo.
            UpdateQuery.Append("WHERE CodTarefaMotivo = @CodTarefaMotivo ");

            ExectutarBD(configuracaoDTO, UpdateQuery, listParametros, "atualizar");
        }
        #endregion

        #region Execute
        /// <summary>
        /// Metodo responsavel por excutar os comandos de insert, update e delete no banco de dados
        /// </summary>
        /// <param name="configuracaoDTO">Objeto com as configulção de acesso para o bancod e dados</param>
        /// <param name="stb">String que contem os comando sql</param>
        /// <param name="listParametros">List de parametros para a consulta</param>
        /// <param name="Acao">Acao que que esta sendo realizado na classe</param>
        private void ExectutarBD(ConfiguracaoDTO configuracaoDTO, StringBuilder stb, List<ParamDTO> listParametros, string Acao)
        {
            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)RetornoEnum.DataTable, listParametros, stb.ToString());
                // Any result other than 1 is reported by setting configuracaoDTO.Erro, with Acao
                // and the ToString of configuracaoDTO appended, and no exception is thrown, so
                // callers must check Erro.
                if (dbActions.ExecuteCommand((int)RetornoEnum.Escalar) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao " + Acao + "." + configuracaoDTO;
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
        #endregion

        #endregion
    }
}
