using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Torrinia.DataBase;
using Torrinia.DataBase.DTO;
using Torrinia.DTO;
using Torrinia.Utilitarios;

namespace Torrinia.DAO
{
    public class ReembolsoDAO
    {
        //DataBase manipulation
        DbActions dbActions;

        //Repositório de utilitários para manipulação do banco de dados
        UtilsBd utilsBd;

        //Variavel com o incio da query -> serve para não precisar sempre repetir a mesma coisa
        string queryPadrao = "SELECT r.CodReembolso, r.CodTarefa, r.CodCliente, r.Kilometragem, r.Situacao, r.DtHrCadReembolso, r.CodFunc, r.CodEmpr, c.RazaoCLi, f.NomeFunc FROM reembolso r ";

        /// <summary>
        /// Método para inserir um Reembolso no banco de dados
        /// </summary>
        /// <param name="listParametros">Lista de parametros que vão ser utilizados na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto com as configurações dos banco de dados</param>
        public void InserirReembolso(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            //StringBuilder para organizar e montar a instrução SQL
            StringBuilder queryString = new StringBuilder();
            queryString.Append("INSERT INTO reembolso (CodTarefa, CodCliente, Kilometragem, Situacao, DtHrCadReembolso, CodEmpr, CodFunc) ");
            queryString.Append("VALUES(");
            try
            {
                utilsBd = new UtilsBd();
                //Usa o repositório de utilitários de banco de dados para popular os parametros na query
                utilsBd.PopularListaParametrosInsert(ref queryString, listParametros);
                //Finaliza a query
                queryString.Append(");SELECT MAX(CodReembolso) FROM reembolso WHERE CodEmpr = @CodEmpr AND CodFunc = @CodFunc");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                //Abre a conexão com o bando de dados
                dbActions.OpenConnection();

                //Modo 2 para insert, retorna o código da última inserção
                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                //Executa o insert no banco de dados
                configuracaoDTO.CodReembolso = dbActions.ExecuteCommand(2);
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
        /// Método para selecionar todos os Reembolsos de da empresa
        /// </summary>
        /// <param name="listParametros">Lista de parametros que vai ser utilizada no comando SQL</param>
        /// <param name="configuracaoDTO">Objeto com as configurações para acessar o banco de dados</param>
        /// <returns>Retorna uma lista de reembolsos</returns>
        public List<ReembolsoDTO> SelecionarTodosReembolsos(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder queryString = new StringBuilder();
            queryString.Append(queryPadrao);
            queryString.Append("INNER JOIN cliente c ON c.CodCli = r.CodCliente ");
            queryString.Append("INNER JOIN funcionario f ON f.CodFunc = r.CodFunc ");
            // The company filter is always applied, so @CodEmpr is required even when the other
            // filters are not set.
            queryString.Append("WHERE r.CodEmpr = @CodEmpr ");

            if (configuracaoDTO.HasCodReembolso)
                queryString.Append("AND r.CodReembolso = @CodReembolso ");

            // This condition has no trailing space, so any clause added after it needs a leading
            // space.
            if (configuracaoDTO.HasCodFunc)
                queryString.Append("AND r.CodFunc = @CodFunc");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();

                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                //Executa o comando e atribui a um DataTable para manipular os resultados da consulta
                DataTable dtResultado = new DataTable();
                dbActions.ExecuteCommand(ref dtResultado);

                if (dtResultado.Rows.Count > 0)
                {
                    List<ReembolsoDTO> listReembolso = new List<ReembolsoDTO>();
                    foreach (DataRow drReembolso in dtResultado.Rows)
                    {
                        ClienteDTO clienteDTO = new ClienteDTO();
                        clienteDTO.RazaoCli = drReembolso["RazaoCli"].ToString();

                        FuncionarioDTO funcionarioDTO = new FuncionarioDTO();
                        funcionarioDTO.NomeFunc = drReembolso["NomeFunc"].ToString();

                        listReembolso.Add(new ReembolsoDTO()
                        {
                            CodReembolso = Convert.ToInt32(drReembolso["CodReembolso"].ToString()),
                            CodCliente = Convert.ToInt32(drReembolso["CodCliente"].ToString()),
                            DtHrCadReembolso = Convert.ToDateTime(drReembolso["DtHrCadReembolso"].ToString()),
                            CodTarefa = Convert.ToInt32(drReembolso["CodTarefa"].ToString()),
                            Kilometragem = Convert.ToDouble(drReembolso["Kilometragem"].ToString()),
                            CodFunc = Convert.ToInt32(drReembolso["CodFunc"].ToString()),
                            Situacao = Convert.ToInt32(drReembolso["Situacao"].ToString()),
                            Cliente = clienteDTO,
                            Funcionario = funcionarioDTO
                        });
                    }
                    dtResultado.Dispose();
                    return listReembolso;
                }
                return new List<ReembolsoDTO>();
            }
            catch (Exception ex)
            {
                //Excessão em caso de erro na camada de manipulação de dados
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
