using Torrinia.DataBase;
using Torrinia.DataBase.DTO;
using Torrinia.DTO;
using Torrinia.Utilitarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Torrinia.DAO
{
    /// <summary>
    /// Classe para manipular o banco de dados referete a tabela Funcionario
    /// </summary>
    public class FuncionarioDAO
    {
        /// <summary>
        /// Each public method replaces this field with a new DbActions before opening the
        /// connection, so one instance is not meant to be shared between concurrent calls.
        /// </summary>
        DbActions dbActions;

        UtilsBd utilsBd;

        //Variavel com o incio da query -> serve para não precisar sempre repetir a mesma coisa
        string queryPadrao = "SELECT f.CodFunc, f.NomeFunc, f.Tel1Func, f.CpfFunc, f.CodCargo, f.CodGestorFunc, " +
                            "f.FlagAtivoFunc, f.CodUsu, f.DtHrCadFunc, u.LoginUsu, u.SenhaUsu, u.CodPerfil, p.NomPerfil, " +
                            "c.NomeCargo, f.CodEmpr, u.LatitudeEnd, u.LongitudeEnd, u.LogradouroPadraoInicio, u.LatidudeLogIni, u.LogitudeLogIni, " +
                            "u.LogradouroPadraoFim, u.LatidudeLogFim, u.LogitudeLogFim, u.PorcentagemBateria, u.DtHrUtimaAtualizacao " +
                            "FROM funcionario f ";

        /// <summary>
        /// Método para inserir um funcionário no banco de dados
        /// </summary>
        /// <param name="listParametros">Lista com os parametros que serão utilizados na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto com as configurações do banco de dados</param>
        public void InserirFuncionario(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        { 
            //StringBuilder para organizar e montar a instrução SQL
            StringBuilder queryString = new StringBuilder();
            queryString.Append("INSERT INTO funcionario (NomeFunc, Tel1Func, CpfFunc, CodCargo, CodGestorFunc, FlagAtivoFunc, CodUsu, DtHrCadFunc, CodEmpr) ");
            queryString.Append("VALUES(");

            try
            {
                // Parameters are appended to the VALUES list in the same order as listParametros,
                // so that list has to follow the column order of the INSERT above.
                utilsBd = new UtilsBd();
                //Usa o repositório de utilitários de banco de dados para popular os parametros na query
                utilsBd.PopularListaParametrosInsert(ref queryString, listParametros);
                //Finaliza a query
                queryString.Append(")");

                // Any exception thrown before this assignment reaches the finally block with
                // dbActions still null or still holding an earlier call's instance.
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                //Abre a conexão com o bando de dados
                dbActions.OpenConnection();

                //Modo 1 para insert, insere uma flag -1
                dbActions.BuildCommand(1, listParametros, queryString.ToString());

                //Executa o insert no banco de dados
                //Flag de sucesso para o insert é o retorno 1, se retornar um valor diferente retorna uma mensagem de erro ao usuário
                if (dbActions.ExecuteCommand(1) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir o funcionário.";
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
        /// Método para selecionar todos os funcionários da emrpesa
        /// </summary>
        /// <param name="listParametros">Lista de parametros a ser utilizada na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto com as configurações do banco de dados</param>
        /// <returns>Retorna uma lista de funcionários</returns>
        public List<FuncionarioDTO> SelecionarTodosFuncionarios(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder queryString = new StringBuilder();
            queryString.Append(queryPadrao);
            queryString.Append("INNER JOIN cargo c ON c.CodCargo = f.CodCargo ");
            queryString.Append("INNER JOIN usuario u ON u.CodUsu = f.CodUsu ");

            // This filter is appended to the ON clause of the usuario join, so @CodPerfil must be
            // placed immediately after that join and before the perfil join. Because it is an
            // inner join, the row is dropped either way.
            if (configuracaoDTO.HasCodPerfil)
            {
                queryString.Append("AND u.CodPerfil = @CodPerfil ");
            }

            queryString.Append("INNER JOIN perfil p ON p.CodPerfil = u.CodPerfil ");

            // Each filter writes the AND that joins it to the next one only when a later filter is
            // present. A new filter has to be added to every earlier check, or the SQL will end in
            // a dangling AND.
            if (configuracaoDTO.HasCodEmpr || configuracaoDTO.HasCodFunc || configuracaoDTO.HasCodUsu || configuracaoDTO.HasCodGestor)
            {
                // With no Has* flag set, no WHERE clause is written and the query returns
                // employees from every company.
                queryString.Append("WHERE ");
                if (configuracaoDTO.HasCodEmpr)
                {
                    queryString.Append("f.CodEmpr = @CodEmpr ");
                    if (configuracaoDTO.HasCodFunc || configuracaoDTO.HasCodUsu || configuracaoDTO.HasCodGestor)
                    {
                        queryString.Append("AND ");
                    }
                }
                if (configuracaoDTO.HasCodFunc)
                {
                    queryString.Append("f.CodFunc = @CodFunc ");
                    if (configuracaoDTO.HasCodUsu || configuracaoDTO.HasCodGestor)
                    {
                        queryString.Append("AND ");
                    }
                }
                if (configuracaoDTO.HasCodUsu)
                {
                    queryString.Append("f.CodUsu = @CodUsu ");
                    if (configuracaoDTO.HasCodGestor)
                    {
                        queryString.Append("AND ");
                    }
                }
                if (configuracaoDTO.HasCodGestor)
                {
                    queryString.Append("f.CodGestorFunc = @CodGestor ");
                }
            }
            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();

                // Every @name that appears in the SQL above needs a matching entry in
                // listParametros. The Has* flags and the parameter list are filled separately by
                // the caller, so the two must agree.
                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                //Executa o comando e atribui a um DataTable para manipular os resultados da consulta
                DataTable dtResultado = new DataTable();
                dbActions.ExecuteCommand(ref dtResultado);

                if (dtResultado.Rows.Count > 0)
                {
                    List<FuncionarioDTO> listFunc = new List<FuncionarioDTO>();
                    foreach (DataRow drFunc in dtResultado.Rows)
                    {
                        CargoDTO cargoDTO = new CargoDTO();
                        cargoDTO.CodCargo = Convert.ToInt32(drFunc["CodCargo"].ToString());
                        cargoDTO.NomeCargo = drFunc["NomeCargo"].ToString();

                        UsuarioDTO usuarioDTO = new UsuarioDTO();
                        usuarioDTO.CodUsu = Convert.ToInt32(drFunc["CodUsu"].ToString());
                        usuarioDTO.LoginUsu = drFunc["LoginUsu"].ToString();
                        usuarioDTO.SenhaUsu = drFunc["SenhaUsu"].ToString();
                        usuarioDTO.LogradouroIni = drFunc["LogradouroPadraoInicio"].ToString();
                        usuarioDTO.LogradouroFim = drFunc["LogradouroPadraoFim"].ToString();
                        usuarioDTO.LatitudeLogFim = drFunc["LatidudeLogFim"].ToString();
                        usuarioDTO.LatitudeLogIni = drFunc["LatidudeLogIni"].ToString();
                        usuarioDTO.LongitudeLogFim = drFunc["LogitudeLogFim"].ToString();
                        usuarioDTO.LongitudeLogIni = drFunc["LogitudeLogIni"].ToString();
                        usuarioDTO.LatitudeEnd = drFunc["LatitudeEnd"].ToString();
                        usuarioDTO.LongitudeEnd = drFunc["LongitudeEnd"].ToString();
                        usuarioDTO.PorcentagemBateria = drFunc["PorcentagemBateria"] == DBNull.Value ? 0 : Convert.ToDouble(drFunc["PorcentagemBateria"]);
                        usuarioDTO.DtHrUltimaAtualizacao = drFunc["DtHrUtimaAtualizacao"].ToString().Equals("") ? DateTime.MinValue : Convert.ToDateTime(drFunc["DtHrUtimaAtualizacao"]);
                        usuarioDTO.Perfil = new PerfilDTO()
                        {
                            CodPerfil = Convert.ToInt32(drFunc["CodPerfil"].ToString()),
                            NomPerfil = drFunc["NomPerfil"].ToString()
                        };

                        listFunc.Add(new FuncionarioDTO()
                        {
                            CodFunc = Convert.ToInt32(drFunc["CodFunc"].ToString()),
                            NomeFunc = drFunc["NomeFunc"].ToString(),
                            CpfFunc = drFunc["CpfFunc"].ToString(),
                            CodGestorFunc = Convert.ToInt32(drFunc["CodGestorFunc"].ToString()),
                            FlagAtivoFunc = Convert.ToInt32(drFunc["FlagAtivoFunc"].ToString()),
                            Tel1Func = drFunc["Tel1Func"].ToString(),
                            Cargo = cargoDTO,
                            Usuario = usuarioDTO,
                            DtHrCadFunc = Convert.ToDateTime(drFunc["DtHrCadFunc"].ToString()),
                            CodEmpr = Convert.ToInt32(drFunc["CodEmpr"].ToString())
                        });
                    }
                    dtResultado.Dispose();
                    return listFunc;
                }
                // An empty result produces a new, empty list and never null, so callers can
                // iterate it directly.
                return new List<FuncionarioDTO>();
            }
            catch(Exception ex)
            {
                //Excessão em caso de erro na camada de manipulação de dados
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Método para atualizar informações de um funcionário no banco de dados
        /// </summary>
        /// <param name="listParametros">Lista de parametros que será utilizada na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto com as configurações para acesso ao banco de dados</param>
        public void AtualizarFuncionario(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            //StringBuilder para organizar e montar a instrução SQl
            StringBuilder queryString = new StringBuilder();
            queryString.Append("UPDATE funcionario ");
            queryString.Append("SET ");
            queryString.Append("NomeFunc = @NomeFunc, ");
            queryString.Append("Tel1Func = @Tel1Func, ");
            queryString.Append("CpfFunc = @CpfFunc, ");
            queryString.Append("CodCargo = @CodCargo, ");
            queryString.Append("CodGestorFunc = @CodGestorFunc, ");
            queryString.Append("FlagAtivoFunc = @FlagAtivoFunc ");
            queryString.Append("WHERE ");
            queryString.Append("CodFunc = @CodFunc ");

            // The company filter depends on CodEmpr being non-zero, not on HasCodEmpr. When
            // CodEmpr is 0, any employee with a matching CodFunc is updated, whatever company owns
            // it.
            if (configuracaoDTO.CodEmpr != 0)
                queryString.Append("AND CodEmpr = @CodEmpr");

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
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir o funcionário.";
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
        /// Método para deletar um funcionario no banco de dados
        /// </summary>
        /// <param name="listParametros">Lista de parametros que será utilziado na instrução SQL</param>
        /// <param name="configuracaoDTO">Objeto que guarda configurações padrão para manipulação do banco de dados</param>
        public void DeletarFuncioanario(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        { 
            //StringBuilder para organizar e montar a instrução SQL
            StringBuilder queryString = new StringBuilder();
            queryString.Append("DELETE FROM funcionario WHERE CodFunc = @CodFunc ");

            // This follows the same CodEmpr != 0 rule as the update method. When the code is 0,
            // the delete is not limited to a company.
            if (configuracaoDTO.CodEmpr != 0)
                queryString.Append("AND CodEmpr = @CodEmpr");
            
            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                //Abre a conexão com o bando de dados
                dbActions.OpenConnection();

                //Monta o comando com a lista de parametros Modo 2 para deletar
                dbActions.BuildCommand(2, listParametros, queryString.ToString());

                //Executa o comando e guarda o retorno
                //Retorno similar ao insert é 1 caso seja completado com sucesso, caso contrário retorna erro ao usuário
                if (dbActions.ExecuteCommand(1) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir o funcionário.";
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

        public List<FuncionarioDTO> RetornarFuncionarioPeloGestor(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder queryString = new StringBuilder();
            queryString.Append(queryPadrao);
            queryString.Append("INNER JOIN cargo c ON c.CodCargo = f.CodCargo ");
            queryString.Append("INNER JOIN usuario u ON u.CodUsu = f.CodUsu ");
            queryString.Append("INNER JOIN perfil p ON p.CodPerfil = u.CodPerfil ");
            // Unlike the query-building method above, this WHERE clause is fixed and always
            // filters by company.
            queryString.Append("WHERE f.CodEmpr = @CodEmpr AND f.CodGestorFunc = @CodGestor ");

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
                    List<FuncionarioDTO> listFunc = new List<FuncionarioDTO>();
                    foreach (DataRow drFunc in dtResultado.Rows)
                    {
                        CargoDTO cargoDTO = new CargoDTO();
                        cargoDTO.CodCargo = Convert.ToInt32(drFunc["CodCargo"].ToString());
                        cargoDTO.NomeCargo = drFunc["NomeCargo"].ToString();

                        UsuarioDTO usuarioDTO = new UsuarioDTO();
                        usuarioDTO.CodUsu = Convert.ToInt32(drFunc["CodUsu"].ToString());
                        usuarioDTO.LoginUsu = drFunc["LoginUsu"].ToString();
                        usuarioDTO.SenhaUsu = drFunc["SenhaUsu"].ToString();
                        usuarioDTO.LogradouroIni = drFunc["LogradouroPadraoInicio"].ToString();
                        usuarioDTO.LogradouroFim = drFunc["LogradouroPadraoFim"].ToString();
                        usuarioDTO.LatitudeLogFim = drFunc["LatidudeLogFim"].ToString();
                        usuarioDTO.LatitudeLogIni = drFunc["LatidudeLogIni"].ToString();
                        usuarioDTO.LongitudeLogFim = drFunc["LogitudeLogFim"].ToString();
                        usuarioDTO.LongitudeLogIni = drFunc["LogitudeLogIni"].ToString();
                        usuarioDTO.LatitudeEnd = drFunc["LatitudeEnd"].ToString();
                        usuarioDTO.LongitudeEnd = drFunc["LongitudeEnd"].ToString();
                        usuarioDTO.Perfil = new PerfilDTO()
                        {
                            CodPerfil = Convert.ToInt32(drFunc["CodPerfil"].ToString()),
                            NomPerfil = drFunc["NomPerfil"].ToString()
                        };

                        listFunc.Add(new FuncionarioDTO()
                        {
                            CodFunc = Convert.ToInt32(drFunc["CodFunc"].ToString()),
                            NomeFunc = drFunc["NomeFunc"].ToString(),
                            CpfFunc = drFunc["CpfFunc"].ToString(),
                            CodGestorFunc = Convert.ToInt32(drFunc["CodGestorFunc"].ToString()),
                            FlagAtivoFunc = Convert.ToInt32(drFunc["FlagAtivoFunc"].ToString()),
                            Tel1Func = drFunc["Tel1Func"].ToString(),
                            Cargo = cargoDTO,
                            Usuario = usuarioDTO,
                            DtHrCadFunc = Convert.ToDateTime(drFunc["DtHrCadFunc"].ToString()),
                            CodEmpr = Convert.ToInt32(drFunc["CodEmpr"].ToString())
                        });
                    }
                    dtResultado.Dispose();
                    return listFunc;
                }
                return new List<FuncionarioDTO>();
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
