/*
 * Reads and writes rows of the cliente table for the mobile data layer. Each method takes the same
 * two inputs: a parameter list whose names must match the @ placeholders in its SQL, and a
 * ConfiguracaoDTO that selects the connection and database type. Reads go SQL text, then
 * BuildCommand, then ExecuteCommand into a DataTable, then DTO mapping. Writes open the connection
 * themselves and count success as ExecuteCommand(1) returning exactly 1. Every method creates its
 * own DbActions in the shared field and closes it in finally. Every method rethrows failures as a
 * plain Exception carrying only the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.DAO
{
    public class ClienteDAO
    {
        /// <summary>
        /// This field is overwritten at the start of every method, so the finally block of a call
        /// closes whatever instance the field holds when that call ends.
        /// </summary>
        DbActions dbActions;

        public List<ClienteDTO> RetornarTodosClientes(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.Append("SELECT ");
                sqlCommand.Append("CodCli, ");
                sqlCommand.Append("NumCli, ");
                sqlCommand.Append("NReduzCli, ");
                sqlCommand.Append("RazaoCli, ");
                sqlCommand.Append("CodCondPgto, ");
                sqlCommand.Append("CodVend1,");
                sqlCommand.Append("DDDTel1Cli, ");
                sqlCommand.Append("Tel1Cli, ");
                sqlCommand.Append("CGCCPFCli, ");
                // The alias lets the mapping below read the column as "TipoCli". RetornarCliente
                // selects it without an alias and reads "TpPessoaCli".
                sqlCommand.Append("TpPessoaCli AS TipoCli, ");
                sqlCommand.Append("LogrEnd, ");
                sqlCommand.Append("NumEnd, ");
                sqlCommand.Append("ComplEnd, ");
                sqlCommand.Append("BairroEnd, ");
                sqlCommand.Append("CidadeEnd, ");
                sqlCommand.Append("CodUF, ");
                sqlCommand.Append("CEP, ");
                sqlCommand.Append("FlagAtivoCli, ");
                sqlCommand.Append("CodEmpr, ");
                sqlCommand.Append("ObsCli, ");
                sqlCommand.Append("IECLi, ");
                sqlCommand.Append("EmailNFeCli, ");
                sqlCommand.Append("NumApp, ");
                sqlCommand.Append("DtHrAtualizaCli ");
                sqlCommand.Append("FROM cliente ");
                sqlCommand.Append("WHERE CodEmpr = @CodEmpr AND ");
                sqlCommand.Append("FlagAtivoCli = @FlagAtivoCli ");
                // When CodVendedor is true, the SQL gains an @CodVend placeholder, so listParams
                // must then also carry a CodVend value.
                if(confDTO.CodVendedor)  sqlCommand.Append("AND CodVend1 = @CodVend ");
                sqlCommand.Append("ORDER BY NReduzCLi");

                dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
                DataTable data = new DataTable();
                dbActions.ExecuteCommand(ref data);

                if (data.Rows.Count > 0)
                {
                    List<ClienteDTO> listCliente = new List<ClienteDTO>();
                    foreach (DataRow dataRow in data.Rows)
                    {
                        // Nullable numeric columns (CodCondPgto, CodVend1, NumApp) become ""
                        // through DBNull.ToString and are replaced by "0" before parsing. For
                        // example, a client with no payment condition gets CondPgto 0. An empty
                        // DtHrAtualizaCli becomes "01/01/0001", which parses to 1 January of year
                        // 1 under either day-first or month-first order.
                        listCliente.Add(new ClienteDTO()
                        {
                            CodCli = Convert.ToInt32(dataRow["CodCli"].ToString()),
                            NumCli = Convert.ToInt32(dataRow["NumCli"].ToString()),
                            RazaoCli = dataRow["RazaoCli"].ToString(),
                            NReduzCli = dataRow["NReduzCli"].ToString(),
                            CondPgto = Convert.ToInt32((dataRow["CodCondPgto"].ToString().Equals("")?
                                "0": dataRow["CodCondPgto"].ToString())),
                            CodVend1 = Convert.ToInt32((dataRow["CodVend1"].ToString().Equals("") ?
                                "0" : dataRow["CodVend1"].ToString())),
                            Ddd = dataRow["DDDTel1Cli"].ToString(),
                            Telefone = dataRow["Tel1Cli"].ToString(),
                            TipoCli = dataRow["TipoCli"].ToString(),
                            CgcCpfCli = dataRow["CGCCPFCli"].ToString(),
                            LogrEnd = dataRow["LogrEnd"].ToString(),
                            NumEnd = dataRow["NumEnd"].ToString(),
                            ComplEnd = dataRow["ComplEnd"].ToString(),
                            BairroEnd = dataRow["BairroEnd"].ToString(),
                            CidadeEnd = dataRow["CidadeEnd"].ToString(),
                            CodUf = dataRow["CodUF"].ToString(),
                            Cep = dataRow["CEP"].ToString(),
                            FlagAtivoCli = Convert.ToInt32(dataRow["FlagAtivoCli"].ToString()),
                            CodEmpr = Convert.ToInt32(dataRow["CodEmpr"].ToString()),
                            ObsCli = dataRow["ObsCli"].ToString(),
                            EmailNfeCli = dataRow["EmailNFeCli"].ToString(),
                            IeCli = dataRow["IECli"].ToString(),
                            NumApp = Convert.ToInt32((dataRow["NumApp"].ToString().Equals("")? 
                            "0": dataRow["NumApp"].ToString())),
                            DtHrAtualizaCli = Convert.ToDateTime((dataRow["DtHrAtualizaCli"].ToString().Equals("") ?
                                "01/01/0001" : dataRow["DtHrAtualizaCli"].ToString()))
                        });
                    }
                    // The table is disposed only on the non-empty path. The empty branch returns
                    // without reaching this call.
                    data.Dispose();
                    return listCliente;
                }
                else return new List<ClienteDTO>();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public ClienteDTO RetornarCliente(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.Append("SELECT ");
                sqlCommand.Append("CodCli, ");
                sqlCommand.Append("NumCli, ");
                sqlCommand.Append("NReduzCli, ");
                sqlCommand.Append("RazaoCli, ");
                sqlCommand.Append("CodCondPgto, ");
                sqlCommand.Append("CodVend1,");
                sqlCommand.Append("DDDTel1Cli, ");
                sqlCommand.Append("Tel1Cli, ");
                sqlCommand.Append("CGCCPFCli, ");
                sqlCommand.Append("TpPessoaCli, ");
                sqlCommand.Append("LogrEnd, ");
                sqlCommand.Append("NumEnd, ");
                sqlCommand.Append("ComplEnd, ");
                sqlCommand.Append("BairroEnd, ");
                sqlCommand.Append("CidadeEnd, ");
                sqlCommand.Append("CodUF, ");
                sqlCommand.Append("CEP, ");
                sqlCommand.Append("FlagAtivoCli, ");
                sqlCommand.Append("CodEmpr, ");
                sqlCommand.Append("ObsCli, ");
                sqlCommand.Append("IECLi, ");
                sqlCommand.Append("EmailNFeCli, ");
                sqlCommand.Append("NumApp, ");
                sqlCommand.Append("DtHrAtualizaCli ");
                sqlCommand.Append("FROM cliente ");
                sqlCommand.Append("WHERE CodEmpr = @CodEmpr AND ");
                sqlCommand.Append("FlagAtivoCli = @FlagAtivoCli AND ");
                sqlCommand.Append("CodCli = @CodCli");

                dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
                DataTable data = new DataTable();
                dbActions.ExecuteCommand(ref data);

                if (data.Rows.Count > 0)
                {
                    ClienteDTO cliente = new ClienteDTO();
                    // Every matched row is written into the same object. If more than one row came
                    // back, the values of the last row remain.
                    foreach (DataRow dataRow in data.Rows)
                    {
                        cliente.CodCli = Convert.ToInt32(dataRow["CodCli"].ToString());
                        cliente.NumCli = Convert.ToInt32(dataRow["NumCli"].ToString());
                        cliente.RazaoCli = dataRow["RazaoCli"].ToString();
                        cliente.NReduzCli = dataRow["NReduzCli"].ToString();
                        cliente.CondPgto = Convert.ToInt32(dataRow["CodCondPgto"].ToString());
                        // CodVend1, NumApp and DtHrAtualizaCli use the same empty-string defaults
                        // as RetornarTodosClientes: 0, 0 and 1 January of year 1.
                        cliente.CodVend1 = Convert.ToInt32((dataRow["CodVend1"].ToString().Equals("") ?
                                "0" : dataRow["CodVend1"].ToString()));
                        cliente.Ddd = dataRow["DDDTel1Cli"].ToString();
                        cliente.Telefone = dataRow["Tel1Cli"].ToString();
                        cliente.TipoCli = dataRow["TpPessoaCli"].ToString();
                        cliente.CgcCpfCli = dataRow["CGCCPFCli"].ToString();
                        cliente.LogrEnd = dataRow["LogrEnd"].ToString();
                        cliente.NumEnd = dataRow["NumEnd"].ToString();
                        cliente.ComplEnd = dataRow["ComplEnd"].ToString();
                        cliente.BairroEnd = dataRow["BairroEnd"].ToString();
                        cliente.CidadeEnd = dataRow["CidadeEnd"].ToString();
                        cliente.CodUf = dataRow["CodUF"].ToString();
                        cliente.Cep = dataRow["CEP"].ToString();
                        cliente.FlagAtivoCli = Convert.ToInt32(dataRow["FlagAtivoCli"].ToString());
                        cliente.CodEmpr = Convert.ToInt32(dataRow["CodEmpr"].ToString());
                        cliente.ObsCli = dataRow["ObsCli"].ToString();
                        cliente.EmailNfeCli = dataRow["EmailNFeCli"].ToString();
                        cliente.IeCli = dataRow["IECli"].ToString();
                        cliente.NumApp = Convert.ToInt32((dataRow["NumApp"].ToString().Equals("") ?
                            "0" : dataRow["NumApp"].ToString()));
                        cliente.DtHrAtualizaCli = Convert.ToDateTime((dataRow["DtHrAtualizaCli"].ToString().Equals("") ?
                                "01/01/0001" : dataRow["DtHrAtualizaCli"].ToString()));
                    }
                    data.Dispose();
                    return cliente;
                }
                else return new ClienteDTO();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Inserts one client and returns true only when ExecuteCommand(1) yields 1. CodCli is not
        /// in the column list.
        /// </summary>
        public bool InserirCliente(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.Append("INSERT INTO cliente(NumCli, RazaoCli, NReduzCli, CodCondPgto, CodVend1, DDDTel1Cli, Tel1Cli, TpPessoaCli, CGCCPFCli, LogrEnd, NumEnd, ComplEnd, ");
                sqlCommand.Append("BairroEnd, CidadeEnd, CodUF, CEP, FlagAtivoCli, CodEmpr, DtHrCadCli, ObsCli, IECli, EmailNFeCli, NumApp) ");
                // Placeholder names do not all match the column names. TpPessoaCli takes @TipoCli,
                // and DtHrCadCli takes @DtHrCadCli, so listParams must carry entries named TipoCli
                // and DtHrCadCli, plus one for each other placeholder.
                sqlCommand.Append("VALUES(@NumCli, @RazaoCli, @NReduzCli, @CodCondPgto, @CodVend1, @DDDTel1Cli, @Tel1Cli, @TipoCli, @CGCCPFCli, @LogrEnd, @NumEnd, @ComplEnd, ");
                sqlCommand.Append("@BairroEnd, @CidadeEnd, @CodUF, @CEP, @FlagAtivoCli, @CodEmpr, @DtHrCadCli, @ObsCli, @IECli, @EmailNFeCli, @NumApp)");
                dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
                // The write methods open the connection explicitly before running the command, and
                // the finally block closes it.
                dbActions.OpenConnection();

                if (dbActions.ExecuteCommand(1) == 1) return true;
                else return false;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public bool EditarCliente(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                // As in the insert, TpPessoaCli is set from @TipoCli. DtHrCadCli is not part of
                // this SET list, so an edit leaves it unchanged.
                sqlCommand.Append("UPDATE cliente SET NumCli = @NumCli, RazaoCli = @RazaoCli, NReduzCli = @NReduzCli, CodCondPgto = @CodCondPgto, CodVend1 = @CodVend1, DDDTel1Cli = @DDDTel1Cli, Tel1Cli = @Tel1Cli, TpPessoaCli = @TipoCli, CGCCPFCli = @CGCCPFCli, LogrEnd = @LogrEnd, NumEnd = @NumEnd, ComplEnd = @ComplEnd, ");
                sqlCommand.Append("BairroEnd = @BairroEnd, CidadeEnd = @CidadeEnd, CodUF = @CodUF, CEP = @CEP, FlagAtivoCli = @FlagAtivoCli, CodEmpr = @CodEmpr, ObsCli = @ObsCli, IECli = @IECli, EmailNFeCli = @EmailNFeCli, NumApp = @NumApp ");
                sqlCommand.Append("WHERE CodCli = @CodCli");

                dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
                dbActions.OpenConnection();

                if (dbActions.ExecuteCommand(1) == 1) return true;
                else return false;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the result of MAX(NumCli) for one company, as produced by ExecuteCommand(2).
        /// </summary>
        public int RetornarUltimoNum(int codEmpr, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.Append("SELECT ");
                sqlCommand.Append("MAX(NumCli) ");
                sqlCommand.Append("FROM cliente ");
                sqlCommand.Append("WHERE ");
                // codEmpr is an int, so its decimal text goes straight into the SQL. That is why
                // the next call passes null instead of a parameter list.
                sqlCommand.Append("CodEmpr = " + codEmpr);

                dbActions.BuildCommand(2, null, sqlCommand.ToString());
                dbActions.OpenConnection();
                return dbActions.ExecuteCommand(2);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public List<ClienteDTO> RetornarQtdCnpj(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.Append("SELECT ");
                sqlCommand.Append("f.NomeFunc ");
                sqlCommand.Append("FROM cliente c ");
                // The LEFT JOIN keeps clients whose CodVend1 matches no funcionario row. For
                // those, NomeFunc comes back NULL and is mapped to an empty string.
                sqlCommand.Append("LEFT JOIN funcionario f ON f.CodFunc = c.CodVend1 ");
                sqlCommand.Append("WHERE ");
                sqlCommand.Append("c.CGCCPFCli = @CgcCpfCli ");
                sqlCommand.Append("AND c.CodEmpr = @CodEmpr");
                dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
                dbActions.OpenConnection();
                DataTable data = new DataTable();
                dbActions.ExecuteCommand(ref data);

                if (data.Rows.Count > 0)
                {
                    List<ClienteDTO> listCliente = new List<ClienteDTO>();
                    foreach (DataRow dataRow in data.Rows)
                    {
                        // Each DTO carries only NomeFunc, the name of the client's seller. All
                        // other fields keep their defaults.
                        listCliente.Add(new ClienteDTO()
                        {
                            NomeFunc = dataRow["NomeFunc"].ToString()
                        });
                    }
                    return listCliente;
                }
                else return new List<ClienteDTO>();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
