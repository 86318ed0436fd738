/*
 * Reads the access-window rows of one user from the acessosistema table and turns each row into an
 * AcessoSistemaDTO. The single method builds the SELECT text, hands it and the caller's parameters
 * to a new DbActions, and fills a DataTable through ExecuteCommand. It then converts every column
 * by turning it into a string and parsing it. The connection is closed in finally whether the read
 * succeeds or throws.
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
    public class AcessoSistemaDAO
    {
        /// <summary>
        /// Each call assigns a new DbActions here, so the finally block closes whichever instance
        /// the field holds at that moment.
        /// </summary>
        DbActions dbActions;

        public List<AcessoSistemaDTO> RetornarDiasAcesso(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.Append("SELECT ");
                sqlCommand.Append("CodUsu, ");
                sqlCommand.Append("HoraInicio, ");
                sqlCommand.Append("HoraFim, ");
                sqlCommand.Append("Domingo, ");
                sqlCommand.Append("Segunda, ");
                sqlCommand.Append("Terca, ");
                sqlCommand.Append("Quarta, ");
                sqlCommand.Append("Quinta, ");
                sqlCommand.Append("Sexta, ");
                sqlCommand.Append("Sabado, ");
                sqlCommand.Append("Domingo ");
                sqlCommand.Append("FROM acessosistema ");
                sqlCommand.Append("WHERE CodUsu = @CodUsu");

                dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
                DataTable data = new DataTable();
                dbActions.ExecuteCommand(ref data);

                // An empty result falls to the else branch and returns a new empty list rather
                // than null.
                if (data.Rows.Count > 0)
                {
                    List<AcessoSistemaDTO> listAcessoSistema = new List<AcessoSistemaDTO>();
                    foreach (DataRow dataRow in data.Rows)
                    {
                        // Each column is read through ToString and then parsed. A NULL column
                        // becomes an empty string, so HoraInicio, HoraFim or a day column that is
                        // NULL makes Convert throw, and the catch block rewraps that error.
                        listAcessoSistema.Add(new AcessoSistemaDTO()
                        {
                            CodUsu = Convert.ToInt32(dataRow["CodUsu"].ToString()),
                            DataHoraInicial = Convert.ToDateTime(dataRow["HoraInicio"].ToString()),
                            DataHoraFinal = Convert.ToDateTime(dataRow["HoraFim"].ToString()),
                            Domingo = Convert.ToInt32(dataRow["Domingo"].ToString()),
                            Segunda = Convert.ToInt32(dataRow["Segunda"].ToString()),
                            Terca = Convert.ToInt32(dataRow["Terca"].ToString()),
                            Quarta = Convert.ToInt32(dataRow["Quarta"].ToString()),
                            Quinta = Convert.ToInt32(dataRow["Quinta"].ToString()),
                            Sexta = Convert.ToInt32(dataRow["Sexta"].ToString()),
                            Sabado = Convert.ToInt32(dataRow["Sabado"].ToString())
                        });
                    }
                    return listAcessoSistema;
                }
                else return new List<AcessoSistemaDTO>();
            }
            catch (Exception e)
            {
                // Only the message survives. Callers receive a plain Exception without the
                // original exception type or inner exception.
                throw new Exception(e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
