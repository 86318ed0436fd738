using System.Data.SqlClient;

namespace DAO.Tests.Medusa.Medidores
{
    // Plain parameterized SQL for rows the DAOs only read (view tables) and for cleanup.
    internal static class Bd
    {
        public static void Sql(string query, params object[] valores)
        {
            using (SqlConnection conexion = new DataAccessManager().GetConnection1())
            {
                SqlCommand comando = new SqlCommand(query, conexion);
                for (int i = 0; i < valores.Length; i++)
                {
                    comando.Parameters.AddWithValue("@p" + i, valores[i] ?? System.DBNull.Value);
                }
                comando.ExecuteNonQuery();
            }
        }
    }
}
