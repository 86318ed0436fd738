/*
 * Reads and writes sales orders: it inserts an order header and returns its CodPed, looks up a
 * company's highest order number, counts orders already stored for one app order number, and lists
 * a seller's orders with client names. Each method builds its own DbActions from confDTO and
 * closes it in finally. Failures are handled differently: InserirPedidoVenda and
 * RetornarQtdPedidoVendaPorNumApp return 0, ListarPedidosDeVendas returns an empty list, and
 * RetonarNumPed rethrows with the original message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenmeNix.DataBase;
using System.Data;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.DAO
{
    public class PedidoVendaDAO
    {
        private DbActions dbActions;

        public int InserirPedidoVenda(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("INSERT INTO pedidovenda (NumPed, CodCli, CodStatus, CodCondPgto, DtHrEntregPed, DtHrCadPed, CodFuncCadPed, CodVend1, SubTotalPed, TotalPed, ");
                query.Append("VFretPed, ValOutrasDesp, CodEmpr, CodTransp, ObsInterna, CodTes, NumPedApp, Imei, DtHrAtualizaPed) ");
                query.Append("VALUES(@NumPed, @CodCli, @CodStatus, @CodCondPgto, @DtHrEntregPed, @DtHrCadPed, @CodFuncCadPed, @CodVend1, @SubTotalPed, @TotalPed, ");
                query.Append("@VFretPed, @ValOutrasDesp, @CodEmpr, @CodTransp, @ObsInterna, @CodTes, @NumPedApp, @Imei, @DtHrAtualizaPed);");
                // The two statements run as one batch; the INSERT yields no result set, so the
                // scalar value is the largest CodPed of that company and seller, which is taken as
                // the code of the row just inserted.
                query.Append("SELECT MAX(CodPed) FROM pedidovenda WHERE CodEmpr = @CodEmpr AND CodVend1 = @CodVend1");

                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());
                dbActions.OpenConnection();

                return dbActions.ExecuteCommand(Enumeradores.TypeOfExecution.ExecuteScalar);   
            }
            catch(Exception)
            {
                // Any failure, whether in the connection or the insert, returns 0 and discards the
                // exception, so 0 is the failure signal for callers.
                return 0;
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }

        public int RetonarNumPed(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("SELECT ");
                query.Append("MAX(NumPed) ");
                query.Append("FROM pedidovenda ");
                query.Append("WHERE CodEmpr = @CodEmpr");

                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());
                dbActions.OpenConnection();

                return dbActions.ExecuteCommand(Enumeradores.TypeOfExecution.ExecuteScalar);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }finally
            {
                this.dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Counts orders that share the app order number, seller, device and company; a result
        /// above 0 shows the order was already stored. An exception also yields 0, so 0 alone does
        /// not mean the order is absent.
        /// </summary>
        public int RetornarQtdPedidoVendaPorNumApp(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("SELECT ");
                query.Append("COUNT(*) ");
                query.Append("FROM pedidovenda ");
                query.Append("WHERE ");
                query.Append("NumPedApp = @NumPedApp AND ");
                query.Append("CodVend1 = @CodVend1 AND ");
                query.Append("Imei = @Imei AND ");
                query.Append("CodEmpr = @CodEmpr");

                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());
                dbActions.OpenConnection();

                return dbActions.ExecuteCommand(Enumeradores.TypeOfExecution.ExecuteScalar);
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }
        
        /// <summary>
        /// Shared column list that ends in "FROM pedidovenda p " with a trailing space so a JOIN
        /// can follow; the alias p and the columns c.NReduzCli and c.RazaoCli require the caller to
        /// join cliente as c.
        /// </summary>
        private string queyPadrao = "SELECT p.CodPed, p.NumPed, p.CodCli, p.CodStatus, p.CodCondPgto, p.DtHrEntregPed, p.DtHrCadPed, p.CodFuncCadPed, p.CodVend1, p.SubTotalPed, p.TotalPed, p.VFretPed, p.ValOutrasDesp, p.CodEmpr, p.CodTransp, p.ObsInterna, p.CodTes, p.NumPedApp, p.Imei, p.DtHrAtualizaPed, c.NReduzCli, c.RazaoCli FROM pedidovenda p ";
        public List<PedidoVendaDTO> ListarPedidosDeVendas(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append(queyPadrao);
            // The INNER JOIN drops orders whose CodCli matches no cliente row.
            query.Append("INNER JOIN cliente c ON c.CodCli = p.CodCli ");
            query.Append("WHERE ");
            query.Append("p.CodVend1 = @CodVend1 ");
            query.Append("AND p.CodEmpr = @CodEmpr");

            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                { 
                    List<PedidoVendaDTO> listPedido = new List<PedidoVendaDTO>();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        // Only the two client names are copied into a separate ClienteDTO,
                        // attached through the Cliente property; its other fields keep their
                        // defaults.
                        ClienteDTO cliente = new ClienteDTO();
                        cliente.RazaoCli = row["RazaoCli"].ToString();
                        cliente.NReduzCli = row["NReduzCli"].ToString();

                        // Nullable columns come back as DBNull, whose ToString() is "", so the
                        // guarded fields map "" to 0 or to 0001-01-01: an order with no delivery
                        // date gets DtHrEntregaPed 0001-01-01. Unguarded fields such as
                        // DtHrCadPed, SubTotalPed and NumPedApp throw on null, and the catch then
                        // returns an empty list for the whole call.
                        listPedido.Add(new PedidoVendaDTO()
                        {
                            CodPed = Convert.ToInt32(row["CodPed"].ToString()),
                            NumPed = Convert.ToInt32(row["NumPed"].ToString()),
                            CodCli = Convert.ToInt32(row["CodCli"].ToString().Equals("") ? "0" : row["CodCli"].ToString()),
                            CodStatus = Convert.ToInt32(row["CodStatus"].ToString().Equals("") ? "0" : row["CodStatus"].ToString()),
                            CodCondPgto = Convert.ToInt32(row["CodCondPgto"].ToString().Equals("") ? "0" : row["CodCondPgto"].ToString()),
                            DtHrEntregaPed = Convert.ToDateTime(row["DtHrEntregPed"].ToString().Equals("") ? "0001-01-01" : row["DtHrEntregPed"].ToString()), 
                            DtHrCadPed = Convert.ToDateTime(row["DtHrCadPed"].ToString()),
                            CodFuncCadPed = Convert.ToInt32(row["CodFuncCadPed"].ToString().Equals("") ? "0" : row["CodFuncCadPed"].ToString()),
                            CodVend1 = Convert.ToInt32(row["CodVend1"].ToString().Equals("") ? "0" : row["CodVend1"].ToString()),
                            SubTotalPed = Convert.ToDouble(row["SubTotalPed"].ToString()),
                            TotalPed = Convert.ToDouble(row["TotalPed"].ToString()),
                            ValorFrete = Convert.ToDouble(row["VFretPed"].ToString()),
                            ValOutrasDesp = Convert.ToDouble(row["ValOutrasDesp"].ToString()),
                            CodEmpr = Convert.ToInt32(row["CodEmpr"].ToString()),
                            CodTransp = Convert.ToInt32(row["CodTransp"].ToString().Equals("") ? "0" : row["CodTransp"].ToString()),
                            ObsInterna = row["ObsInterna"].ToString(),
                            CodTes = Convert.ToInt32(row["CodTes"].ToString().Equals("") ? "0" : row["CodTes"].ToString()),
                            NumPedApp = Convert.ToInt32(row["NumPedApp"].ToString()),
                            Imei = row["Imei"].ToString(),
                            DtHrAtualizaPed = Convert.ToDateTime(row["DtHrAtualizaPed"].ToString().Equals("") ? "0001-01-01" : row["DtHrAtualizaPed"].ToString()),
                            Cliente = cliente
                        });
                    }
                    return listPedido;
                }
                else
                    return new List<PedidoVendaDTO>();

            }
            catch (Exception)
            {
                return new List<PedidoVendaDTO>();
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }
    }
}
