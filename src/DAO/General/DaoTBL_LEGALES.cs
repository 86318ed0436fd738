/*
 * Looks up legal texts through SP_GET_TBL_LEGALES in DB_AdminEvtato, filtered by legal id,
 * historical record, product type and status, and returns the procedure's rows.
 */
using Entidad.General;
using System.Data;

namespace Dao.General
{
    public class DaoTBL_LEGALES : BaseDatos
    {
        public DataTable SP_GET_TBL_LEGALES(TBL_LEGALESEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_TBL_LEGALES");
            cmd.Parameters.Add(GetParameter("@PIN_ID_LEGAL", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, pBusqueda.ID_LEGAL));
            cmd.Parameters.Add(GetParameter("@PIN_ID_FICHA_HISTORICA", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.ID_FICHA_HISTORICA));
            // Product type goes as Int while the other filters go as text, so this property must
            // convert to an integer.
            cmd.Parameters.Add(GetParameter("@PIN_ID_TIPO_PRODUCTO", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.Input, pBusqueda.ID_TIPO_PRODUCTO));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }
    }
}
