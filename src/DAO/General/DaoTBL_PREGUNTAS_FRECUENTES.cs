/*
 * Queries frequently asked questions through SP_GET_TBL_PREGUNTAS_FRECUENTES in DB_AdminEvtato,
 * passing id, historical record, question text and status filters, and returns the rows.
 */
using Entidad.General;
using System.Data;

namespace Dao.General
{
    public class DaoTBL_PREGUNTAS_FRECUENTES : BaseDatos
    {
        public DataTable SP_GET_TBL_PREGUNTAS_FRECUENTES(TBL_PREGUNTAS_FRECUENTESEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_TBL_PREGUNTAS_FRECUENTES");
            cmd.Parameters.Add(GetParameter("@PIN_ID_PREG_FREC", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, pBusqueda.ID_PREG_FREC));
            cmd.Parameters.Add(GetParameter("@PIN_ID_FICHA_HISTORICA", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, pBusqueda.ID_FICHA_HISTORICA));
            // Sent as NVarChar of size 6, so only the first 6 characters of PREGUNTA reach the
            // procedure.
            cmd.Parameters.Add(GetParameter("@PIN_PREGUNTA", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, pBusqueda.PREGUNTA));
            cmd.Parameters.Add(GetParameter("@PIN_STATUS", System.Data.SqlDbType.Int, 1, System.Data.ParameterDirection.Input, pBusqueda.STATUS));
            BaseDatosConectar("DB_AdminEvtato");
            return GetDataTable(cmd);
        }
    }
}
