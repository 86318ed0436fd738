using System.Collections.Generic;
using ZenmeNix.DataBase.DTO;

namespace Sigee.DataBase
{
    /// <summary>
    /// The DbActions of the ZenmeNix DAOs under the name the Sigee callers use, with the two
    /// overloads they call in their own enums.
    /// </summary>
    public class DbActions : ZenmeNix.DataBase.DbActions
    {
        public DbActions(int tipoConexao, int tipoBanco) : base(tipoConexao, tipoBanco)
        {
        }

        public void BuildCommand(CommandType tipoComando, IEnumerable<ParamDTO> listParams, string sql)
        {
            BuildCommand((int)tipoComando, listParams, sql);
        }

        public int ExecuteCommand(DataBaseCommandType tipoExecucao)
        {
            return ExecuteCommand((int)tipoExecucao);
        }
    }
}
