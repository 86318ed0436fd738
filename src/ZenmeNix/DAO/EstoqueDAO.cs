/*
 * Reads stock balances per product and warehouse, and updates the available and reserved balance
 * of a product. The read joins estoquesaldo with almoxarifado and produto and builds its WHERE
 * clause from three fields of confDTO. Each balance row becomes an EstoqueDTO holding a ProdutoDTO
 * with only CodProd set and an AlmoxarifadoDTO. In both methods the SQL text and the DbActions are
 * built before the try block, so a failure at that stage escapes unwrapped and the finally block
 * is not reached.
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
    public class EstoqueDAO
    {
        DbActions dbActions;

        /// <summary>
        /// confDTO.Produto must not be null, because its CodProd is read while the filter is built.
        /// The placeholders that listParams must fill depend on which filters are added.
        /// </summary>
        public List<EstoqueDTO> RetornarDadosEstoqueProduto(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {

            StringBuilder sqlCommand = new StringBuilder();
            sqlCommand.Append("SELECT ");
            sqlCommand.Append("es.CodProd, ");
            sqlCommand.Append("es.saldoFisico, ");
            sqlCommand.Append("es.saldoDisp, ");
            sqlCommand.Append("es.saldoReserv, ");
            sqlCommand.Append("es.CodAlm, ");
            sqlCommand.Append("a.NomeAlm ");
            sqlCommand.Append("FROM estoquesaldo es ");
            sqlCommand.Append("INNER JOIN almoxarifado a ON a.CodAlm = es.CodAlm ");
            sqlCommand.Append("INNER JOIN produto p ON p.CodProd = es.CodProd ");
            // When CodProd, CodEmpr and FlagEstoqueStatus are all 0, no WHERE is written and every
            // balance row is returned.
            if (!(confDTO.Produto.CodProd == 0 && confDTO.CodEmpr == 0 && confDTO.FlagEstoqueStatus == 0))
            {
                sqlCommand.Append("WHERE ");
                // Each condition adds "AND " only when a later condition will follow. For example,
                // CodEmpr 5, CodProd 0 and FlagEstoqueStatus 1 give "WHERE p.CodEmpr = @CodEmpr
                // AND es.saldoDisp > 0 ".
                if (confDTO.CodEmpr != 0)
                {
                    sqlCommand.Append("p.CodEmpr = @CodEmpr ");
                    if(!(confDTO.Produto.CodProd == 0 && confDTO.FlagEstoqueStatus == 0)) sqlCommand.Append("AND ");
                }
                if (confDTO.Produto.CodProd != 0)
                {
                    sqlCommand.Append("es.CodProd = @CodProd ");
                    if (!(confDTO.FlagEstoqueStatus == 0)) sqlCommand.Append("AND ");
                }
                if (confDTO.FlagEstoqueStatus != 0)
                {
                    // Status 1 keeps rows with stock available. Any other non-zero status keeps
                    // rows where saldoDisp is zero or negative.
                    if (confDTO.FlagEstoqueStatus == 1) sqlCommand.Append("es.saldoDisp > 0 ");
                    else sqlCommand.Append("es.saldoDisp <= 0");
                }
            }

            dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
            dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
            try
            {
                DataTable data = new DataTable();
                dbActions.ExecuteCommand(ref data);

                if (data.Rows.Count > 0)
                {
                    List<EstoqueDTO> listEstoque = new List<EstoqueDTO>();
                    foreach (DataRow dataRow in data.Rows)
                    {
                        ProdutoDTO produto = new ProdutoDTO()
                        {
                            CodProd = Convert.ToInt32(dataRow["CodProd"].ToString())
                        };

                        AlmoxarifadoDTO almox = new AlmoxarifadoDTO()
                        {
                            CodAlm = Convert.ToInt32(dataRow["CodAlm"].ToString()),
                            NomeAlm = dataRow["NomeAlm"].ToString()
                        };

                        // NULL balance columns become "" and then 0.0. The three balances are
                        // mapped to SaldoAtual, SaldoDisponivel and SaldoReservado in that order.
                        listEstoque.Add(new EstoqueDTO()
                        {
                            SaldoAtual = Convert.ToDouble(dataRow["saldoFisico"].ToString().Equals("")?
                            "0":dataRow["saldoFisico"].ToString()),
                            SaldoDisponivel = Convert.ToDouble(dataRow["saldoDisp"].ToString().Equals("") ? 
                            "0" : dataRow["saldoDisp"].ToString()),
                            SaldoReservado = Convert.ToDouble(dataRow["saldoReserv"].ToString().Equals("")? 
                            "0" : dataRow["saldoReserv"].ToString()),
                            Produto = produto,
                            Almoxarifado = almox
                        });
                    }
                    data.Dispose();
                    return listEstoque;
                }
                else return new List<EstoqueDTO>();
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

        public void AtualizarDadosEstoque(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder sqlCommand = new StringBuilder();
            sqlCommand.Append("UPDATE estoquesaldo ");
            sqlCommand.Append("SET ");
            sqlCommand.Append("saldoDisp = @SaldoDisp, ");
            sqlCommand.Append("saldoReserv = @SaldoReserv ");
            sqlCommand.Append("WHERE ");
            sqlCommand.Append("CodProd = @CodProd ");
            // The count is read through the derived table t rather than straight from
            // estoquesaldo. Some engines, such as MySQL, reject a subquery on the table being
            // updated unless it is wrapped this way. The update applies only when the product has
            // exactly one balance row.
            sqlCommand.Append("AND (SELECT n FROM (SELECT COUNT(*) AS n FROM estoquesaldo WHERE CodProd = @CodProd) t) = 1");

            dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
            dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
            try
            {
                dbActions.OpenConnection();
                // Failure is reported through confDTO.Erro rather than an exception. A product
                // with zero rows, or with stock in more than one warehouse, changes no row and
                // sets the error, because the affected count is then not 1.
                if (dbActions.ExecuteCommand(1) != 1)
                    confDTO.Erro = "Ocorreu um erro ao atualizar o estoque.";
            }
            catch(Exception e)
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
