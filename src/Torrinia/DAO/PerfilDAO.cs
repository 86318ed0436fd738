using Torrinia.DataBase;
using Torrinia.DataBase.DTO;
using Torrinia.DTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Torrinia.Utilitarios;

namespace Torrinia.DAO
{
    /// <summary>
    /// Classe para manipular a tabela Perfil do banco de dados
    /// </summary>
    public class PerfilDAO
    {
        DbActions dbActions;

        UtilsBd utilsBd;

        string queryPadrao = "SELECT CodPerfil, NomPerfil, FlagAtivoPerfil, DtHrCadPerfil FROM perfil ";

        /// <summary>
        /// Método para inserir um Perfil no banco de dados
        /// </summary>
        /// <param name="listParametros">Lista de parametros que será utilziada na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto com as configurações para acesso ao banco de dados</param>
        public void InserirPerfil(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            //StringBuilder para organizar e montar a query de SQL
            StringBuilder queryString = new StringBuilder();
            queryString.Append("INSERT INTO perfil(NomPerfil, FlagAtivoPerfil, DtHrCadPerfil) ");
            queryString.Append("VALUES(");
            try
            {
                utilsBd = new UtilsBd();
                //Usa o repositório de utilitários de banco de dados para popular os parametros na query
                utilsBd.PopularListaParametrosInsert(ref queryString, listParametros);
                //Finaliza a query
                queryString.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                //Abre a conexão com o bando de dados
                dbActions.OpenConnection();

                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                //Executa o insert no banco de dados
                //Flag de sucesso para o insert é o retorno 1, se retornar um valor diferente retorna uma mensagem de erro ao usuário
                if (dbActions.ExecuteCommand(1) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir o cliente.";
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
        /// Método para retornar perfis do banco de dados
        /// </summary>
        /// <param name="listParametros">Lista de parametros que será utilizada na montagem da query</param>
        /// <param name="configuracaoDTO">Objeto de configuração com informações para acessar o banco de dados</param>
        /// <returns>Retorna uma lista dos perfis cadastrados</returns>
        public List<PerfilDTO> RetornarTodosPerfils(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        { 
            StringBuilder queryString = new StringBuilder();
            queryString.Append(queryPadrao);
            // Profile code 1 is always excluded from this list.
            queryString.Append("WHERE CodPerfil <> 1 ");
            
            if(configuracaoDTO.CodPerfil != 0)
            {
                // Without HasPopulatePerfil the query returns only profiles with a higher code
                // than the caller's. With the flag it returns exactly that one profile. A
                // CodPerfil of 0 skips both filters.
                if (!configuracaoDTO.HasPopulatePerfil)
                {
                    queryString.Append("AND CodPerfil > @CodPerfil ");
                }
                else
                {
                    queryString.Append("AND CodPerfil = @CodPerfil ");
                }
            }

            queryString.Append("ORDER BY NomPerfil");

            // The connection is built outside the try block and is never opened explicitly here,
            // unlike the other methods. Any exception before the try block also skips
            // CloseConnection.
            dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
            
            dbActions.BuildCommand(2, listParametros, queryString.ToString());

            try
            {
                DataTable dtPerfil = new DataTable();
                dbActions.ExecuteCommand(ref dtPerfil);

                if (dtPerfil.Rows.Count > 0)
                {
                    List<PerfilDTO> listPerfil = new List<PerfilDTO>();

                    foreach(DataRow drPerfil in dtPerfil.Rows)
                    {
                        listPerfil.Add(new PerfilDTO()
                        {
                            CodPerfil = Convert.ToInt32(drPerfil["CodPerfil"].ToString()),
                            NomPerfil = drPerfil["NomPerfil"].ToString(),
                            FlagAtivoPerfil = Convert.ToInt32(drPerfil["FlagAtivoPerfil"].ToString()),
                            DtHrCadPerfil = Convert.ToDateTime(drPerfil["DtHrCadPerfil"].ToString())
                        });
                    }
                    dtPerfil.Dispose();
                    return listPerfil;
                }
                return new List<PerfilDTO>();

            }
            catch (Exception ex)
            {
                // Only the message is rethrown here, without the "Erro de banco de dados" prefix
                // used elsewhere in the DAO.
                throw new Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }

        }

        /// <summary>
        /// Método para atulizar um perfil
        /// </summary>
        /// <param name="listParametros">Lista de parametros que será utilizada na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto com configurações para acessar o banco de dados</param>
        public void AtualizarPerfil(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder queryString = new StringBuilder();
            queryString.Append("UPDATE perfil ");
            queryString.Append("SET ");
            queryString.Append("NomPerfil = @NomPerfil, ");
            queryString.Append("FlagAtivoPerfil = @FlagAtivoPerfil ");
            // This update has no company filter. Profiles are matched by CodPerfil alone.
            queryString.Append("WHERE CodPerfil = @CodPerfil");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                //Abre a conexão com o bando de dados
                dbActions.OpenConnection();

                //Monta o comando com a lista de parametros
                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                //Executa o comando e guarda o retorno
                //Retorno similar ao insert é 1 caso seja completado com sucesso, caso contrário retorna erro ao usuário
                if (dbActions.ExecuteCommand(1) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o perfil.";
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                //Fecha procedimento de manipulação de dados no banco de dados
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Método para deletar um perfil
        /// </summary>
        /// <param name="listParametros">Lista de parametros que será utilizada na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto de configurações de acessoao banco de dados</param>
        public void DeletarPerfil(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        { 
            StringBuilder queryString = new StringBuilder();
            // The code is not a named parameter. PopularListaParametrosInsert appends the
            // parameter placeholders after the "=", so listParametros must contain exactly one
            // entry.
            queryString.Append("DELETE FROM perfil WHERE CodPerfil = ");
           
            try
            {
                utilsBd = new UtilsBd();
                //Usa o repositório de utilitários de banco de dados para popular os parametros na query
                utilsBd.PopularListaParametrosInsert(ref queryString, listParametros);
                
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                //Abre a conexão com o bando de dados
                dbActions.OpenConnection();

                // ExecuteCommand(1) returns 0 when no row matches, which sets Erro instead of
                // throwing. A database error, such as a foreign key still in use, throws and is
                // wrapped by the catch block.
                dbActions.BuildCommand(2, listParametros, queryString.ToString());
                
                //Executa o comando no banco de dados
                //Flag de sucesso é o retorno 1, se retornar um valor diferente retorna uma mensagem de erro ao usuário
                if (dbActions.ExecuteCommand(1) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao deletar o perfil.";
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
