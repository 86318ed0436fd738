/*
 * Inserts one sales-order item row, tied to its order by @CodPed and carrying the app order
 * number, device and seller, and reports the outcome as a bool.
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
    public class PedidoVendaItemDAO
    {
        private DbActions dbActions;
    
        public Boolean InserirPedidoVendaItem(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("INSERT INTO pedidovendaitem(CodProd, CodPed, CodAlmSaida, Qtditem, PrecoItem, SubTotalItem, TotalItem, CodTes, NumPedApp, Imei, CodVend1, DtHrAtualizaItem) ");
            query.Append("VALUES(@CodProd, @CodPed, @CodAlmSaida, @QtdItem, @PrecoItem, @SubTotalItem, @TotalItem, @CodTes, @NumPedApp, @Imei, @CodVend1, @DtHrAtualizaItem)");

            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());
                // The connection is opened explicitly before ExecuteNonQuery runs.
                dbActions.OpenConnection();

                // Success means exactly one affected row; any other count returns false, while
                // database errors are rethrown with only their message.
                if (dbActions.ExecuteCommand(Enumeradores.TypeOfExecution.ExecuteNonQuery) == 1)
                    return true;
                else
                    return false;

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
