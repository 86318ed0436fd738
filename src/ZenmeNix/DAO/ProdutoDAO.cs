/*
 * Reads a company's products together with their stock balance and turns each result row into a
 * ProdutoDTO, either as a list of active products or as one product by code. Both methods build
 * the SQL text, pass it with the caller's parameters to DbActions.BuildCommand, fill a DataTable
 * through ExecuteCommand(ref) and then map the columns field by field, turning empty nullable
 * numeric columns into 0. The dbActions field is replaced on each call and closed in finally, so a
 * single instance should not run both methods at the same time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DataBase;
using ZenmeNix.DTO;

namespace ZenmeNix.DAO
{
    /// <summary>
    /// Classe de acesso a dados dos produtos
    /// Referente as tabelas produto, estoquesaldo
    /// </summary>
    public class ProdutoDAO
    {
        /// <summary>
        /// Classe que contém o método que executa o comando SQL
        /// </summary>
        private DbActions dbActions;

        /// <summary>
        /// Método para retonar a lista de Produtos
        /// </summary>
        /// <param name="listParams">Lista de objetos da classe ParamDTO contendo o nome e valor dos parametros</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO contendo os dados da configuração</param>
        /// <returns>Uma lista de produtos</returns>
        public List<ProdutoDTO> RetornarProdutos(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                // A new DbActions is built per call from the connection and database types in the
                // configuration; it is kept in the field so the finally block can close it.
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder tSQL = new StringBuilder();

                tSQL.Append("SELECT ");
                tSQL.Append("p.CodProd, ");
                tSQL.Append("p.NumProd, ");
                tSQL.Append("p.NomProd, ");
                tSQL.Append("p.PrecoPadrao, ");
                tSQL.Append("p.UnidMedida, ");
                tSQL.Append("p.PercIcms, ");
                tSQL.Append("p.PercIpi, ");
                tSQL.Append("p.PesoLiqProd, ");
                tSQL.Append("p.PesoBrutoProd, ");
                tSQL.Append("p.CodAlmSaida, ");
                tSQL.Append("p.CodCatProd, ");
                tSQL.Append("p.CodBarProd, ");
                tSQL.Append("es.saldoDisp, ");
                tSQL.Append("p.QtdMinEstoque ");
                tSQL.Append("FROM produto p ");
                // Because this is an INNER JOIN, a product with no estoquesaldo row is left out,
                // and a product with several balance rows appears once per row.
                tSQL.Append("INNER JOIN estoquesaldo es ON es.CodProd = p.CodProd ");
                tSQL.Append("WHERE ");
                tSQL.Append("p.CodEmpr = @CodEmpr AND ");
                tSQL.Append("p.FlagAtivoProd = 1 ");

                // The category filter is added only when some parameter name contains "CodCatProd"
                // (for example "@CodCatProd"); break stops after the first match so the clause is
                // never appended twice. The caller's list must then also supply the value for
                // @CodCatProd.
                foreach (ParamDTO param in listParams)
                    if (param.NomeParametro.Contains("CodCatProd"))
                    {
                        tSQL.Append("AND CodCatProd = @CodCatProd");
                        break;
                    }

                dbActions.BuildCommand(2, listParams, tSQL.ToString());

                DataTable dtbResultado = new DataTable();

                // Fills dtbResultado with every row the query returns.
                dbActions.ExecuteCommand(ref dtbResultado);

                // With no rows the method returns a new empty list, never null.
                if (dtbResultado.Rows.Count > 0)
                {
                    List<ProdutoDTO> listProduto = new List<ProdutoDTO>();

                    foreach (DataRow rowProduto in dtbResultado.Rows)
                    {
                        // A fresh EstoqueDTO per row, so two products never share one stock
                        // object.
                        EstoqueDTO prodEstoque = new EstoqueDTO();

                        prodEstoque.SaldoDisponivel = Convert.ToDouble(rowProduto["saldoDisp"].ToString());

                        // A NULL column reads as "" after ToString, so the four tax and weight
                        // fields and QtdMinEstoque become 0 instead of throwing; e.g. PercIPI NULL
                        // gives 0, while "12.5" is parsed with the current culture. PrecoPadrao,
                        // CodAlmSaida and CodCatProd have no such guard. The row lookups written
                        // as "PercICMS" and "PercIPI" still find the p.PercIcms and p.PercIpi
                        // columns because DataTable column names are matched without regard to
                        // case when there is no exact match.
                        listProduto.Add(new ProdutoDTO()
                        {
                            CodProd = Convert.ToInt32(rowProduto["CodProd"].ToString()),
                            NumProd = Convert.ToInt32(rowProduto["NumProd"].ToString()),
                            NomProd = rowProduto["NomProd"].ToString(),
                            UnidadeMedida = rowProduto["UnidMedida"].ToString(),
                            PercIcms = rowProduto["PercICMS"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PercIcms"].ToString()),
                            PercIpi = rowProduto["PercIPI"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PercIPI"].ToString()),
                            PesoLiquido = rowProduto["PesoLiqProd"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PesoLiqProd"].ToString()),
                            PesoBruto = rowProduto["PesoBrutoProd"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PesoBrutoProd"].ToString()),
                            PrecoPadrao = Convert.ToDouble(rowProduto["PrecoPadrao"].ToString()),
                            CodAlmSaida = Convert.ToInt32(rowProduto["CodAlmSaida"].ToString()),
                            CodCatProd = Convert.ToInt32(rowProduto["CodCatProd"].ToString()),
                            CodBarProd = rowProduto["CodBarProd"].ToString(),
                            Estoque = prodEstoque,
                            QtdMinEstoque = Convert.ToDouble(rowProduto["QtdMinEstoque"].ToString().Equals("") ? "0" : rowProduto["QtdMinEstoque"].ToString())
                        });
                    }

                    dtbResultado.Dispose();
                    return listProduto;
                }

                return new List<ProdutoDTO>();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message.
                throw new System.Exception(ex.Message);
            }
            finally
            {
                // Runs on the success, empty and error paths alike.
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// Método para retonar um única de Produtos
        /// </summary>
        /// <param name="listParams">Lista de objetos da classe ParamDTO contendo o nome e valor dos parametros</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO contendo os dados da configuração</param>
        /// <returns>Um produtos</returns>
        public ProdutoDTO RetornarProduto(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder tSQL = new StringBuilder();

                tSQL.Append("SELECT ");
                tSQL.Append("p.CodProd, ");
                tSQL.Append("p.NumProd, ");
                tSQL.Append("p.NomProd, ");
                tSQL.Append("p.PrecoPadrao, ");
                tSQL.Append("p.UnidMedida, ");
                tSQL.Append("p.PercIcms, ");
                tSQL.Append("p.PercIpi, ");
                tSQL.Append("p.PesoLiqProd, ");
                tSQL.Append("p.PesoBrutoProd, ");
                tSQL.Append("p.CodAlmSaida, ");
                tSQL.Append("p.CodBarProd, ");
                tSQL.Append("es.saldoDisp ");
                tSQL.Append("FROM produto p ");
                tSQL.Append("INNER JOIN estoquesaldo es ON es.CodProd = p.CodProd ");
                tSQL.Append("WHERE ");
                tSQL.Append("p.CodEmpr = @CodEmpr AND ");
                // Filters only by company and product code, without FlagAtivoProd, so an inactive
                // product is still returned.
                tSQL.Append("p.CodProd = @CodProd");

                // Both @CodEmpr and @CodProd must be present in listParams.
                dbActions.BuildCommand(2, listParams, tSQL.ToString());

                DataTable dtbResultado = new DataTable();

                dbActions.ExecuteCommand(ref dtbResultado);

                if( dtbResultado.Rows.Count > 0 )
                {
                    ProdutoDTO prodDTO = new ProdutoDTO();

                    // Every row writes into the same prodDTO, so when the join yields several
                    // balance rows the last row read wins.
                    foreach (DataRow rowProduto in dtbResultado.Rows)
                    {
                        EstoqueDTO prodEstoque = new EstoqueDTO();

                        prodEstoque.SaldoDisponivel = Convert.ToDouble(rowProduto["saldoDisp"].ToString());

                        prodDTO.CodProd = Convert.ToInt32(rowProduto["CodProd"].ToString());
                        prodDTO.NumProd = Convert.ToInt32(rowProduto["NumProd"].ToString());
                        prodDTO.NomProd = rowProduto["NomProd"].ToString();
                        prodDTO.UnidadeMedida = rowProduto["UnidMedida"].ToString();
                        // Empty-to-zero handling matches the list method: NULL tax or weight
                        // values become 0.
                        prodDTO.PercIcms = rowProduto["PercICMS"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PercIcms"].ToString());
                        prodDTO.PercIpi = rowProduto["PercIPI"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PercIPI"].ToString());
                        prodDTO.PesoLiquido = rowProduto["PesoLiqProd"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PesoLiqProd"].ToString());
                        prodDTO.PesoBruto = rowProduto["PesoBrutoProd"].ToString().Equals("") ? 0 : Convert.ToDouble(rowProduto["PesoBrutoProd"].ToString());
                        prodDTO.PrecoPadrao = Convert.ToDouble(rowProduto["PrecoPadrao"].ToString());
                        prodDTO.CodAlmSaida = Convert.ToInt32(rowProduto["CodAlmSaida"].ToString());
                        prodDTO.CodBarProd = rowProduto["CodBarProd"].ToString();
                        // This query selects neither CodCatProd nor QtdMinEstoque, so those
                        // properties keep the defaults of a new ProdutoDTO.
                        prodDTO.Estoque = prodEstoque;
                    }

                    dtbResultado.Dispose();
                    return prodDTO;
                }

                // When nothing matches, the caller gets an object with default fields, such as
                // CodProd 0, rather than null.
                return new ProdutoDTO();
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
