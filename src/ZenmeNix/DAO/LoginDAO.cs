/*
 * Looks up users for authentication. ValidarLogin matches login and password against usuario,
 * RetornarDadosFuncionarioPorLogin adds the employee's company and code to an existing LoginDTO,
 * and ValidarLoginPorImei resolves all of these in one query from a device number stored on
 * funcionario. Each method opens its own DbActions from confDTO and closes it in finally. A failed
 * match returns a new, unpopulated LoginDTO rather than null, so callers must inspect its fields.
 */
using ZenmeNix.DataBase;
using MySql.Data.MySqlClient;
using System.Data;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using System.Collections.Generic;
using System;
using System.Text;

namespace ZenmeNix.DAO
{
    public class LoginDAO
    {
        private DbActions dbActions;

        public LoginDTO ValidarLogin(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder sqlLogin = new StringBuilder();

                sqlLogin.Append("SELECT ");
                sqlLogin.Append("CodUsu, ");
                sqlLogin.Append("CodPerfil ");
                sqlLogin.Append("FROM usuario ");
                sqlLogin.Append("WHERE LoginUsu = @Usuario AND ");
                sqlLogin.Append("SenhaUsu = @Senha");

                dbActions.BuildCommand(CommandType.Text, listParams, sqlLogin.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    LoginDTO loginDTO = new LoginDTO();

                    // If several rows match, each row overwrites the values set by the previous
                    // one, so the last row read wins.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        loginDTO.Perfil = Convert.ToInt32(row["CodPerfil"].ToString());
                        loginDTO.CodUsuario = Convert.ToInt32(row["CodUsu"].ToString());
                    }

                    dataTable.Dispose();
                    return loginDTO;
                }
                else
                    return new LoginDTO();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }
        
        public void RetornarDadosFuncionarioPorLogin(List<ParamDTO> listParams, ConfiguracaoDTO confDTO, ref LoginDTO loginDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder sqlFuncionario = new StringBuilder();

                sqlFuncionario.Append("SELECT ");
                sqlFuncionario.Append("CodFunc, ");
                sqlFuncionario.Append("CodEmpr ");
                sqlFuncionario.Append("FROM funcionario ");
                sqlFuncionario.Append("WHERE CodUsu = @CodUsu");

                dbActions.BuildCommand(CommandType.Text, listParams, sqlFuncionario.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                    foreach (DataRow row in dataTable.Rows)
                    {
                        loginDTO.Empresa = Convert.ToInt32(row["CodEmpr"].ToString());
                        loginDTO.CodFunc = Convert.ToInt32(row["CodFUnc"].ToString());
                    }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }

        public LoginDTO ValidarLoginPorImei(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {

                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder query = new StringBuilder();

                query.Append("SELECT ");
                query.Append("f.CodUsu, ");
                query.Append("u.CodPerfil, ");
                query.Append("f.FlagApp, ");
                query.Append("f.CodEmpr, ");
                query.Append("f.CodFunc ");
                query.Append("FROM funcionario f ");
                // The LEFT JOIN keeps employees whose CodUsu matches no usuario row; for them
                // u.CodPerfil comes back as DBNull.
                query.Append("LEFT JOIN usuario u ON u.CodUsu = f.CodUsu ");
                query.Append("WHERE f.NumeroEmei = @Emei");

                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());
              
                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    LoginDTO loginDTO = new LoginDTO();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        // DBNull.ToString() is "", which is mapped to "0" here: an employee with
                        // no usuario row gets Perfil 0 instead of a conversion error, while a
                        // stored profile of 3 is parsed as 3.
                        loginDTO.Perfil = Convert.ToInt32(row["CodPerfil"].ToString() != "" ? row["CodPerfil"].ToString() : "0");
                        // CodUsu, FlagApp, CodEmpr and CodFunc have no such guard, so a null in
                        // any of them makes Convert.ToInt32 throw, and the catch rethrows with the
                        // same message.
                        loginDTO.CodUsuario = Convert.ToInt32(row["CodUsu"].ToString());
                        loginDTO.FlagApp = Convert.ToInt32(row["FlagApp"].ToString());
                        loginDTO.Empresa = Convert.ToInt32(row["CodEmpr"].ToString());
                        loginDTO.CodFunc = Convert.ToInt32(row["CodFunc"].ToString());
                    }

                    dataTable.Dispose();
                    return loginDTO;
                }
                else
                    return new LoginDTO();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }
    }
}
