using System.Data.SqlClient;
using DAO;
using Xunit;

namespace DAO.Tests.Medusa.Catalogos
{
    /// <summary>Shared steps of the catalog tests: unique text keys, paging checks and plain SQL for rows no DAO call loads.</summary>
    internal static class Catalogo
    {
        public static string Clave() => Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>A key for tables whose id the caller gives, in the 4.1 million range of this area.</summary>
        public static int Id() => Random.Shared.Next(2050000, 2099500) * 2;

        /// <summary>The paged call returns rows ordered by the key, and the window k..k holds exactly the row at position k.</summary>
        public static void Paginado<T>(Func<int, int, List<T>> pagina, Func<T, int> id, int miId)
        {
            var ids = pagina(1, int.MaxValue).Select(id).ToList();
            Assert.Equal(ids.OrderBy(x => x), ids);
            int k = ids.IndexOf(miId) + 1;
            Assert.True(k > 0);
            Assert.Equal(new[] { miId }, pagina(k, k).Select(id));
            Assert.Empty(pagina(ids.Count + 1, ids.Count + 5));
        }

        public static void Sql(string texto, params (string, object)[] valores)
        {
            using (SqlConnection cnx = new DataAccessManager().GetConnection1())
            using (var cmd = new SqlCommand(texto, cnx))
            {
                foreach (var (n, v) in valores) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
