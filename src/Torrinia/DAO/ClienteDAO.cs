/*
 * Persists cliente rows: it inserts, lists by company, updates, and deletes physically. Each
 * method writes SQL text with @-placeholders, runs it through a new DbActions built from
 * configuracaoDTO.TipoConexao and TipoBanco with the caller's listParametros, and closes the
 * connection in finally. Values on configuracaoDTO (CodCli, CodEmpr) decide which optional
 * conditions appear in the text. The placeholder values themselves are never set here and arrive
 * only through listParametros. Writes that do not affect exactly one row set configuracaoDTO.Erro,
 * and exceptions raised inside the try blocks are rethrown as a plain Exception carrying only the
 * original message.
 */
using Sigee.DataBase;
using Sigee.DataBase.DTO;
using Sigee.DTO;
using Sigee.Utilitarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Torrinia.DAO
{
    public class ClienteDAO
    {
        private DbActions dbActions;
        private UtilsBd utilsBd;

        /// <summary>
        /// Column list for reads; the trailing space lets the WHERE clause follow directly.
        /// </summary>
        private string queryPadrao = "SELECT CodCli, CGCCPFCli, RazaoCli, NReduzCli, IECli, Tel1Cli, LogrEnd, ComplEnd, NumEnd, BairroEnd, CidadeEnd, CodUF, CEP, FlagAtivoCli, " +
                                     "DtHrCadCli, LatitudeEnd, LongitudeEnd, CodFunc, CodEmpr, Email FROM cliente ";

        /// <summary>
        /// Inserts one cliente into 19 columns. SQL pairs VALUES with columns by position, so
        /// whatever PopularListaParametrosInsert writes must follow this order, in which CodEmpr
        /// comes before LatitudeEnd, unlike in queryPadrao.
        /// </summary>
        public void InserirCliente(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("INSERT INTO cliente (CGCCPFCli, RazaoCli, NReduzCli, IECli, Tel1Cli, LogrEnd, ComplEnd, NumEnd, BairroEnd, CidadeEnd, CodUF, CEP, FlagAtivoCli, ");
            query.Append("DtHrCadCli, CodEmpr, LatitudeEnd, LongitudeEnd, CodFunc, Email) ");
            query.Append("VALUES(");

            try
            {
                utilsBd = new UtilsBd();
                utilsBd.PopularListaParametrosInsert(ref query, listParametros);

                query.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                // Exactly one affected row is success; any other count sets Erro and returns
                // without throwing.
                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir o cliente.";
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

        public List<ClienteDTO> RetornarTodosCliente(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append(queryPadrao);
            query.Append("WHERE CodEmpr = @CodEmpr ");
            if (configuracaoDTO.CodCli != 0)
                query.Append("AND CodCli = @CodCli ");
            query.Append("ORDER BY NReduzCli");
            // These two calls run before the try, so an exception from them reaches the caller
            // unwrapped and the finally block does not run for it.
            dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
            dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());
            try
            {
                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    List<ClienteDTO> listCliente = new List<ClienteDTO>();

                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Only CodFunc is filled in; the rest of this FuncionarioDTO stays at its
                        // defaults, so callers receive the employee key and nothing else.
                        FuncionarioDTO funcionario = new FuncionarioDTO();
                        funcionario.CodFunc = Convert.ToInt32(dr["CodFunc"].ToString());

                        // Text columns use ToString, so a NULL becomes an empty string. Numeric
                        // and date columns go through Convert, where a NULL raises an exception.
                        // CodEmpr is converted from the raw column object rather than from its
                        // string form.
                        listCliente.Add(new ClienteDTO
                        {
                            CodCli = Convert.ToInt32(dr["CodCli"].ToString()),
                            RazaoCli = dr["RazaoCli"].ToString(),
                            NReduzCli = dr["NReduzCli"].ToString(),
                            IeCli = dr["IECli"].ToString(),
                            CgcCpfCli = dr["CGCCPFCli"].ToString(),
                            Tel1Cli = dr["Tel1Cli"].ToString(),
                            LogrEnd = dr["LogrEnd"].ToString(),
                            ComplEnd = dr["ComplEnd"].ToString(),
                            NumEnd = dr["NumEnd"].ToString(),
                            BairroEnd = dr["BairroEnd"].ToString(),
                            CidadeEnd = dr["CidadeEnd"].ToString(),
                            CodUf = dr["CodUF"].ToString(),
                            Cep = dr["CEP"].ToString(),
                            FlagAtivoCli = Convert.ToInt32(dr["FlagAtivoCli"].ToString()),
                            DtHrCadCli = Convert.ToDateTime(dr["DtHrCadCli"].ToString()),
                            LatitudeEnd = dr["LatitudeEnd"].ToString(),
                            LongitudeEnd = dr["LongitudeEnd"].ToString(),
                            Funcionario = funcionario,
                            CodEmpr = Convert.ToInt32(dr["CodEmpr"]),
                            Email = !dr.Equals(DBNull.Value) ? Convert.ToString(dr["Email"]) : string.Empty
                        });
                    }
                    dataTable.Dispose();

                    return listCliente;
                }
                return new List<ClienteDTO>();

            }
            catch (Exception ex)
            {
                // Unlike the other methods, the message is rethrown without the "Erro de banco de
                // dados: " prefix.
                throw new Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// CodCli is always in the WHERE clause; a non-zero CodEmpr narrows the update to that
        /// company.
        /// </summary>
        public void AlterarCliente(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {

            // SET rewrites 17 columns from placeholders. DtHrCadCli and CodEmpr are not among
            // them, so the registration time and the owning company survive an update.
            StringBuilder query = new StringBuilder();
            query.Append("UPDATE cliente ");
            query.Append("SET ");
            query.Append("CGCCPFCli = @CGCCPFCli, ");
            query.Append("RazaoCli = @RazaoCli, ");
            query.Append("NReduzCli = @NReduzCli, ");
            query.Append("IECli = @IECli, ");
            query.Append("Tel1Cli = @Tel1Cli, ");
            query.Append("LogrEnd = @LogrEnd, ");
            query.Append("ComplEnd = @ComplEnd, ");
            query.Append("NumEnd = @NumEnd, ");
            query.Append("BairroEnd = @BairroEnd, ");
            query.Append("CidadeEnd = @CidadeEnd, ");
            query.Append("CodUF = @CodUF, ");
            query.Append("CEP = @CEP, ");
            query.Append("FlagAtivoCli = @FlagAtivoCli, ");
            query.Append("LatitudeEnd = @LatitudeEnd, ");
            query.Append("LongitudeEnd = @LongitudeEnd, ");
            query.Append("CodFunc = @CodFunc, ");
            query.Append("Email = @Email ");

            // Example: CodEmpr 3 gives "WHERE CodCli = @CodCli AND CodEmpr = @CodEmpr"; CodEmpr 0
            // gives "WHERE CodCli = @CodCli".
            query.Append("WHERE CodCli = @CodCli ");

            if (configuracaoDTO.CodEmpr != 0)
                query.Append("AND CodEmpr = @CodEmpr");

            try
            {
                utilsBd = new UtilsBd();

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                // Zero rows, for example when the CodCli exists only under a different nonzero
                // CodEmpr, sets Erro instead of throwing.
                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o cliente.";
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
        /// Deletes the row physically rather than deactivating it. A CodEmpr of 0 drops the company
        /// condition, so the delete is then keyed by CodCli alone.
        /// </summary>
        public void DeletarCliente(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("DELETE FROM cliente WHERE ");
            query.Append("CodCli = @CodCli ");

            if (configuracaoDTO.CodEmpr != 0)
                query.Append("AND CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao deletar o cliente.";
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
