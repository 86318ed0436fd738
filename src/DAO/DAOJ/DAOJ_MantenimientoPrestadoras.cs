/*
 * Reads and writes rows of the [dbo].[MantenimientoPrestadoras] table through ADO.NET and maps
 * each row to and from an MJ_MantenimientoPrestadoras model. Each public method takes a new
 * connection from DataAccessManager and gets its SQL text from a private query builder, which
 * delegates to a Crea* helper. It runs that text and then closes the connection in a finally
 * block. Reads fill a DataTable and copy the same nine columns into a new model through
 * ValidaNullables, while writes run the text with ExecuteNonQuery. The class has no fields, so
 * nothing carries over from one call to the next.
 */
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Every public method follows the same pattern of connection, query text, execution and close
    /// in finally. A new method should keep the close in finally so that no connection stays held
    /// after an exception.
    /// </summary>
    public class DAOJ_MantenimientoPrestadoras : IDAOJ_MantenimientoPrestadoras
    {
        /// <summary>
        /// Inserts one row built from every model field, including Idum, so the caller supplies the
        /// key value. Nothing is returned, and a database error reaches the caller after the
        /// connection has been closed.
        /// </summary>
        public void agregar(MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras)
        {
            SqlConnection connection1 = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_mantenimientoprestadoras);
            try
            {
                SqlCommand cmd = new SqlCommand(query, connection1);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs after success and after failure, so the connection obtained above is
                // released either way.
                connection1.Close();
            }
        }

        /// <summary>
        /// Writes every model field back to the row selected by the model's Idum. The statement
        /// comes from queryActualizar, so both the SET list and the WHERE key come from the same
        /// object.
        /// </summary>
        public void actualizar(MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras)
        {
            SqlConnection connection1 = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_mantenimientoprestadoras);
            SqlCommand cmd = new SqlCommand(query, connection1);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                connection1.Close();
            }
        }

        /// <summary>
        /// Returns all rows of the table as models, one per DataRow, in the order the DataTable
        /// holds them. An empty table gives an empty list, not null.
        /// </summary>
        public List<MJ_MantenimientoPrestadoras> lista()
        {
            SqlConnection connection1 = new DataAccessManager().GetConnection1();
            List<MJ_MantenimientoPrestadoras> listaMJ_MantenimientoPrestadoras = new List<MJ_MantenimientoPrestadoras>();
            MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras;
            ValidaNullables validar = new ValidaNullables();
            string query = querySelectAll();
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection1);
                // Fill opens the connection itself when it is closed and restores its earlier
                // state afterwards. The three read methods therefore work whether or not
                // GetConnection1 returns an open connection.
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    // Each row gets a new instance. Reusing one object would leave every list
                    // entry pointing at the values of the last row.
                    mj_mantenimientoprestadoras = new MJ_MantenimientoPrestadoras();
                    // Idum and Tpo_Evento are read with intd, the other integer columns with intv,
                    // and both dates with datetimed. Keep the same helper per column when adding
                    // fields so that all four read methods stay in step.
                    mj_mantenimientoprestadoras.Idum = validar.intd(row, "Idum");
                    mj_mantenimientoprestadoras.Fechamantenimiento = validar.datetimed(row, "Fechamantenimiento");
                    mj_mantenimientoprestadoras.Tpo_evento = validar.intd(row, "Tpo_Evento");
                    mj_mantenimientoprestadoras.Lectura_inicial = validar.intv(row, "Lectura_Inicial");
                    mj_mantenimientoprestadoras.Lectura_final = validar.intv(row, "Lectura_Final");
                    mj_mantenimientoprestadoras.Fecharegistro = validar.datetimed(row, "Fecharegistro");
                    mj_mantenimientoprestadoras.Idestatus = validar.intv(row, "Idestatus");
                    mj_mantenimientoprestadoras.Idprestadora = validar.intv(row, "Idprestadora");
                    mj_mantenimientoprestadoras.Idvalidador = validar.intv(row, "Idvalidador");
                    listaMJ_MantenimientoPrestadoras.Add(mj_mantenimientoprestadoras);
                }
                // The list is fixed as the return value before the finally block closes the
                // connection.
                return listaMJ_MantenimientoPrestadoras;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection1.Close();
            }
        }

        /// <summary>
        /// Looks up the row with the given IdUM. Exactly one matching row gives a filled model,
        /// while zero rows or several rows both return null, so a caller cannot tell a missing key
        /// from a duplicated one.
        /// </summary>
        public MJ_MantenimientoPrestadoras obtenerPorIdUM(int IdUM)
        {
            SqlConnection connection1 = new DataAccessManager().GetConnection1();
            DataTable table = new DataTable();
            string query = queryObtenerPorIdUM(IdUM);
            MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras = new MJ_MantenimientoPrestadoras();
            ValidaNullables val = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection1);
                adapter.Fill(table);
                int numRows = table.Rows.Count;
                // Example: if IdUM 7 matches one row, the model is filled from Rows[0]. If it
                // matches two rows, the else branch returns null rather than choosing one of them.
                if (table != null && numRows == 1)
                {
                    DataRow row = table.Rows[0];
                    mj_mantenimientoprestadoras.Idum = val.intd(row, "Idum");
                    mj_mantenimientoprestadoras.Fechamantenimiento = val.datetimed(row, "Fechamantenimiento");
                    mj_mantenimientoprestadoras.Tpo_evento = val.intd(row, "Tpo_Evento");
                    mj_mantenimientoprestadoras.Lectura_inicial = val.intv(row, "Lectura_Inicial");
                    mj_mantenimientoprestadoras.Lectura_final = val.intv(row, "Lectura_Final");
                    mj_mantenimientoprestadoras.Fecharegistro = val.datetimed(row, "Fecharegistro");
                    mj_mantenimientoprestadoras.Idestatus = val.intv(row, "Idestatus");
                    mj_mantenimientoprestadoras.Idprestadora = val.intv(row, "Idprestadora");
                    mj_mantenimientoprestadoras.Idvalidador = val.intv(row, "Idvalidador");
                }
                else
                {
                    if (numRows > 1)
                    {
                        return null;
                    }
                    else
                    {
                        if (numRows < 1)
                        {
                            return null;
                        }
                    }
                }
                // Reached only in the one-row case, because the zero-row and multi-row counts both
                // return earlier.
                return mj_mantenimientoprestadoras;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection1.Close();
            }
        }

        /// <summary>
        /// Runs the statement that CreaQueryEliminar builds for this table and the IdUM key. A
        /// SqlException and any other exception are each rethrown after the connection closes.
        /// </summary>
        public void eliminarPorIdUM(int IdUM)
        {
            SqlConnection connection1 = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorIdUM(IdUM);
            SqlCommand cmd = new SqlCommand(query, connection1);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw e;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection1.Close();
            }
        }

        /// <summary>
        /// Unlike obtenerPorIdUM, this returns every row that matches the key. Zero or several
        /// matches give an empty or longer list instead of null.
        /// </summary>
        public List<MJ_MantenimientoPrestadoras> listaPorIdUM(int IdUM)
        {
            SqlConnection connection1 = new DataAccessManager().GetConnection1();
            List<MJ_MantenimientoPrestadoras> listaMJ_MantenimientoPrestadoras = new List<MJ_MantenimientoPrestadoras>();
            MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras;
            ValidaNullables validar = new ValidaNullables();
            string query = querySelectAllPorIdUM(IdUM);
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection1);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_mantenimientoprestadoras = new MJ_MantenimientoPrestadoras();
                    mj_mantenimientoprestadoras.Idum = validar.intd(row, "Idum");
                    mj_mantenimientoprestadoras.Fechamantenimiento = validar.datetimed(row, "Fechamantenimiento");
                    mj_mantenimientoprestadoras.Tpo_evento = validar.intd(row, "Tpo_Evento");
                    mj_mantenimientoprestadoras.Lectura_inicial = validar.intv(row, "Lectura_Inicial");
                    mj_mantenimientoprestadoras.Lectura_final = validar.intv(row, "Lectura_Final");
                    mj_mantenimientoprestadoras.Fecharegistro = validar.datetimed(row, "Fecharegistro");
                    mj_mantenimientoprestadoras.Idestatus = validar.intv(row, "Idestatus");
                    mj_mantenimientoprestadoras.Idprestadora = validar.intv(row, "Idprestadora");
                    mj_mantenimientoprestadoras.Idvalidador = validar.intv(row, "Idvalidador");
                    listaMJ_MantenimientoPrestadoras.Add(mj_mantenimientoprestadoras);
                }
                return listaMJ_MantenimientoPrestadoras;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection1.Close();
            }
        }

        /// <summary>
        /// This overload shares the name of the key lookup but takes two row bounds instead of a
        /// key, and passes them to CreaQuerySelectPaginado with the IdUM column name. Because both
        /// overloads take ints, a call with one argument picks the key version and a call with two
        /// picks this one.
        /// </summary>
        public List<MJ_MantenimientoPrestadoras> listaPorIdUM(int filaInicio, int filaFin)
        {
            SqlConnection connection1 = new DataAccessManager().GetConnection1();
            List<MJ_MantenimientoPrestadoras> listaMJ_MantenimientoPrestadoras = new List<MJ_MantenimientoPrestadoras>();
            MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras;
            ValidaNullables validar = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdUM(filaInicio, filaFin);
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection1);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_mantenimientoprestadoras = new MJ_MantenimientoPrestadoras();
                    mj_mantenimientoprestadoras.Idum = validar.intd(row, "Idum");
                    mj_mantenimientoprestadoras.Fechamantenimiento = validar.datetimed(row, "Fechamantenimiento");
                    mj_mantenimientoprestadoras.Tpo_evento = validar.intd(row, "Tpo_Evento");
                    mj_mantenimientoprestadoras.Lectura_inicial = validar.intv(row, "Lectura_Inicial");
                    mj_mantenimientoprestadoras.Lectura_final = validar.intv(row, "Lectura_Final");
                    mj_mantenimientoprestadoras.Fecharegistro = validar.datetimed(row, "Fecharegistro");
                    mj_mantenimientoprestadoras.Idestatus = validar.intv(row, "Idestatus");
                    mj_mantenimientoprestadoras.Idprestadora = validar.intv(row, "Idprestadora");
                    mj_mantenimientoprestadoras.Idvalidador = validar.intv(row, "Idvalidador");
                    listaMJ_MantenimientoPrestadoras.Add(mj_mantenimientoprestadoras);
                }
                return listaMJ_MantenimientoPrestadoras;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection1.Close();
            }
        }

        /// <summary>
        /// Appends one value per model field after the table start, passing no column names. The
        /// order of these calls alone decides which value goes where, so it must follow the column
        /// order the helper expects.
        /// </summary>
        private string queryAgregar(MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras)
        {
            CreaQueryInsert query = new CreaQueryInsert();
            StringBuilder sb = new StringBuilder();
            sb.Append(query.SetStart("[dbo].[MantenimientoPrestadoras]"));
            sb.Append(query.setInt(mj_mantenimientoprestadoras.Idum, false, false));
            sb.Append(query.setDateYMD(mj_mantenimientoprestadoras.Fechamantenimiento, false, false));
            sb.Append(query.setInt(mj_mantenimientoprestadoras.Tpo_evento, false, false));
            sb.Append(query.setInt(mj_mantenimientoprestadoras.Lectura_inicial, false, false));
            sb.Append(query.setInt(mj_mantenimientoprestadoras.Lectura_final, false, false));
            sb.Append(query.setDateYMD(mj_mantenimientoprestadoras.Fecharegistro, false, false));
            sb.Append(query.setInt(mj_mantenimientoprestadoras.Idestatus, false, false));
            sb.Append(query.setInt(mj_mantenimientoprestadoras.Idprestadora, false, false));
            // Only this final call passes true as its first flag. When fields are added or
            // reordered, keep true on whichever call ends up last and false on the others, as
            // shown here.
            sb.Append(query.setInt(mj_mantenimientoprestadoras.Idvalidador, true, false));
            sb.Append(query.setEnd());

            return sb.ToString();
        }

        /// <summary>
        /// IdUM appears both as a SET column and in the WHERE, with the same model value. The key
        /// therefore never changes through this statement, and moving a row to a new key needs a
        /// different approach.
        /// </summary>
        private string queryActualizar(MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate query = new CreaQueryUpdate();
            // The table name here carries a trailing space and passes false as a second argument.
            // The insert start takes only the name.
            sb.Append(query.setStart("[dbo].[MantenimientoPrestadoras] ", false));
            sb.Append(query.setInt("IdUM", mj_mantenimientoprestadoras.Idum, false, false));
            sb.Append(query.setDateYMD("FechaMantenimiento", mj_mantenimientoprestadoras.Fechamantenimiento, false, false));
            sb.Append(query.setInt("Tpo_evento", mj_mantenimientoprestadoras.Tpo_evento, false, false));
            sb.Append(query.setInt("Lectura_Inicial", mj_mantenimientoprestadoras.Lectura_inicial, false, false));
            sb.Append(query.setInt("Lectura_Final", mj_mantenimientoprestadoras.Lectura_final, false, false));
            sb.Append(query.setDateYMD("FechaRegistro", mj_mantenimientoprestadoras.Fecharegistro, false, false));
            sb.Append(query.setInt("IdEstatus", mj_mantenimientoprestadoras.Idestatus, false, false));
            sb.Append(query.setInt("IdPrestadora", mj_mantenimientoprestadoras.Idprestadora, false, false));
            // As in the insert, true appears only on the last SET column, right before setWhere.
            sb.Append(query.setInt("IdValidador", mj_mantenimientoprestadoras.Idvalidador, true, false));
            sb.Append(query.setWhere("IdUM", mj_mantenimientoprestadoras.Idum));
            return sb.ToString();
        }

        /// <summary>
        /// Every query builder repeats the same bracketed table name, so renaming the table means
        /// editing each of these methods.
        /// </summary>
        private string queryObtenerPorIdUM(int IdUM)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[MantenimientoPrestadoras]", "IdUM", IdUM);
        }

        /// <summary>
        /// Takes no filter, so lista reads the whole table in one Fill.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[MantenimientoPrestadoras]");
        }

        /// <summary>
        /// Passes the same table, column and key as the lookup builders, so deletion and lookup
        /// target rows by the same IdUM match.
        /// </summary>
        private string queryElimnarPorIdUM(int IdUM)
        {
            CreaQueryEliminar query = new CreaQueryEliminar();
            return query.setQuery("[dbo].[MantenimientoPrestadoras]", "IdUM", IdUM);
        }

        /// <summary>
        /// Gives listaPorIdUM its text. It differs from queryObtenerPorIdUM only in the helper
        /// used, and the caller decides how to treat the row count.
        /// </summary>
        private string querySelectAllPorIdUM(int IdUM)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[MantenimientoPrestadoras]", "IdUM", IdUM);
        }

        /// <summary>
        /// filaInicio and filaFin are passed on unchanged. Nothing here checks that filaInicio is
        /// below filaFin or that either value is positive.
        /// </summary>
        private string querySelectAllPaginadoPorIdUM(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            return query.setQuery("[dbo].[MantenimientoPrestadoras]", "IdUM", filaInicio, filaFin);
        }

    }
}
