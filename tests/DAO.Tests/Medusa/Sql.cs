using System.Data.SqlClient;
using DAO;

namespace DAO.Tests.Medusa
{
    // One parameterized statement on MEDUSA (@p0, @p1, ...): rows the DAOs only read, and cleanup.
    internal static class Sql
    {
        public static object Ejecuta(string sql, params object[] valores)
        {
            using (SqlConnection conn = new DataAccessManager().GetConnection1())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < valores.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                }
                return cmd.ExecuteScalar();
            }
        }
    }
}
