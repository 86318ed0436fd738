/*
 * Runs caller-supplied SQL text against the MiCasa database and returns the resulting table.
 */
using System.Data;
using System.Data.SqlClient;

namespace Dao.Casa
{
    public class DaoBic : BaseDatos
    {
        public DataTable F_DsBic_Grupo(string Query)
        {
            BaseDatosConectar("MiCasa");
            SqlCommand cmd = new SqlCommand(Query);
            return _GetDataTableSelect(cmd);
        }

    }

}
