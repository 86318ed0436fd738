/*
 * Loads the payment conditions of a company from the condicaopgto table. The rows are filtered by
 * @CodEmpr and @FlagAtivoCondPgto and mapped to CondicaoPagamentoDTO objects, with the connection
 * opened before the read and closed in finally. Database errors come back as a plain Exception
 * whose message is prefixed with a Portuguese label.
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
    public class CondicaoPagamentoDAO
    {
        /// <summary>
        /// Replaced by a new DbActions on each call. The finally block closes the instance held
        /// here.
        /// </summary>
        DbActions dbActions;

        /// <summary>
        /// paramDTO must provide CodEmpr and FlagAtivoCondPgto. No matching row gives an empty
        /// list.
        /// </summary>
        public List<CondicaoPagamentoDTO> RetornarCondicoesPagamento(List<ParamDTO> paramDTO, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.Append("SELECT ");
                sqlCommand.Append("CodCondPgto, ");
                sqlCommand.Append("DescrCondPgto, ");
                sqlCommand.Append("CodEmpr, ");
                sqlCommand.Append("ValorMinimo, ");
                sqlCommand.Append("AcrescFinanc, ");
                sqlCommand.Append("DesFinanc ");
                sqlCommand.Append("FROM condicaopgto ");
                sqlCommand.Append("WHERE CodEmpr = @CodEmpr AND ");
                sqlCommand.Append("FlagAtivoCondPgto = @FlagAtivoCondPgto");
                dbActions.BuildCommand(2, paramDTO, sqlCommand.ToString());
                dbActions.OpenConnection();
                DataTable data = new DataTable();
                dbActions.ExecuteCommand(ref data);

                if (data.Rows.Count > 0)
                {
                    List<CondicaoPagamentoDTO> listCondicao = new List<CondicaoPagamentoDTO>();
                    foreach (DataRow dataRow in data.Rows)
                    {
                        listCondicao.Add(new CondicaoPagamentoDTO()
                        {
                            CodPgto = Convert.ToInt32(dataRow["CodCondPgto"].ToString()),
                            DescrCondPgto = dataRow["DescrCondPgto"].ToString(),
                            CodEmpr = Convert.ToInt32(dataRow["CodEmpr"].ToString()),
                            ValorMinimo = Convert.ToDouble((dataRow["ValorMinimo"].ToString().Equals("")?"0": dataRow["ValorMinimo"].ToString())),
                            AcrescFinanc = Convert.ToDouble(dataRow["AcrescFinanc"].ToString()),
                            DesFinanc = Convert.ToDouble(dataRow["DesFinanc"].ToString())
                        });
                    }
                    // Disposal happens only when rows were found. The empty branch returns before
                    // this line.
                    data.Dispose();
                    return listCondicao;
                }
                else return new List<CondicaoPagamentoDTO>();
            }
            catch (Exception e)
            {
                // The prefix is added to the original message. The exception type and inner
                // exception are not kept.
                throw new Exception("Erro no banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
