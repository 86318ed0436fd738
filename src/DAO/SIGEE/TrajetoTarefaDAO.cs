/*
 * Inserts one route segment of a task into trajetotarefa, with start and end addresses, their
 * coordinates and Km, through a DbActions built from the ConfiguracaoDTO.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace DAO.SIGEE
{
    public class TrajetoTarefaDAO
    {
        /// <summary>
        /// Set anew on each call to InserirTrajeto and kept on the instance afterwards.
        /// </summary>
        private DbActions dbActions;

        /// <summary>
        /// The ParamDTO list must supply all eight placeholders. Returns true only when
        /// ExecuteCommand(1) yields 1. Any exception is swallowed and reported as false, and the
        /// connection is closed in finally.
        /// </summary>
        public bool InserirTrajeto(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder comandoSql = new StringBuilder();
            comandoSql.Append("INSERT INTO trajetotarefa(CodTarefa, LogradouroInicial, LatitudeLogIni, LongitudeLogIni, LogradouroFinal, LatitudeLogFin, LongitudeLogFin, Km) ");
            comandoSql.Append("VALUES(");
            comandoSql.Append("@CodTarefa, @LogradouroInicial, @LatitudeLogIni, @LongitudeLogIni, @LogradouroFinal, @LatitudeLogFin, @LongitudeLogFin, @Km");
            comandoSql.Append(")");

            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                dbActions.BuildCommand(2, listParams, comandoSql.ToString());
                dbActions.OpenConnection();

                if (dbActions.ExecuteCommand(1) == 1)
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
