using System.Data;
using System.Data.SqlClient;
using Dao;

namespace DAO.Tests.Web
{
    // Runs plain SQL on one catalog through BaseDatos, to make and clear the rows a test reads.
    static class Catalogo
    {
        public static DataTable Sql(string catalogo, string sql)
        {
            BaseDatos bd = new BaseDatos();
            bd.BaseDatosConectar(catalogo);
            return bd.GetDataTableSelect(new SqlCommand(sql));
        }

        public static int[] Columna(DataTable tabla, string columna)
        {
            return tabla.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[columna])).ToArray();
        }
    }
}
