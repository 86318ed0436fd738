/*
 * Looks up one row of the view [dbo].[v_idLogsIdUM] by either its Id_Logs or its IdUM value and
 * maps it to an MJV_V_IdlogIdum holding both ids. Both lookups build their SQL with
 * CreaQueryObtenerPor and fill a DataTable on a new connection. A result is accepted only when
 * exactly one row matches, and zero or several matches yield null. The connection is closed in
 * finally whether the read succeeds or throws.
 */
using System.Web;
using MODELS.ModelosJ;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using System.Data;

namespace DAO.DAOJ
{
    public class DAOJV_V_IdlogIdum
    {
        #region METODOS
        /// <summary>
        /// Retorna el ID de log, ID de UM con el Id_log
        /// y devuelve NULL cuando hay varios registros o ninguno
        /// </summary>
        public MJV_V_IdlogIdum obtenerPorIdLog(int idlog)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = this.queryObtenrPorIdlog(idlog);
            MJV_V_IdlogIdum idlogIdum = new MJV_V_IdlogIdum();
            ValidaNullables validanull = new ValidaNullables();
            try
            {
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                db.Fill(dt);
                // Only a count of exactly 1 fills the object. A count of 0, or of 2 or more, falls
                // to the else branch, where both checks return null, so the empty object built
                // above is never handed back unfilled.
                int registros = dt.Rows.Count;
                if (dt != null && registros == 1)
                {
                    DataRow dr = dt.Rows[0];
                    idlogIdum.Idlog = validanull.intd(dr, "Id_logs");
                    idlogIdum.Idum = validanull.intd(dr, "IdUM");
                }
                else
                {
                    if (registros > 1)
                    {
                        return null;
                    }
                    if (registros < 1)
                    {
                        return null;
                    }

                }
                return idlogIdum;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }
        /// <summary>
        /// Retorna el registro del idum
        /// y devuelve NULL cuando hay varios registros
        /// o ninguno para el idum
        /// </summary>
        public MJV_V_IdlogIdum obtenerPorIdum(int idum)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = this.queryObtenrPorIdUM(idum);
            MJV_V_IdlogIdum idlogIdum = new MJV_V_IdlogIdum();
            ValidaNullables validanull = new ValidaNullables();
            try
            {
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                db.Fill(dt);
                // Same single-match rule as obtenerPorIdLog, but filtered on IdUM. For example, if
                // two rows carry IdUM 7, obtenerPorIdum(7) gets registros = 2 and returns null
                // rather than either row.
                int registros = dt.Rows.Count;
                if (dt != null && registros == 1)
                {
                    DataRow dr = dt.Rows[0];
                    idlogIdum.Idlog = validanull.intd(dr, "Id_logs");
                    idlogIdum.Idum = validanull.intd(dr, "IdUM");
                }
                else
                {
                    if (registros > 1)
                    {
                        return null;
                    }
                    if (registros < 1)
                    {
                        return null;
                    }

                }
                return idlogIdum;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }

        }
        #endregion
        /// <summary>
        /// Public, unlike the private query helpers in the other DAO classes, so a caller can get
        /// the exact SQL text that obtenerPorIdLog runs. queryObtenrPorIdUM does the same for the
        /// IdUM lookup.
        /// </summary>
        public string queryObtenrPorIdlog(int idLog)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[v_idLogsIdUM]", "Id_Logs", idLog);
        }
        public string queryObtenrPorIdUM(int idum)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[v_idLogsIdUM]", "IdUM", idum);
        }
    }
}
