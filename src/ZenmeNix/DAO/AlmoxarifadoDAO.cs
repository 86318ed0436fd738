/*
 * Reads the active storage locations (almoxarifado rows with FlagAtivoAlm = 1) of one company and
 * turns each row into an AlmoxarifadoDTO that holds its code and name.
 */
using System;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using System.Text;
using System.Data;

namespace ZenmeNix.DAO
{
    public class AlmoxarifadoDAO
    {
        private DbActions dbActions;

        public List<AlmoxarifadoDTO> RetornarAlmoxarifados(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                // A new DbActions is built on every call from the connection and database type in
                // confDTO, and the finally block closes it, so nothing carries over between calls.
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder query = new StringBuilder();

                query.Append("SELECT ");
                query.Append("CodAlm, ");
                query.Append("NomeAlm ");
                query.Append("FROM almoxarifado ");
                query.Append("WHERE ");
                query.Append("CodEmpr = @CodEmpr AND ");
                query.Append("FlagAtivoAlm = 1");
                
                // listParams is expected to supply @CodEmpr, the only parameter this query uses.
                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                // With no matching rows an empty list is returned rather than null, so callers can
                // iterate over the result without a check.
                if (dataTable.Rows.Count > 0)
                {
                    List<AlmoxarifadoDTO> listAlmox = new List<AlmoxarifadoDTO>();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        listAlmox.Add(new AlmoxarifadoDTO()
                        {
                            CodAlm = Convert.ToInt32(row["CodAlm"].ToString()),
                            NomeAlm = row["NomeAlm"].ToString()
                        });
                    }

                    dataTable.Dispose();
                    return listAlmox;
                }
                else
                    return new List<AlmoxarifadoDTO>();

            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried into the new one.
                throw new Exception(ex.Message);
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }
    }
}
