/*
 * Records the device identifier of an employee in the funcionario table. The row chosen by
 * @CodFunc is updated, and success means exactly one row changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace ZenmeNix.DAO
{
    public class FuncionarioDAO
    {
        private DbActions dbActions;

        public bool AlterarImeiFuncionario(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
                StringBuilder sqlCommand = new StringBuilder();
                // FlagApp is always set to 1 together with the new value. listParams must carry
                // entries named Imei and CodFunc.
                sqlCommand.Append("UPDATE funcionario SET FlagApp = 1, NumeroEmei = @Imei WHERE CodFunc = @CodFunc");
                dbActions.BuildCommand(2, listParams, sqlCommand.ToString());
                dbActions.OpenConnection();
                // An unknown CodFunc changes no row and returns false rather than throwing.
                if (dbActions.ExecuteCommand(1) == 1) return true;
                else return false;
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
    }
}
