/*
 * Runs two procedures through BaseDatosConectar("vehiculosx"), not the "EvtatoPaisano" name the
 * other vehicle classes pass. Each method fills the inherited cmd member with a procedure name and
 * NVarChar inputs from one ParametrosVehiculosxEntidad, then returns GetDataTable's result
 * directly, without the Validaciones pass.
 */
using System.Data;
using System.Data.SqlClient;
using Entidad.Autos;

namespace Dao.Autos
{
    public class DaoVehiculosx : BaseDatos
    {
        #region SP_GET_TBL_CATEGMOSTRARGRAL
        /// <summary>
        /// The method name drops the SP_ prefix that the procedure it runs carries, so a search by
        /// the procedure name will not find this method.
        /// </summary>
        public DataTable GET_TBL_CATEGMOSTRARGRAL(ParametrosVehiculosxEntidad pBusqueda)
        {
            cmd = new SqlCommand("SP_GET_TBL_CATEGMOSTRARGRAL");

            cmd.Parameters.Add(GetParameter("@PIN_ID_CATMOSGRAL", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.ID_CATMOSGRAL));

            cmd.Parameters.Add(GetParameter("@PIN_IdTipoSpec", SqlDbType.NVarChar, 3, ParameterDirection.Input, pBusqueda.IdTipoSpec));

            cmd.Parameters.Add(GetParameter("@PIN_CMG_STATUS", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.CMG_STATUS ));

            BaseDatosConectar("vehiculosx");
            return GetDataTable(cmd);
        }
        #endregion

        #region SP_GET_FICHATECNICA
        /// <summary>
        /// Model and version go with width 3 here, while the EvtatoPaisano queries send the model
        /// key with width 2.
        /// </summary>
        public DataTable SP_GET_FICHATECNICA(ParametrosVehiculosxEntidad pBusqueda)
        {
            cmd = new SqlCommand("SP_GET_FICHATECNICA");

            cmd.Parameters.Add(GetParameter("@PIN_IdMarca", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.IdMarca));

            cmd.Parameters.Add(GetParameter("@PIN_IdModelo", SqlDbType.NVarChar, 3, ParameterDirection.Input, pBusqueda.IdModelo));

            cmd.Parameters.Add(GetParameter("@PIN_IdVersion", SqlDbType.NVarChar, 3, ParameterDirection.Input, pBusqueda.IdVersion));

            cmd.Parameters.Add(GetParameter("@PIN_IdTipoSpec", SqlDbType.NVarChar, 3, ParameterDirection.Input, pBusqueda.IdTipoSpec));

            cmd.Parameters.Add(GetParameter("@PIN_STATUS", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.STATUS));

            BaseDatosConectar("vehiculosx");
            return GetDataTable(cmd);
        }
        #endregion
    }
}
