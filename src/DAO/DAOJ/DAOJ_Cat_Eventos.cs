/*
 * Reads and writes rows of the [dbo].[Cat_Eventos] table, mapping each row to an MJ_Cat_Eventos
 * with Id, Tipo_evento and Descripcion. Each public method follows the same path: a private query
 * method asks one of the Crea* builders for the SQL text, then the public method gets its own
 * connection from DataAccessManager. It runs the text with SqlCommand or fills a DataTable through
 * SqlDataAdapter, then closes the connection in a finally block. The class keeps no fields, so
 * calls share no state and can come in any order, and every exception goes back to the caller
 * after the connection is closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Holds no instance state, so one instance can serve any number of calls; each call builds its
    /// own SQL text and obtains its own connection.
    /// </summary>
    public class DAOJ_Cat_Eventos : IDAOJ_Cat_Eventos
    {
        /// <summary>
        /// Inserts one row from all three model fields, Id included, so the caller supplies the
        /// key; anything the server rejects comes back as the exception rethrown from
        /// ExecuteNonQuery.
        /// </summary>
        public void agregar(MJ_Cat_Eventos mj_cat_eventos)
        {

            SqlConnection Conn = new DataAccessManager().GetConnection1();
            string Query = queryAgregar(mj_cat_eventos);

            try
            {
                SqlCommand command = new SqlCommand(Query, Conn);
                // ExecuteNonQuery needs an open connection, so this depends on GetConnection1
                // returning one already open; the Fill calls in the read methods open a closed
                // connection by themselves.
                command.ExecuteNonQuery();

            }
            catch
            {
                throw;
            }

            finally
            {
                // Runs on success and on failure alike, so the connection obtained at the start is
                // released in both cases.
                Conn.Close();
            }

        }


        /// <summary>
        /// Rewrites Tipo_evento and Descripcion of the row whose ID equals mj_cat_eventos.Id; an ID
        /// with no row changes nothing and raises nothing, because the affected-row count from
        /// ExecuteNonQuery is ignored.
        /// </summary>
        public void actualizar(MJ_Cat_Eventos mj_cat_eventos)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            string Query = queryActualizar(mj_cat_eventos);
            SqlCommand command = new SqlCommand(Query, Conn);

            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception error)
            {
                throw error;
            }

            finally
            {
                Conn.Close();
            }

        }


        /// <summary>
        /// Returns every row of the table as a new list, empty when the table has no rows; each row
        /// gets a fresh model object, so list entries never share an instance.
        /// </summary>
        public List<MJ_Cat_Eventos> lista()
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Eventos> list = new List<MJ_Cat_Eventos>();
            MJ_Cat_Eventos mj_cat_eventos;
            ValidaNullables validaDBNull = new ValidaNullables();

            string Query = querySelectAll();

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                // Fill opens the connection if it is closed, reads all rows and restores the
                // connection's previous state; the finally block still closes it.
                adapDatos.Fill(dataTable);

                // The three column names read here also appear in obtenerPorID and both listaPorID
                // overloads, so a column change has to be made in all four mappings.
                foreach (DataRow item in dataTable.Rows)
                {
                    mj_cat_eventos = new MJ_Cat_Eventos();
                    mj_cat_eventos.Id = validaDBNull.intd(item, "Id");
                    mj_cat_eventos.Tipo_evento = validaDBNull.intd(item, "Tipo_Evento");
                    mj_cat_eventos.Descripcion = validaDBNull.stringd(item, "Descripcion");

                    list.Add(mj_cat_eventos);
                }
                return list;
            }
            catch
            {
                throw;
            }

            finally
            {
                Conn.Close();
            }

        }


        /// <summary>
        /// Returns the model only when the query yields exactly one row: zero rows and two or more
        /// rows both give null, so a caller cannot tell a missing ID from a duplicated one.
        /// Example: ID 7 matched by one row returns that row's values; matched by none returns
        /// null.
        /// </summary>
        public MJ_Cat_Eventos obtenerPorID(int ID)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();

            string Query = queryObtenerPorID(ID);
            // Created before the query runs but returned only after being filled from a single
            // row; the other branches drop it.
            MJ_Cat_Eventos mj_cat_eventos = new MJ_Cat_Eventos();
            ValidaNullables validaDBNull = new ValidaNullables();
            try
            {
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                int Cantidad = dataTable.Rows.Count;
                if (dataTable != null && Cantidad == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];

                    mj_cat_eventos.Id = validaDBNull.intd(dataRow, "Id");
                    mj_cat_eventos.Tipo_evento = validaDBNull.intd(dataRow, "Tipo_Evento");
                    mj_cat_eventos.Descripcion = validaDBNull.stringd(dataRow, "Descripcion");
                }
                else if (Cantidad > 1)
                {
                    return null;
                }
                else if (Cantidad < 1)
                {
                    return null;
                }

                // Reached only in the single-row case, because the zero-row and many-row cases
                // have already returned null.
                return mj_cat_eventos;
            }
            catch
            {
                throw;
            }

            finally
            {
                Conn.Close();
            }

        }


        /// <summary>
        /// Deletes the rows whose ID equals the argument; a missing ID is not an error since the
        /// affected count is not checked. Both catch clauses rethrow, so every exception reaches
        /// the caller after the finally block closes the connection.
        /// </summary>
        public void eliminarPorID(int ID)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            string Query = queryElimnarPorID(ID);
            SqlCommand command = new SqlCommand(Query, Conn);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqlException error)
            {
                throw error;
            }
            catch
            {
                throw;
            }
            finally
            {
                Conn.Close();
            }

        }


        /// <summary>
        /// Unlike obtenerPorID, returns every row matching ID as a list, empty when none match,
        /// instead of null; each row is mapped as in lista.
        /// </summary>
        public List<MJ_Cat_Eventos> listaPorID(int ID)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Eventos> list = new List<MJ_Cat_Eventos>();
            MJ_Cat_Eventos mj_cat_eventos;
            ValidaNullables validaDBNull = new ValidaNullables();

            string Query = querySelectAllPorID(ID);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                foreach (DataRow item in dataTable.Rows)
                {
                    mj_cat_eventos = new MJ_Cat_Eventos();
                    mj_cat_eventos.Id = validaDBNull.intd(item, "Id");
                    mj_cat_eventos.Tipo_evento = validaDBNull.intd(item, "Tipo_Evento");
                    mj_cat_eventos.Descripcion = validaDBNull.stringd(item, "Descripcion");

                    list.Add(mj_cat_eventos);
                }
                return list;
            }
            catch
            {
                throw;
            }

            finally
            {
                Conn.Close();
            }


        }


        /// <summary>
        /// Returns one page of rows bounded by filaInicio and filaFin as CreaQuerySelectPaginado
        /// interprets them, with ID as its column argument; the bounds are passed on unchecked, and
        /// an empty page gives an empty list.
        /// </summary>
        public List<MJ_Cat_Eventos> listaPorID(int filaInicio, int filaFin)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Eventos> list = new List<MJ_Cat_Eventos>();
            MJ_Cat_Eventos mj_cat_eventos;
            ValidaNullables validaDBNull = new ValidaNullables();

            string Query = querySelectAllPaginadoPorID(filaInicio, filaFin);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                foreach (DataRow item in dataTable.Rows)
                {
                    mj_cat_eventos = new MJ_Cat_Eventos();
                    mj_cat_eventos.Id = validaDBNull.intd(item, "Id");
                    mj_cat_eventos.Tipo_evento = validaDBNull.intd(item, "Tipo_Evento");
                    mj_cat_eventos.Descripcion = validaDBNull.stringd(item, "Descripcion");

                    list.Add(mj_cat_eventos);
                }
                return list;
            }
            catch
            {
                throw;
            }

            finally
            {
                Conn.Close();
            }


        }




        /// <summary>
        /// Appends values in the order Id, Tipo_evento, Descripcion; the flag pairs run (false,
        /// true) on the first value, (false, false) on the middle one and (true, false) on the
        /// last, and a new column has to keep that pattern.
        /// </summary>
        private string queryAgregar(MJ_Cat_Eventos mj_cat_eventos)
        {

            CreaQueryInsert cqInsert = new CreaQueryInsert();
            StringBuilder queryBuilder = new StringBuilder();

            queryBuilder.Append(cqInsert.SetStart("[dbo].[Cat_Eventos]"));
            queryBuilder.Append(cqInsert.setInt(mj_cat_eventos.Id, false, true));
            queryBuilder.Append(cqInsert.setInt(mj_cat_eventos.Tipo_evento, false, false));
            queryBuilder.Append(cqInsert.setString(mj_cat_eventos.Descripcion, true, false));
            queryBuilder.Append(cqInsert.setEnd());

            return queryBuilder.ToString();

        }


        private string queryObtenerPorID(int ID)
        {
            CreaQueryObtenerPor cqObtenerPor = new CreaQueryObtenerPor();
            return cqObtenerPor.setQuery("[dbo].[Cat_Eventos]", "ID", ID);
        }


        private string querySelectAll()
        {

            CreaQuerySelect cqSelect = new CreaQuerySelect();
            return cqSelect.setQuery("[dbo].[Cat_Eventos]");

        }


        /// <summary>
        /// Each setter names its column; the flags follow the same (false, true), (false, false),
        /// (true, false) pattern as queryAgregar, and ID is in the SET list as well as the WHERE,
        /// so the key is rewritten with the value it already has.
        /// </summary>
        private string queryActualizar(MJ_Cat_Eventos mj_cat_eventos)
        {


            StringBuilder queryBuilder = new StringBuilder();

            CreaQueryUpdate cqUpdate = new CreaQueryUpdate();

            queryBuilder.Append(cqUpdate.setStart("[dbo].[Cat_Eventos] ", false));
            queryBuilder.Append(cqUpdate.setInt("ID", mj_cat_eventos.Id, false, true));
            queryBuilder.Append(cqUpdate.setInt("tipo_evento", mj_cat_eventos.Tipo_evento, false, false));
            queryBuilder.Append(cqUpdate.setString("Descripcion", mj_cat_eventos.Descripcion, true, false));
            queryBuilder.Append(
                    cqUpdate.setWhere(
                            "ID", mj_cat_eventos.Id)
                        );

            return queryBuilder.ToString();


        }


        private string queryElimnarPorID(int ID)
        {
            CreaQueryEliminar cqEliminar = new CreaQueryEliminar();
            return cqEliminar.setQuery("[dbo].[Cat_Eventos]", "ID", ID);
        }


        private string querySelectAllPorID(int ID)
        {
            CreaQuerySelectAllWhere cqSelectAllWhere = new CreaQuerySelectAllWhere();
            return cqSelectAllWhere.setQuery("[dbo].[Cat_Eventos]", "ID", ID);
        }


        private string querySelectAllPaginadoPorID(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado cqSelectPaginado = new CreaQuerySelectPaginado();
            return cqSelectPaginado.setQuery("[dbo].[Cat_Eventos]", "ID", filaInicio, filaFin);
        }
    }
}
