/*
 * Lists a company's active product categories, each with how many order items from status-2 sales
 * orders fall in it, with the highest count first. The count comes from a correlated subquery that
 * is narrowed to one client when confDTO.TemParametroCliente is set.
 */
using System;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using System.Data;
using ZenmeNix.DTO;
using System.Text;

namespace ZenmeNix.DAO
{
    public class CategoriaProdutoDAO
    {
        private DbActions dbActions;

        public List<CategoriaProdutoDTO> RetornarCategoriaProduto(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder query = new StringBuilder();

                query.Append("SELECT ");
                query.Append("cat.CodCatProd, ");
                query.Append("cat.NomeCatProd, ");
                // The subquery counts pedidovendaitem rows, not quantities: one order with two
                // lines of products from the same category adds 2 to that category.
                query.Append("(");
                query.Append("SELECT ");
                query.Append("COUNT(*) ");
                query.Append("FROM pedidovenda pv ");
                query.Append("INNER JOIN pedidovendaitem pvi ON pvi.CodPed = pv.CodPed ");
                query.Append("INNER JOIN produto prod ON prod.CodProd = pvi.CodProd ");
                query.Append("INNER JOIN catproduto cat2 ON cat2.CodCatProd = prod.CodCatProd ");
                query.Append("WHERE ");
                query.Append("pv.CodEmpr = @CodEmpr ");
                query.Append("AND pv.CodStatus = 2 ");
                query.Append("AND prod.CodCatProd = cat.CodCatProd ");

                // When this flag is set, listParams must also carry @CodCli; the missing trailing
                // space does no harm because the closing parenthesis follows directly.
                if (confDTO.TemParametroCliente)
                    query.Append("AND pv.CodCli = @CodCli");

                // The alias is read back verbatim as row["Qtd. Categoria"], so both must change
                // together.
                query.Append(") AS 'Qtd. Categoria' ");
                query.Append("FROM catproduto cat ");
                query.Append("WHERE cat.FlagAtivoCat = 1 AND cat.CodEmpr = @CodEmpr ");
                // Column 3 is the subquery count, so categories with counts 5, 0 and 2 come back
                // in the order 5, 2, 0.
                query.Append("ORDER BY 3 DESC");

                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    List<CategoriaProdutoDTO> listCatProd = new List<CategoriaProdutoDTO>();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        // A category with no matching items still appears, with
                        // TotalCategoriaProduto 0, because COUNT(*) over no rows is 0.
                        listCatProd.Add(new CategoriaProdutoDTO()
                        {
                            CodCatProd = Convert.ToInt32(row["CodCatProd"].ToString()),
                            NomeCatProd = row["NomeCatProd"].ToString(),
                            TotalCategoriaProduto = Convert.ToInt32(row["Qtd. Categoria"].ToString())
                        });
                    }
                    return listCatProd;
                }
                else
                    return new List<CategoriaProdutoDTO>();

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
