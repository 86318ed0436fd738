using System;
using System.Collections.Generic;
using System.Text;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DataBase;
using ZenmeNix.DTO;

namespace SIGEE.DAO
{
    /// <summary>
    /// Classe de acesso a dados dos anexos da tarefa
    /// </summary>
    public class AnexoTarefaDAO
    {
        /// <summary>
        /// Classe que contém o método que executa o comando SQL
        /// </summary>
        private DbActions dbActions;

        /// <summary>
        /// String contendo o SELECT básico da tabela
        /// </summary>
        private string tSQLBase = "SELECT CodAnexo, CodTarefa, NomeDocumento, UrlDoc, DocBin, CodReembolso FROM anexostarefas ";

        /// <summary>
        /// Método para inserir um anexo
        /// </summary>
        /// <param name="listParamDTO">Lista de objetos da classe ParamDTO contendo o nome e valor dos parametros</param>
        /// <param name="configuracaoDTO">Objeto da classe ConfiguracaoDTO contendo os dados da configuração</param>
        /// <returns>true em caso de sucesso e false em caso de erro</returns>
        public bool Inserir(List<ParamDTO> listParamDTO, ConfiguracaoDTO configuracaoDTO)
        {
            try
            {
                StringBuilder tSQL = new StringBuilder();

                // CodAnexo is left out of the insert and is expected to be filled in by the
                // database.
                tSQL.Append("INSERT INTO anexostarefas(CodTarefa, NomeDocumento, UrlDoc, DocBin, CodReembolso) ");
                tSQL.Append("VALUES(@CodTarefa, @NomeDocumento, @UrlDoc, @DocBin, @CodReembolso)");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.BuildCommand(2, listParamDTO, tSQL.ToString());

                dbActions.OpenConnection();

                // Success means exactly one affected row; any other count returns false.
                if (dbActions.ExecuteCommand(1) == 1)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                // Failures are rethrown with their message only, not reported as false.
                throw new System.Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
