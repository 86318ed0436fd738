/*
 * Stores and reads users in the usuario table and checks login credentials. Each user row holds a
 * login, a password, a profile code, and start and end addresses with coordinates. Every method
 * builds SQL, opens a new DbActions from the configuration's connection and database type, binds
 * the caller's ParamDTO list, executes and closes in finally. Results come back either as lists of
 * UsuarioDTO or through fields of the ConfiguracaoDTO. The insert writes CodUsu there, and the
 * login check writes CodUsu and CodEmpr. Exceptions are rethrown as a new Exception carrying the
 * original message, prefixed in every method except AlterarSenha.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Sigee.DataBase;
using Sigee.DataBase.DTO;
using Sigee.Utilitarios;

using Sigee.DTO;

namespace Torrinia.DAO
{
    public class UsuarioDAO
    {
        /// <summary>
        /// Column names such as LatidudeLogIni and LogitudeLogIni are written this way and must
        /// match the spelling used by the INSERT, the UPDATE and the row reads below.
        /// </summary>
        private string queryPadrao = "SELECT CodUsu, CodPerfil, LoginUsu, SenhaUsu, DtHrInclusaoUsu, FlagAtivoUsu, LatitudeEnd, LongitudeEnd, LogradouroPadraoInicio, LatidudeLogIni, LogitudeLogIni, LogradouroPadraoFim, LatidudeLogFim, LogitudeLogFim FROM usuario ";
        private DbActions dbActions;
        private UtilsBd utilsBd;

        public void InserirUsuario(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append("INSERT INTO usuario (CodPerfil, LoginUsu, SenhaUsu, DtHrInclusaoUsu, FlagAtivoUsu, CodEmpr, LogradouroPadraoInicio, LatidudeLogIni, LogitudeLogIni, LogradouroPadraoFim, LatidudeLogFim, LogitudeLogFim) ");
            sql.Append("VALUES(");

            try
            {
                utilsBd = new UtilsBd();
                // The VALUES body comes from listParametros, which must line up with the twelve
                // columns named above.
                utilsBd.PopularListaParametrosInsert(ref sql, listParametros);
                // The appended SELECT makes the batch's scalar result the highest CodUsu of the
                // caller's company, and that value is taken as the new user's code. @CodEmpr must
                // therefore be present in listParametros.
                sql.Append(");SELECT MAX(CodUsu) FROM usuario WHERE CodEmpr = @CodEmpr");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                // The scalar result is unboxed straight to int and stored in
                // configuracaoDTO.CodUsu. No row count is checked and Erro is not set.
                configuracaoDTO.CodUsu = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteScalar);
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

        public List<UsuarioDTO> SelecionarTodosUsuarios(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append(queryPadrao);
            // Every query is scoped to one company, so @CodEmpr is always required.
            sql.Append("WHERE CodEmpr = @CodEmpr ");

            if (configuracaoDTO.HasCodUsu)
                sql.Append("AND CodUsu = @CodUsu ");

            // Credential filters are added per parameter by exact, untrimmed name match. Passing
            // both @LoginUsu and @SenhaUsu restricts the result to that pair, and a name listed
            // twice adds its clause twice.
            foreach (ParamDTO param in listParametros)
            {
                if (param.NomeParametro.Equals("@LoginUsu"))
                {
                    sql.Append("AND LoginUsu = @LoginUsu ");
                }
                if (param.NomeParametro.Equals("@SenhaUsu"))
                {
                    sql.Append("AND SenhaUsu = @SenhaUsu ");
                }
            }
            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                DataTable dt = new DataTable();
                dbActions.ExecuteCommand(ref dt);

                if (dt.Rows.Count > 0)
                {
                    List<UsuarioDTO> lista = new List<UsuarioDTO>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only CodPerfil is filled on the profile; its other fields stay at their
                        // defaults.
                        PerfilDTO perfil = new PerfilDTO();
                        perfil.CodPerfil = Convert.ToInt32(dr["CodPerfil"].ToString());

                        // DtHrInclusaoUsu maps to DtInclusaoUsu, and the Latidude and Logitude
                        // columns map to the LatitudeLog and LongitudeLog properties. Every value
                        // passes through ToString, so coordinates stay text and a NULL becomes an
                        // empty string.
                        lista.Add(new UsuarioDTO
                                {
                                    CodUsu = Convert.ToInt32(dr["CodUsu"].ToString()),
                                    DtInclusaoUsu = Convert.ToDateTime(dr["DtHrInclusaoUsu"].ToString()),
                                    FlagAtivoUsu = Convert.ToInt32(dr["FlagAtivoUsu"].ToString()),
                                    LoginUsu = dr["LoginUsu"].ToString(),
                                    SenhaUsu = dr["SenhaUsu"].ToString(),
                                    LogradouroIni = dr["LogradouroPadraoInicio"].ToString(),
                                    LatitudeLogIni = dr["LatidudeLogIni"].ToString(),
                                    LongitudeLogIni = dr["LogitudeLogIni"].ToString(),
                                    LogradouroFim = dr["LogradouroPadraoFim"].ToString(),
                                    LatitudeLogFim = dr["LatidudeLogFim"].ToString(),
                                    LongitudeLogFim = dr["LogitudeLogFim"].ToString(),
                                    Perfil = perfil
                        });
                    }
                    dt.Dispose();
                    return lista;
                }
                else
                {
                    // An empty list rather than null is returned when nothing matches.
                    return new List<UsuarioDTO>();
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

        public void AtualizarUsuario(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            sql.Append("UPDATE usuario ");
            sql.Append("SET ");
            sql.Append("CodPerfil = @CodPerfil, ");
            sql.Append("LoginUsu = @LoginUsu, ");
            sql.Append("SenhaUsu = @SenhaUsu, ");
            // Parameter names here differ from the column names, for example @LogradouroPadraoIni
            // for LogradouroPadraoInicio and @LatitudeLogIni for LatidudeLogIni. Callers must
            // supply these parameter names, not the column names.
            sql.Append("LogradouroPadraoInicio = @LogradouroPadraoIni, ");
            sql.Append("LatidudeLogIni = @LatitudeLogIni,");
            sql.Append("LogitudeLogIni = @LongitudeLogIni, ");
            sql.Append("LogradouroPadraoFim = @LogradouroPadraoFim, ");
            sql.Append("LatidudeLogFim = @LatitudeLogFim, ");
            sql.Append("LogitudeLogFim = @LongitudeLogFim ");
            sql.Append("WHERE ");
            sql.Append("CodUsu = @CodUsu ");
            // The company clause depends on CodEmpr being non-zero rather than on a HasCodEmpr
            // flag. With CodEmpr 0, the update matches on CodUsu alone.
            if (configuracaoDTO.CodEmpr != 0)
                sql.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                var retorno = (int)dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
                // Erro is set only when the count is not one, so earlier content survives a
                // successful update.
                if (retorno != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o usuário.";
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

        public void DeletarUsuario(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();

            sql.Append("DELETE FROM usuario WHERE CodUsu = @CodUsu ");

            // As in the update, a CodEmpr of 0 drops the company condition.
            if (configuracaoDTO.CodEmpr != 0)
                sql.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                // The affected-row count is discarded and Erro is left untouched, so deleting an
                // unknown CodUsu returns without any signal.
                dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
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

        public void ValidarLoginUsuario(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            var sql = new StringBuilder();
            // Login and password are matched exactly as bound. Company is not part of the filter,
            // so the matching row decides which company the user resolves to.
            sql.Append("SELECT CodEmpr, CodUsu FROM usuario WHERE LoginUsu = @LoginUsu AND SenhaUsu = @SenhaUsu");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParametros, sql.ToString());
                DataTable dt = new DataTable();
                dbActions.ExecuteCommand(ref dt);

                if (dt.Rows.Count > 0)
                {
                    // Each row overwrites CodUsu and CodEmpr, so with several matches the last row
                    // read wins. With no match, both fields keep whatever they held before the
                    // call.
                    foreach (DataRow dr in dt.Rows)
                    {
                        configuracaoDTO.CodUsu = Convert.ToInt32(dr["CodUsu"].ToString());
                        configuracaoDTO.CodEmpr = Convert.ToInt32(dr["CodEmpr"].ToString());
                    }

                    dt.Dispose();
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

        public void AlterarSenha(List<ParamDTO> listParamDTO, ConfiguracaoDTO configuracaoDTO)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("UPDATE usuario SET SenhaUsu = @SenhaUsu ");
                // Only CodUsu identifies the row. There is no company condition, and the update
                // result is not checked.
                sql.Append("WHERE CodUsu = @CodUsu ");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand(Sigee.DataBase.CommandType.Text, listParamDTO, sql.ToString());
                dbActions.ExecuteCommand(DataBaseCommandType.ExecuteNonQuery);
            }
            catch (Exception e)
            {

                // This method rethrows the message without the database-error prefix used
                // elsewhere in the class.
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

    }
}
