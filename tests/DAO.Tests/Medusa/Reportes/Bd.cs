/*
 * Gives the Reportes tests a small set of database helpers. Every call opens a new connection from
 * DataAccessManager, and every call builds its command through Cmd. Cmd binds the arguments in
 * order to @p0, @p1 and so on. Run and RunRepda execute statements, Tabla and Scalar read results,
 * and Borra clears an id range. Activo and Lecturas seed rows through Run.
 */
using System.Data;
using System.Data.SqlClient;

namespace DAO.Tests.Medusa.Reportes
{
    // The rows the Reportes tests make: parameterized SQL (@p0, @p1, ...) on the MEDUSA stand-in,
    // or on the REPDA catalog.
    static class Bd
    {
        /// <summary>
        /// Each call gets its own connection, which Run disposes after the single statement.
        /// </summary>
        public static void Run(string sql, params object[] v) => Run(new DataAccessManager().GetConnection1(), sql, v);

        public static void RunRepda(string sql, params object[] v) => Run(new DataAccessManager().GetConnectionREPDA(), sql, v);

        /// <summary>
        /// Returns the first column of the first row. If the query returns no rows, Rows[0] throws.
        /// </summary>
        public static object Scalar(string sql, params object[] v) => Tabla(sql, v).Rows[0][0];

        public static DataTable Tabla(string sql, params object[] v)
        {
            DataTable t = new DataTable();
            using (SqlConnection c = new DataAccessManager().GetConnection1())
            {
                new SqlDataAdapter(Cmd(c, sql, v)).Fill(t);
            }
            return t;
        }

        // One row of VW_DATOSGENERALES_ACTIVOS (a table here) for the logger idLogs, which also
        // stands for its measuring unit, meter, use and title ids.
        public static void Activo(int idLogs, string serie, string titulo, string titular, int? idPrestadora,
            string estado = null, int? idOc = null, int? idDl = null, float? volumenTitulo = null)
        {
            // For idLogs 5, this writes 5 to Idum, Id_Logs, Id_Medidor, Idaprovechamiento and
            // Idtitulo. It also writes "AP-5", "Pozo 5", "AN-5", "Mun 5" and "OC 5", while ID_Oc
            // and IdTipoUso are fixed at 1. Optional arguments left null go in as database NULL.
            Run("insert into [dbo].[VW_DATOSGENERALES_ACTIVOS] (Idum, Id_Logs, Fi_Mum, Id_Medidor, Serie_Medidor, Idaprovechamiento, "
                + "Id_Aprovechamiento, Id_Oc, IdTipoUso, Idtitulo, Titulo, Titular, Estado, Idoc, Iddl, Volumen_Titulo, Idprestadora, "
                + "Nombre, Diametro, Det_Anexo, Nombre_Mun, Nom_Oc) values (@p0, @p0, '2030-01-01', @p0, @p1, @p0, @p2, 1, 1, @p0, @p3, "
                + "@p4, @p5, @p6, @p7, @p8, @p9, @p10, '2', @p11, @p12, @p13)", idLogs, serie, "AP-" + idLogs, titulo, titular, estado,
                idOc, idDl, volumenTitulo, idPrestadora, "Pozo " + idLogs, "AN-" + idLogs, "Mun " + idLogs, "OC " + idLogs);
        }

        // Readings of the logger idLogs: date and value (null: a missing reading).
        public static void Lecturas(int idLogs, params (string fecha, int? lectura)[] lecturas)
        {
            foreach (var l in lecturas)
            {
                // The invariant culture makes a date such as "2031-01-15 10:00" parse the same way
                // on any machine. A null reading is stored as NULL, and each reading is a separate
                // insert.
                Run("insert into [dbo].[Master_Lecturas] (Id_Logs, Fecha_Hora, Lectura) values (@p0, @p1, @p2)", idLogs, DateTime.Parse(l.fecha, System.Globalization.CultureInfo.InvariantCulture), l.lectura);
            }
        }

        public static void Borra(string tabla, string columna, int desde, int hasta)
        {
            // The table and column names go into the SQL text because SQL parameters cannot stand
            // for identifiers. BETWEEN includes both ends of the range.
            Run("delete from " + tabla + " where " + columna + " between @p0 and @p1", desde, hasta);
        }

        static void Run(SqlConnection c, string sql, object[] v)
        {
            // Disposing the connection after the single statement means every Run call opens and
            // closes its own connection.
            using (c)
            {
                Cmd(c, sql, v).ExecuteNonQuery();
            }
        }

        static SqlCommand Cmd(SqlConnection c, string sql, object[] v)
        {
            SqlCommand cmd = new SqlCommand(sql, c);
            for (int i = 0; i < v.Length; i++)
            {
                // SqlClient treats a parameter whose value is null as not supplied, so C# null is
                // sent as DBNull.Value to store NULL. AddWithValue infers the SQL type from the
                // argument's runtime type.
                cmd.Parameters.AddWithValue("@p" + i, v[i] ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
