/*
 * Reads and writes rows of the [dbo].[CatalogoDiametros] table and maps its Id and Diametro
 * columns to MJ_CatalogoDiametros objects. Each public method gets its own connection from
 * DataAccessManager and builds its SQL in one of the private query methods at the bottom of the
 * class. It runs that SQL and closes the connection in a finally block, whether or not the call
 * failed. The insert, update and lookup by diameter use fixed SQL text and pass the diameter as
 * the @Diametro parameter. The Id-based reads, the paged read and the delete get their SQL text
 * from the Crea* helper classes. Every column read goes through ValidaNullables, and no state is
 * kept between calls.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO.DAOJ
{
    /// <summary>
    /// Implements IDAOJ_CatalogoDiametros and declares no fields, so each call stands alone and
    /// calls can be made in any order.
    /// </summary>
    public class DAOJ_CatalogoDiametros : IDAOJ_CatalogoDiametros
    {
        /// <summary>
        /// Inserts one row. Id is not in the column list, so its value is left to the database. A
        /// null Diametro is sent as DBNull.Value, because AddWithValue with a plain null leaves the
        /// parameter unsupplied and SQL Server rejects the command.
        /// </summary>
        public void agregar(MJ_CatalogoDiametros mj_catalogodiametros)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            String query = queryAgregar(mj_catalogodiametros);
            try
            {
                SqlCommand comandoSql = new SqlCommand(query, conexionSql);
                comandoSql.Parameters.AddWithValue("@Diametro", (object)mj_catalogodiametros.Diametro ?? DBNull.Value);
                // ExecuteNonQuery does not open the connection itself, so this works only if
                // GetConnection1 returns it already open. The SqlDataAdapter.Fill calls in the
                // read methods open a closed connection on their own.
                comandoSql.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the connection is released even when the
                // insert throws.
                conexionSql.Close();
            }
        }

        /// <summary>
        /// Overwrites Diametro on the row whose Id matches. The affected-row count from
        /// ExecuteNonQuery is discarded, so an Id with no row changes nothing and raises no error.
        /// </summary>
        public void actualizar(MJ_CatalogoDiametros mj_catalogodiametros)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            String query = queryActualizar(mj_catalogodiametros);
            SqlCommand comandoSql = new SqlCommand(query, conexionSql);
            comandoSql.Parameters.AddWithValue("@Diametro", (object)mj_catalogodiametros.Diametro ?? DBNull.Value);
            comandoSql.Parameters.AddWithValue("@Id", mj_catalogodiametros.Id);
            try
            {
                comandoSql.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        /// <summary>
        /// Maps each row returned by the querySelectAll text into a new MJ_CatalogoDiametros. A
        /// result with no rows gives an empty list, not null.
        /// </summary>
        public List<MJ_CatalogoDiametros> lista()
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            List<MJ_CatalogoDiametros> MJ_CatalogoDiametross = new List<MJ_CatalogoDiametros>();
            MJ_CatalogoDiametros mj_catalogodiametros;
            ValidaNullables validarNullables = new ValidaNullables();
            String query = querySelectAll();

            try
            {
                DataTable tablaSql = new DataTable();
                SqlDataAdapter comandoSql = new SqlDataAdapter(query, conexionSql);
                // Fill loads the whole result into memory before mapping, so the list ends up with
                // exactly one entry per returned row.
                comandoSql.Fill(tablaSql);

                foreach (DataRow seleccionDeFila in tablaSql.Rows)
                {
                    mj_catalogodiametros = new MJ_CatalogoDiametros();
                    // Columns are read by name, so the result must contain columns called Id and
                    // Diametro.
                    mj_catalogodiametros.Id = validarNullables.intd(seleccionDeFila, "Id");
                    mj_catalogodiametros.Diametro = validarNullables.stringd(seleccionDeFila, "Diametro");
                    MJ_CatalogoDiametross.Add(mj_catalogodiametros);
                }
                return MJ_CatalogoDiametross;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        /// <summary>
        /// Returns a filled object only when exactly one row comes back. Zero rows or more than one
        /// give null. For example, an Id with one matching row returns that row, and an Id with no
        /// row returns null rather than an empty object.
        /// </summary>
        public MJ_CatalogoDiametros obtenerPorId(int Id)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            DataTable tablaSql = new DataTable();
            String query = queryObtenerPorId(Id);
            MJ_CatalogoDiametros mj_catalogodiametros = new MJ_CatalogoDiametros();
            ValidaNullables validarNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adaptadorSql = new SqlDataAdapter(query, conexionSql);
                adaptadorSql.Fill(tablaSql);
                // registros is the row count Fill loaded, and the three branches cover exactly 1,
                // more than 1 and 0.
                int registros = tablaSql.Rows.Count;
                if (tablaSql != null && registros == 1)
                {
                    DataRow filaRegistro = tablaSql.Rows[0];
                    mj_catalogodiametros.Id = validarNullables.intd(filaRegistro, "Id");
                    mj_catalogodiametros.Diametro = validarNullables.stringd(filaRegistro, "Diametro");
                }
                else if (registros > 1)
                {
                    return null;
                }
                else if (registros < 1)
                {
                    return null;
                }
                return mj_catalogodiametros;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }


        public MJ_CatalogoDiametros obtenerPorDiametro(string diametro)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            DataTable tablaSql = new DataTable();
            String query = queryObtenerPorDiametro(diametro);
            MJ_CatalogoDiametros mj_catalogodiametros = new MJ_CatalogoDiametros();
            ValidaNullables validarNullables = new ValidaNullables();
            try
            {
                SqlCommand comandoSql = new SqlCommand(query, conexionSql);
                // A null diametro is sent as DBNull. Under SQL Server's default ANSI_NULLS
                // setting, Diametro = NULL matches no row, so a null argument leads to a null
                // result.
                comandoSql.Parameters.AddWithValue("@Diametro", (object)diametro ?? DBNull.Value);
                // The adapter wraps the parameterised command, so Fill runs it with the @Diametro
                // value attached.
                SqlDataAdapter adaptadorSql = new SqlDataAdapter(comandoSql);
                adaptadorSql.Fill(tablaSql);
                int registros = tablaSql.Rows.Count;
                if (tablaSql != null && registros == 1)
                {
                    DataRow filaRegistro = tablaSql.Rows[0];
                    mj_catalogodiametros.Id = validarNullables.intd(filaRegistro, "Id");
                    mj_catalogodiametros.Diametro = validarNullables.stringd(filaRegistro, "Diametro");
                }
                else if (registros > 1)
                {
                    return null;
                }
                else if (registros < 1)
                {
                    return null;
                }
                return mj_catalogodiametros;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        /// <summary>
        /// Runs the statement CreaQueryEliminar builds from the table name, the Id column and the
        /// given Id. The affected-row count is discarded, so the caller gets no signal of how many
        /// rows changed.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            String query = queryElimnarPorId(Id);
            SqlCommand comandoSql = new SqlCommand(query, conexionSql);
            try
            {
                comandoSql.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        /// <summary>
        /// Unlike obtenerPorId, this returns a list. Zero or several rows from the
        /// CreaQuerySelectAllWhere text come back as an empty or longer list instead of null.
        /// </summary>
        public List<MJ_CatalogoDiametros> listaPorId(int Id)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            List<MJ_CatalogoDiametros> MJ_CatalogoDiametross = new List<MJ_CatalogoDiametros>();
            MJ_CatalogoDiametros mj_catalogodiametros;
            ValidaNullables validarNullables = new ValidaNullables();
            String query = querySelectAllPorId(Id);

            try
            {
                DataTable tablaSql = new DataTable();
                SqlDataAdapter comandoSql = new SqlDataAdapter(query, conexionSql);
                comandoSql.Fill(tablaSql);

                foreach (DataRow seleccionDeFila in tablaSql.Rows)
                {
                    mj_catalogodiametros = new MJ_CatalogoDiametros();
                    mj_catalogodiametros.Id = validarNullables.intd(seleccionDeFila, "Id");
                    mj_catalogodiametros.Diametro = validarNullables.stringd(seleccionDeFila, "Diametro");
                    MJ_CatalogoDiametross.Add(mj_catalogodiametros);
                }
                return MJ_CatalogoDiametross;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        /// <summary>
        /// This overload passes filaInicio and filaFin, with the table name and the Id column, to
        /// CreaQuerySelectPaginado. It maps the resulting rows the same way lista does.
        /// </summary>
        public List<MJ_CatalogoDiametros> listaPorId(int filaInicio, int filaFin)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            List<MJ_CatalogoDiametros> MJ_CatalogoDiametross = new List<MJ_CatalogoDiametros>();
            MJ_CatalogoDiametros mj_catalogodiametros;
            ValidaNullables validarNullables = new ValidaNullables();
            String query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable tablaSql = new DataTable();
                SqlDataAdapter comandoSql = new SqlDataAdapter(query, conexionSql);
                comandoSql.Fill(tablaSql);

                foreach (DataRow seleccionDeFila in tablaSql.Rows)
                {
                    mj_catalogodiametros = new MJ_CatalogoDiametros();
                    mj_catalogodiametros.Id = validarNullables.intd(seleccionDeFila, "Id");
                    mj_catalogodiametros.Diametro = validarNullables.stringd(seleccionDeFila, "Diametro");
                    MJ_CatalogoDiametross.Add(mj_catalogodiametros);
                }
                return MJ_CatalogoDiametross;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        private String queryAgregar(MJ_CatalogoDiametros mj_catalogodiametros)
        {
            StringBuilder query = new StringBuilder();
            query.Append("INSERT INTO [dbo].[CatalogoDiametros] (Diametro) VALUES (@Diametro)");
            return query.ToString();
        }

        private String queryActualizar(MJ_CatalogoDiametros mj_catalogodiametros)
        {
            StringBuilder sentenciaSql = new StringBuilder();
            sentenciaSql.Append("UPDATE [dbo].[CatalogoDiametros] SET Diametro = @Diametro WHERE Id = @Id");
            return sentenciaSql.ToString();
        }

        private String queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[CatalogoDiametros]", "Id", Id);
        }

        private String queryObtenerPorDiametro(String diametro)
        {
            return "SELECT * FROM [dbo].[CatalogoDiametros] WHERE Diametro = @Diametro";
        }

        private String querySelectAll()
        {
            CreaQuerySelect creaQuerySelect = new CreaQuerySelect();
            return creaQuerySelect.setQuery("[dbo].[CatalogoDiametros]");
        }

        private String queryElimnarPorId(int Id)
        {
            CreaQueryEliminar creaQueryEliminar = new CreaQueryEliminar();
            return creaQueryEliminar.setQuery("[dbo].[CatalogoDiametros]", "Id", Id);
        }

        private String querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere qs = new CreaQuerySelectAllWhere();
            return qs.setQuery("[dbo].[CatalogoDiametros]", "Id", Id);
        }

        /// <summary>
        /// The bounds are handed to the helper in the order filaInicio, filaFin, after the table
        /// name and the Id column.
        /// </summary>
        private String querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado qsp = new CreaQuerySelectPaginado();
            return qsp.setQuery("[dbo].[CatalogoDiametros]", "Id", filaInicio, filaFin);
        }
    }
}
