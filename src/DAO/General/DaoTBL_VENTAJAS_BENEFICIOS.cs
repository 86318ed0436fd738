/*
 * Reads, updates, changes the status of, and inserts advantage and benefit records in
 * DB_AdminEvtato, and also reads historical-record details. Every method rebuilds the shared cmd
 * and connects before running it. Reads and updates return the procedure's rows through
 * GetDataTable. The insert uses ExecuteNonQuery and returns the id from an InputOutput parameter.
 * Parameter types differ between methods: ids are text in the read and Int in the writes.
 */
using Entidad.General;
using System.Data;

namespace Dao.General
{
    public class DaoTBL_VENTAJAS_BENEFICIOS : BaseDatos
    {
        public DataTable SP_GET_TBL_VENTAJAS_BENEFICIOS(ParametrosTBL_VENTAJAS_BENEFICIOSEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_TBL_VENTAJAS_BENEFICIOS");
            // Size 0 lets SqlClient take the length from the value itself, so these filters are
            // sent without truncation.
            cmd.Parameters.Add(GetParameter("@PIN_ID_VENBEN", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, pBusqueda.ID_VENBEN));
            cmd.Parameters.Add(GetParameter("@PIN_ID_TIPPRO", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, pBusqueda.ID_TIPPRO));
            // Only the first 3 characters of ID_FICHA_HISTORICA are sent.
            cmd.Parameters.Add(GetParameter("@PIN_ID_FICHA_HISTORICA", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, pBusqueda.ID_FICHA_HISTORICA));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// Here the same ids go as Int, so ID_VENBEN, ID_TIPPRO and ID_FICHA_HISTORICA must convert
        /// to integers. Size is ignored for Int.
        /// </summary>
        public DataTable SP_SET_UPDATE_TBL_VENTAJAS_BENEFICIOS(ParametrosTBL_VENTAJAS_BENEFICIOSEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_UPDATE_TBL_VENTAJAS_BENEFICIOS");
            cmd.Parameters.Add(GetParameter("@PIN_ID_VENBEN", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, pBusqueda.ID_VENBEN));
            cmd.Parameters.Add(GetParameter("@PIN_ID_TIPPRO", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, pBusqueda.ID_TIPPRO));
            cmd.Parameters.Add(GetParameter("@PIN_ID_FICHA_HISTORICA", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, pBusqueda.ID_FICHA_HISTORICA));
            cmd.Parameters.Add(GetParameter("@PIN_USUREG", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, pBusqueda.USUREG));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// Status-only update: it sends the record id, user and new status, without the product or
        /// historical ids.
        /// </summary>
        public DataTable SP_SET_UPDATE_TBL_VENTAJAS_BENEFICIOS_STS(ParametrosTBL_VENTAJAS_BENEFICIOSEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_UPDATE_TBL_VENTAJAS_BENEFICIOS_STS");
            cmd.Parameters.Add(GetParameter("@PIN_ID_VENBEN", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, pBusqueda.ID_VENBEN));
            cmd.Parameters.Add(GetParameter("@PIN_USUREG", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, pBusqueda.USUREG));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// Takes the Salida entity rather than the Parametros one. Its ID_VENBEN is sent in and
        /// then replaced by the procedure's value, which is returned as a string.
        /// </summary>
        public string SP_SET_INSERT_TBL_VENTAJAS_BENEFICIOS(SalidaParametrosTBL_VENTAJAS_BENEFICIOSEntidad pBusqueda)
        {
            string insertID = string.Empty;
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_INSERT_TBL_VENTAJAS_BENEFICIOS");
            cmd.Parameters.Add(GetParameter("@PIN_ID_TIPPRO", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.Input, pBusqueda.ID_TIPPRO));
            cmd.Parameters.Add(GetParameter("@PIN_ID_FICHA_HISTORICA", System.Data.SqlDbType.Int, 3, System.Data.ParameterDirection.Input, pBusqueda.ID_FICHA_HISTORICA));
            cmd.Parameters.Add(GetParameter("@PIN_USUREG", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, pBusqueda.USUREG));
            cmd.Parameters.Add(GetParameter("@POU_ID_VENBEN", System.Data.SqlDbType.Int, 2, System.Data.ParameterDirection.InputOutput, pBusqueda.ID_VENBEN));
            BaseDatosConectar("DB_AdminEvtato");
            ExecuteNonQuery(cmd);
            return cmd.Parameters["@POU_ID_VENBEN"].Value.ToString();
        }


        /// <summary>
        /// Only ID_Ficha varies, cut to 3 characters; the other three filters are always the
        /// literal "T".
        /// </summary>
        public DataTable SP_GET_TBL_FICHAHISTORICADET(string ID_Ficha)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_TBL_FICHAHISTORICADET");
            cmd.Parameters.Add(GetParameter("@PIN_ID_FICHAHISTORICADET", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, "T"));
            cmd.Parameters.Add(GetParameter("@PIN_ID_FICHAHISTORICA", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, ID_Ficha));
            cmd.Parameters.Add(GetParameter("@PIN_DETALLE", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, "T"));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, "T"));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }
    }
}
