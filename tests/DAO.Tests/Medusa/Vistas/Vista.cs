using System.Data.SqlClient;
using DAO;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    /// <summary>Rows for the view tables, written with plain parameterized SQL, and the checks the listing DAOs share.</summary>
    internal static class Vista
    {
        /// <summary>Inserts each row, given as an anonymous object or a dictionary: the names are the columns.</summary>
        public static void Insertar(string tabla, params object[] filas)
        {
            using (SqlConnection cnx = new DataAccessManager().GetConnection1())
            {
                foreach (object fila in filas)
                {
                    IDictionary<string, object> d = fila as IDictionary<string, object> ?? Columnas(fila);
                    string texto = "insert into " + tabla + " (" + string.Join(", ", d.Keys.Select(c => "[" + c + "]"))
                        + ") values (" + string.Join(", ", d.Keys.Select(c => "@" + c)) + ")";
                    using (var cmd = new SqlCommand(texto, cnx))
                    {
                        foreach (var c in d) cmd.Parameters.AddWithValue("@" + c.Key, c.Value ?? DBNull.Value);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        public static Dictionary<string, object> Columnas(object fila)
        {
            return fila.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(fila));
        }

        public static void Borrar(string tabla, string columna, int desde, int hasta)
        {
            Sql.Ejecuta("delete from " + tabla + " where " + columna + " between @p0 and @p1", desde, hasta);
        }

        /// <summary>The keys of a result that fall in this class's range, in the order returned.</summary>
        public static int[] Mios<T>(IEnumerable<T> lista, Func<T, int> id, int b)
        {
            return lista.Select(id).Where(x => x > b && x < b + 100).ToArray();
        }

        /// <summary>
        /// The views read by key: lista holds both keys, the list by key gives each key's rows (two for
        /// the repeated one), the single read gives null unless exactly one row matches, and the paged call
        /// returns rows ordered by the key, the window k..k holding exactly the row at position k.
        /// </summary>
        public static void PorClave<T>(Func<List<T>> lista, Func<int, List<T>> listaPor, Func<int, int, List<T>> pagina,
            Func<int, T> obtener, Func<T, int> id, int unico, int repetido) where T : class
        {
            int b = unico / 100 * 100;
            Assert.Equal(new[] { unico, repetido, repetido }.OrderBy(x => x), Mios(lista(), id, b).OrderBy(x => x));
            Assert.Equal(new[] { repetido, repetido }, listaPor(repetido).Select(id));
            Assert.Equal(unico, id(listaPor(unico).Single()));
            Assert.Empty(listaPor(b + 99));
            Assert.Equal(unico, id(obtener(unico)));
            Assert.Null(obtener(repetido));
            Assert.Null(obtener(b + 99));

            var ids = pagina(1, int.MaxValue).Select(id).ToList();
            Assert.Equal(ids.OrderBy(x => x), ids);
            int k = ids.IndexOf(unico) + 1;
            Assert.True(k > 0);
            Assert.Equal(new[] { unico }, pagina(k, k).Select(id));
            Assert.Empty(pagina(ids.Count + 1, ids.Count + 5));
        }
    }
}
