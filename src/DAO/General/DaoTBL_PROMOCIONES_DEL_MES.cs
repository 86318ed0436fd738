/*
 * Reads and inserts monthly promotions in DB_AdminEvtato through stored procedures. The read
 * returns the procedure's rows as a table. The insert runs ExecuteNonQuery and returns the new
 * promotion id taken from the shared cmd's InputOutput parameter.
 */
using Entidad.General;
using System.Data;

namespace Dao.General
{
    public class DaoTBL_PROMOCIONES_DEL_MES : BaseDatos
    {
        public DataTable SP_GET_TBL_PROMOCIONES_DEL_MES(ParametrosTBL_PROMOCIONES_DEL_MESEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_TBL_PROMOCIONES_DEL_MES");
            // The entity's short property names map to the procedure's parameter names: IdPromo,
            // IdCatDet, NombreImg, Tooltip and Sts.
            cmd.Parameters.Add(GetParameter("@PIN_ID_PROMOCION", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, pBusqueda.IdPromo));
            cmd.Parameters.Add(GetParameter("@PIN_ID_CATALOGO_DET", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, pBusqueda.IdCatDet));
            cmd.Parameters.Add(GetParameter("@PIN_P_NOMBRE_IMG", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.NombreImg));
            cmd.Parameters.Add(GetParameter("@PIN_P_TOOLTIP", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Tooltip));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, pBusqueda.Sts));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }

        public string SP_SET_INSERT_TBL_PROMOCIONES_DEL_MES(ParametrosTBL_PROMOCIONES_DEL_MESEntidad datosInsertado)
        {
            string insertID = string.Empty;
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_INSERT_TBL_PROMOCIONES_DEL_MES");
            // IdCatDet goes as Int here but as text in the read, so its value must convert to an
            // integer.
            cmd.Parameters.Add(GetParameter("@PIN_ID_CATALOGO_DET", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.Input, datosInsertado.IdCatDet));
            cmd.Parameters.Add(GetParameter("@PIN_P_NOMBRE_IMG", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, datosInsertado.NombreImg));
            // NombreImgCont is sent only on insert; the read has no filter for it.
            cmd.Parameters.Add(GetParameter("@PIN_P_NOMBRE_IMG_CONT", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, datosInsertado.NombreImgCont));
            cmd.Parameters.Add(GetParameter("@PIN_P_TOOLTIP", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, datosInsertado.Tooltip));
            cmd.Parameters.Add(GetParameter("@PIN_USUREG", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, datosInsertado.UsuReg));
            // IdPromo is sent in and then replaced by the procedure, and its final value is
            // returned as a string.
            cmd.Parameters.Add(GetParameter("@POU_ID_PROMOCION", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.InputOutput, datosInsertado.IdPromo));
            BaseDatosConectar("DB_AdminEvtato");
            ExecuteNonQuery(cmd);
            return cmd.Parameters["@POU_ID_PROMOCION"].Value.ToString();
        }

    }
}
