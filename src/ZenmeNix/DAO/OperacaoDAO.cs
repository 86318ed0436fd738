/*
 * Fetches a CodTes from the tes table for one company, matched by TipoTes and DescrFinTes, and
 * returns it as an int through DbActions' ExecuteScalar mode.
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
    public class OperacaoDAO
    {
        private DbActions dbActions;

        public int RetornarTes(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT ");
            query.Append("CodTes ");
            query.Append("FROM tes ");
            query.Append("WHERE ");
            query.Append("CodEmpr = @CodEmpr ");
            query.Append("AND TipoTes = @TipoTes ");
            query.Append("AND DescrFinTes = @DescrFinTes");

            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                
                dbActions.BuildCommand(CommandType.Text, listParams, query.ToString());
                // On this scalar path the connection is opened explicitly after the command is
                // built and before it runs; the finally block closes it again.
                dbActions.OpenConnection();

                return dbActions.ExecuteCommand(Enumeradores.TypeOfExecution.ExecuteScalar);

            }
            catch (Exception ex)
            {
                // Only the original message survives in the rethrown exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                this.dbActions.CloseConnection();
            }
        }
    }
}
