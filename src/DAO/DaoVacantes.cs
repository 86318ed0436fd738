/*
 * Runs caller-supplied SQL text against the Vacantes database and returns the filled table.
 */
using System.Data;
using System.Data.SqlClient;

namespace Dao
{
    public class DaoVacantes : BaseDatos
    {
        public DataTable ObtenerVacantes(string Query)
        {
            SqlCommand scmd = new SqlCommand();
            scmd.CommandText = Query;
            BaseDatosConectar("Vacantes");
            return GetDataTableSelect(scmd);
        }
    }
}
