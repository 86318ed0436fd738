/*
 * Reads, updates, changes the status of, and inserts home-page image records through stored
 * procedures in DB_AdminEvtato. Each method rebuilds the shared cmd, adds its parameters, then
 * connects just before running. Reads and both updates go through GetDataTable and return whatever
 * rows the procedure selects. The insert uses ExecuteNonQuery and returns the id taken from an
 * InputOutput parameter.
 */
using Entidad.General;
using System.Data;

namespace Dao.General
{
    public class DaoTBL_IMAGES_HOME : BaseDatos
    {
        public DataTable SP_GET_TBL_IMAGES_HOME(ParametrosTBL_IMAGES_HOMEEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_TBL_IMAGES_HOME");
            // ID_IMAGE_HOME is sent as text here but as Int in the update methods, so its value
            // has to convert to both.
            cmd.Parameters.Add(GetParameter("@PIN_ID_IMAGE_HOME", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, pBusqueda.ID_IMAGE_HOME));
            cmd.Parameters.Add(GetParameter("@PIN_IH_NOMBRE_IMG", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.IH_NOMBRE_IMG));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// Runs through GetDataTable rather than ExecuteNonQuery, so the caller gets any result set
        /// the update procedure selects, or an empty table.
        /// </summary>
        public DataTable SP_SET_UPDATE_TBL_IMAGES_HOME(ParametrosTBL_IMAGES_HOMEEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_UPDATE_TBL_IMAGES_HOME");
            cmd.Parameters.Add(GetParameter("@PIN_ID_IMAGE_HOME", System.Data.SqlDbType.Int, 5, System.Data.ParameterDirection.Input, pBusqueda.ID_IMAGE_HOME));
            cmd.Parameters.Add(GetParameter("@PIN_IH_NOMBRE_IMG", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.IH_NOMBRE_IMG));
            cmd.Parameters.Add(GetParameter("@PIN_USUREG", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, pBusqueda.USUREG));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// Status-only variant of the update: it sends the id, user and new status, and no image
        /// name.
        /// </summary>
        public DataTable SP_SET_UPDATE_TBL_IMAGES_HOME_STS(ParametrosTBL_IMAGES_HOMEEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_UPDATE_TBL_IMAGES_HOME_STS");
            cmd.Parameters.Add(GetParameter("@PIN_ID_IMAGE_HOME", System.Data.SqlDbType.Int, 5, System.Data.ParameterDirection.Input, pBusqueda.ID_IMAGE_HOME));
            cmd.Parameters.Add(GetParameter("@PIN_USUREG", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, pBusqueda.USUREG));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// The entity's ID_IMAGE_HOME is sent in and then overwritten by the procedure, and its
        /// final value is returned as a string.
        /// </summary>
        public string SP_SET_INSERT_TBL_IMAGES_HOME(ParametrosTBL_IMAGES_HOMEEntidad datosInsertado)
        {
            string insertID = string.Empty;
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_INSERT_TBL_IMAGES_HOME");
            cmd.Parameters.Add(GetParameter("@PIN_IH_NOMBRE_IMG", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, datosInsertado.IH_NOMBRE_IMG));
            cmd.Parameters.Add(GetParameter("@PIN_USUREG", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, datosInsertado.USUREG));
            cmd.Parameters.Add(GetParameter("@POU_ID_IMAGE_HOME", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.InputOutput, datosInsertado.ID_IMAGE_HOME));
            BaseDatosConectar("DB_AdminEvtato");
            ExecuteNonQuery(cmd);
            return cmd.Parameters["@POU_ID_IMAGE_HOME"].Value.ToString();
        }
    }
}
