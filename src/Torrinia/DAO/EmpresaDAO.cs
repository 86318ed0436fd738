/*
 * Maintains companies in the empresa table together with each company's SMTP settings.
 * SelecionarEmpresas composes an optional WHERE clause from values on configuracaoDTO and maps
 * each row into an EmpresaDTO with a nested EmailDTO. InserirEmpresa, AlterarEmpresa and
 * DeletarEmpresa each execute a single statement. Every method creates a new DbActions from
 * configuracaoDTO.TipoConexao and TipoBanco, passes the caller's listParametros into BuildCommand,
 * and closes the connection in finally. DeletarEmpresa keeps the row and only clears
 * FlagAtivoEmpr, so deleted companies remain readable, and writes affecting a row count other than
 * one set configuracaoDTO.Erro.
 */
using Sigee.DataBase;
using Sigee.DataBase.DTO;
using Sigee.DTO;
using Sigee.Utilitarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Torrinia.DAO
{
    public class EmpresaDAO
    {
        private DbActions dbActions;
        private UtilsBd utilsBd;

        /// <summary>
        /// Shared SELECT that also returns the SMTP columns, including SenhaAutenticacao, which end
        /// up in EmpresaDTO.Email; the trailing space lets WHERE or ORDER BY follow.
        /// </summary>
        private string queryPadrao = "SELECT CodEmpr, CNPJEmpr, RazaoEmpr, NReduzEmpr, Tel1Empr, LogrEndEmpr, NumEndEmpr, ComplEndEmpr, BairroEndEmpr, CidadeEndEmpr, CodUFEmpr, CEPEmpr, " +
                                    "EmailEmpr, FlagAtivoEmpr, FlagMatriz, CodEmprMatriz, QtdUsers, DtHrCadEmpr, PrecoPadraoKm," +
                                    "ServidorSmtp, Porta, HabilitaSsl, UsuarioAutenticacao, SenhaAutenticacao FROM empresa ";

        /// <summary>
        /// Returns the matching companies ordered by RazaoEmpr, or an empty list (never null) when
        /// no row matches.
        /// </summary>
        public List<EmpresaDTO> SelecionarEmpresas(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append(queryPadrao);

            // Each of the four conditions writes its own test, then an AND only if a later
            // condition is also present, so the clause never ends with a dangling AND. Example:
            // HasCodEmpr false, FlagMatriz 1, HasCodMatriz false and HasFlagAtivoEmpr true give
            // "WHERE FlagMatriz = @FlagMatriz AND FlagAtivoEmpr = @FlagAtivoEmpr ORDER BY
            // RazaoEmpr". With all four absent there is no WHERE and the whole table is read.
            if (configuracaoDTO.HasCodEmpr || configuracaoDTO.FlagMatriz != 0 || configuracaoDTO.HasCodMatriz || configuracaoDTO.HasFlagAtivoEmpr)
            {
                query.Append("WHERE ");
                if (configuracaoDTO.HasCodEmpr)
                {
                    query.Append("CodEmpr = @CodEmpr ");
                    if (configuracaoDTO.FlagMatriz != 0 || configuracaoDTO.HasCodMatriz || configuracaoDTO.HasFlagAtivoEmpr)
                    {
                        query.Append("AND ");
                    }
                }
                // FlagMatriz is tested by its value, not by a Has flag, so a FlagMatriz of 0
                // cannot act as a filter; it simply adds no condition.
                if (configuracaoDTO.FlagMatriz != 0)
                {
                    query.Append("FlagMatriz = @FlagMatriz ");
                    if (configuracaoDTO.HasCodMatriz || configuracaoDTO.HasFlagAtivoEmpr)
                    {
                        query.Append("AND ");
                    }
                }
                if (configuracaoDTO.HasCodMatriz)
                {
                    query.Append("CodEmprMatriz = @CodEmprMatriz ");
                    if (configuracaoDTO.HasFlagAtivoEmpr)
                    {
                        query.Append("AND ");
                    }
                }
                if (configuracaoDTO.HasFlagAtivoEmpr)
                {
                    query.Append("FlagAtivoEmpr = @FlagAtivoEmpr ");
                }
            }
            query.Append("ORDER BY RazaoEmpr");

            // Created and bound before the try, so an exception here reaches the caller unwrapped
            // and skips the finally.
            dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
            dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

            try
            {
                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    List<EmpresaDTO> listEmpresa = new List<EmpresaDTO>();

                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // A fresh EmailDTO per row carries that company's SMTP server, port, SSL
                        // flag and credentials.
                        EmailDTO email = new EmailDTO();

                        email.ServidorSmtp = dr["ServidorSmtp"].ToString();
                        // Porta, CodEmprMatriz, QtdUsers and PrecoPadraoKm go through Convert on
                        // their string form; a NULL column reads as 0.
                        email.Porta = dr.IsNull("Porta") ? 0 : Convert.ToInt32(dr["Porta"].ToString());
                        // Only the exact text "1" enables SSL; any other text, including the empty
                        // string a NULL produces, gives false.
                        email.HabilitaSsl = dr["HabilitaSsl"].ToString().Equals("1") ? true : false;
                        email.UsuarioAutenticacao = dr["UsuarioAutenticacao"].ToString();
                        email.SenhaAutenticacao = dr["SenhaAutenticacao"].ToString();

                        // Columns without an IsNull guard, such as CodEmpr, FlagAtivoEmpr,
                        // FlagMatriz and DtHrCadEmpr, make Convert throw on NULL, and the catch
                        // rethrows that exception with its message only.
                        listEmpresa.Add(new EmpresaDTO
                        {
                            CodEmpr = Convert.ToInt32(dr["CodEmpr"].ToString()),
                            CnpjEmpr = dr["CNPJEmpr"].ToString(),
                            RazaoEmpr = dr["RazaoEmpr"].ToString(),
                            NReduzEmpr = dr["NReduzEmpr"].ToString(),
                            Tel1Empr = dr["Tel1Empr"].ToString(),
                            LogrEndEmpr = dr["LogrEndEmpr"].ToString(),
                            NumEndEmpr = dr["NumEndEmpr"].ToString(),
                            ComplEndEmpr = dr["ComplEndEmpr"].ToString(),
                            BairroEndEmpr = dr["BairroEndEmpr"].ToString(),
                            CidadeEndEmpr = dr["CidadeEndEmpr"].ToString(),
                            CodUFEmpr = dr["CodUFEmpr"].ToString(),
                            CEPEmpr = dr["CEPEmpr"].ToString(),
                            EmailEmpr = dr["EmailEmpr"].ToString(),
                            FlagAtivoEmpr = Convert.ToInt32(dr["FlagAtivoEmpr"].ToString()),
                            FlagMatriz = Convert.ToInt32(dr["FlagMatriz"].ToString()),
                            CodEmprMatriz = dr.IsNull("CodEmprMatriz") ? 0 : Convert.ToInt32(dr["CodEmprMatriz"].ToString()),
                            QtdUsers = dr.IsNull("QtdUsers") ? 0 : Convert.ToInt32(dr["QtdUsers"].ToString()),
                            DtHrCadEmpr = Convert.ToDateTime(dr["DtHrCadEmpr"].ToString()),
                            PrecoPadraoKm = dr.IsNull("PrecoPadraoKm") ? 0 : Convert.ToDouble(dr["PrecoPadraoKm"].ToString()),
                            Email = email
                        });
                    }
                    dataTable.Dispose();

                    return listEmpresa;
                }
                return new List<EmpresaDTO>();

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

        /// <summary>
        /// Inserts one company into 23 columns, with CodEmpr not among them. SQL pairs VALUES with
        /// columns by position, so whatever PopularListaParametrosInsert writes between "VALUES("
        /// and the closing parenthesis must follow this exact order.
        /// </summary>
        public void InserirEmpresa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("INSERT INTO empresa");
            query.Append("(");
            query.Append("CNPJEmpr, RazaoEmpr, NReduzEmpr, Tel1Empr, LogrEndEmpr, NumEndEmpr, ComplEndEmpr, BairroEndEmpr, CidadeEndEmpr, CodUFEmpr, " +
                            "CEPEmpr, EmailEmpr, FlagAtivoEmpr, FlagMatriz, CodEmprMatriz, QtdUsers, DtHrCadEmpr, PrecoPadraoKm, ServidorSmtp, Porta, HabilitaSsl, UsuarioAutenticacao, SenhaAutenticacao");
            query.Append(") ");
            query.Append("VALUES");
            query.Append("(");

            try
            {
                utilsBd = new UtilsBd();
                utilsBd.PopularListaParametrosInsert(ref query, listParametros);

                query.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir a empresa.";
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

        public void AlterarEmpresa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("UPDATE empresa ");
            query.Append("SET ");
            query.Append("CNPJEmpr = @CNPJEmpr, ");
            query.Append("RazaoEmpr = @RazaoEmpr, ");
            query.Append("NReduzEmpr = @NReduzEmpr, ");
            query.Append("Tel1Empr = @Tel1Empr, ");
            query.Append("LogrEndEmpr = @LogrEndEmpr, ");
            query.Append("NumEndEmpr = @NumEndEmpr, ");
            query.Append("ComplEndEmpr = @ComplEndEmpr, ");
            query.Append("BairroEndEmpr = @BairroEndEmpr, ");
            query.Append("CidadeEndEmpr = @CidadeEndEmpr, ");
            query.Append("CodUFEmpr = @CodUFEmpr, ");
            query.Append("CEPEmpr = @CEPEmpr, ");
            query.Append("EmailEmpr = @EmailEmpr, ");
            query.Append("FlagAtivoEmpr = @FlagAtivoEmpr, ");
            query.Append("FlagMatriz = @FlagMatriz, ");
            query.Append("CodEmprMatriz = @CodEmprMatriz, ");
            query.Append("QtdUsers = @QtdUsers, ");
            query.Append("PrecoPadraoKm = @PrecoPadraoKm, ");
            query.Append("ServidorSmtp = @ServidorSmtp, ");
            query.Append("Porta = @Porta, ");
            query.Append("HabilitaSsl = @HabilitaSsl, ");
            query.Append("UsuarioAutenticacao = @UsuarioAutenticacao, ");
            query.Append("SenhaAutenticacao = @SenhaAutenticacao ");
            query.Append("WHERE ");
            query.Append("CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                // Zero rows, as with an unknown CodEmpr, sets Erro instead of throwing.
                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar a empresa.";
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

        /// <summary>
        /// Soft delete: FlagAtivoEmpr becomes 0 and the row stays, so a later SelecionarEmpresas
        /// still returns it unless the caller filters on FlagAtivoEmpr.
        /// </summary>
        public void DeletarEmpresa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("UPDATE empresa SET FlagAtivoEmpr = 0 ");
            query.Append("WHERE ");
            query.Append("CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao deletar a empresa.";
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
