/*
 * Reads and writes rows of [dbo].[Cat_GiroIndustrial], mapping each to an MJ_Cat_GiroIndustrial
 * with Id, Giro and FechaFin. Every public method asks a private query method for SQL text from a
 * Crea* builder and gets its own connection from DataAccessManager. It then runs the text with
 * SqlCommand or fills a DataTable with SqlDataAdapter, and closes the connection in a finally
 * block. FechaFin splits the reads: lista returns the rows from the FechaFin-null query,
 * listaFechaFinNoNula those from the not-null query, and actualizarFechaFin changes only that
 * column. No fields are kept, so calls share no state and need no particular order.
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
    /// Every method is self-contained: it builds its query, takes a connection, and closes it
    /// before returning or throwing.
    /// </summary>
    public class DAOJ_Cat_GiroIndustrial : IDAOJ_Cat_GiroIndustrial
    {
        /// <summary>
        /// Inserts Id, Giro and FechaFin in that value order, so the key comes from the caller;
        /// FechaFin goes through setDateYMD, and any server error is rethrown to the caller.
        /// </summary>
        public void agregar(MJ_Cat_GiroIndustrial mj_cat_giroindustrial)
        {

            SqlConnection Conn = new DataAccessManager().GetConnection1();
            string Query = queryAgregar(mj_cat_giroindustrial);

            try
            {
                SqlCommand command = new SqlCommand(Query, Conn);
                // ExecuteNonQuery requires an open connection, so this depends on GetConnection1
                // returning one already open, unlike the Fill calls below, which open a closed
                // connection themselves.
                command.ExecuteNonQuery();

            }
            catch
            {
                throw;
            }

            finally
            {
                // Sits in finally so the connection is released whether the insert succeeded or
                // threw.
                Conn.Close();
            }

        }


        /// <summary>
        /// Overwrites Giro and FechaFin of the row whose Id matches the model; an unmatched Id
        /// changes nothing and raises nothing because the affected count is ignored.
        /// </summary>
        public void actualizar(MJ_Cat_GiroIndustrial mj_cat_giroindustrial)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            string Query = queryActualizar(mj_cat_giroindustrial);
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
        /// Same as actualizar but writes only FechaFin and the unchanged Id, leaving the stored
        /// Giro alone; the caller puts the new date in the model, and setDateYMD turns it into
        /// query text.
        /// </summary>
        public void actualizarFechaFin(MJ_Cat_GiroIndustrial mj_cat_giroindustrial)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            string Query = queryActualizarFechaFin(mj_cat_giroindustrial);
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
        /// Despite its name, does not read the whole table: it runs
        /// querySelectAllPorFechaFinIsNull, so only rows picked by the FechaFin-null query come
        /// back, as a new list that is empty when none qualify.
        /// </summary>
        public List<MJ_Cat_GiroIndustrial> lista()
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GiroIndustrial> list = new List<MJ_Cat_GiroIndustrial>();
            MJ_Cat_GiroIndustrial mj_cat_giroindustrial;
            ValidaNullables validaDBNull = new ValidaNullables();

            string Query = querySelectAllPorFechaFinIsNull();

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                foreach (DataRow item in dataTable.Rows)
                {
                    mj_cat_giroindustrial = new MJ_Cat_GiroIndustrial();
                    // The same three columns are mapped in all five read methods of this class, so
                    // adding or renaming a column means editing each mapping.
                    mj_cat_giroindustrial.Id = validaDBNull.intd(item, "Id");
                    mj_cat_giroindustrial.Giro = validaDBNull.stringd(item, "Giro");
                    mj_cat_giroindustrial.FechaFin = validaDBNull.datetimev(item, "FechaFin");

                    list.Add(mj_cat_giroindustrial);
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
        /// Counterpart of lista: returns the rows picked by the FechaFin-not-null query, mapped the
        /// same way, in a new list that is empty when none qualify.
        /// </summary>
        public List<MJ_Cat_GiroIndustrial> listaFechaFinNoNula()
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GiroIndustrial> list = new List<MJ_Cat_GiroIndustrial>();
            MJ_Cat_GiroIndustrial mj_cat_giroindustrial;
            ValidaNullables validaDBNull = new ValidaNullables();

            string Query = querySelectAllPorFechaFinIsNotNull();

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                foreach (DataRow item in dataTable.Rows)
                {
                    mj_cat_giroindustrial = new MJ_Cat_GiroIndustrial();
                    mj_cat_giroindustrial.Id = validaDBNull.intd(item, "Id");
                    mj_cat_giroindustrial.Giro = validaDBNull.stringd(item, "Giro");
                    mj_cat_giroindustrial.FechaFin = validaDBNull.datetimev(item, "FechaFin");

                    list.Add(mj_cat_giroindustrial);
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
        /// Returns the model only if exactly one row has this Id; zero rows, or two rows or more,
        /// both give null. Example: Id 3 with one row yields its Giro and FechaFin; Id 3 with no
        /// row yields null.
        /// </summary>
        public MJ_Cat_GiroIndustrial obtenerPorId(int Id)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();

            string Query = queryObtenerPorId(Id);
            MJ_Cat_GiroIndustrial mj_cat_giroindustrial = new MJ_Cat_GiroIndustrial();
            ValidaNullables validaDBNull = new ValidaNullables();
            try
            {
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                int Cantidad = dataTable.Rows.Count;
                if (dataTable != null && Cantidad == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];

                    mj_cat_giroindustrial.Id = validaDBNull.intd(dataRow, "Id");
                    mj_cat_giroindustrial.Giro = validaDBNull.stringd(dataRow, "Giro");
                    mj_cat_giroindustrial.FechaFin = validaDBNull.datetimev(dataRow, "FechaFin");
                }
                else if (Cantidad > 1)
                {
                    return null;
                }
                else if (Cantidad < 1)
                {
                    return null;
                }

                // Only reached with exactly one row, since both other counts have already returned
                // null.
                return mj_cat_giroindustrial;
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
        /// Looks a row up by its Giro text under the same exactly-one rule as obtenerPorId: two
        /// rows sharing a Giro give null just as a Giro with no row does, so a null result does not
        /// tell the two cases apart.
        /// </summary>
        public MJ_Cat_GiroIndustrial obtenerPorGiro(string giro)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();

            string Query = queryObtenerPorGiro(giro);
            MJ_Cat_GiroIndustrial mj_cat_giroindustrial = new MJ_Cat_GiroIndustrial();
            ValidaNullables validaDBNull = new ValidaNullables();
            try
            {
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                int Cantidad = dataTable.Rows.Count;
                if (dataTable != null && Cantidad == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];

                    mj_cat_giroindustrial.Id = validaDBNull.intd(dataRow, "Id");
                    mj_cat_giroindustrial.Giro = validaDBNull.stringd(dataRow, "Giro");
                    mj_cat_giroindustrial.FechaFin = validaDBNull.datetimev(dataRow, "FechaFin");
                }
                else if (Cantidad > 1)
                {
                    return null;
                }
                else if (Cantidad < 1)
                {
                    return null;
                }

                return mj_cat_giroindustrial;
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
        /// Deletes by Id; a missing Id is not an error. Both catch clauses rethrow, so every
        /// exception reaches the caller after the finally block has closed the connection.
        /// </summary>
        public void eliminarPorId(int Id)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            string Query = queryElimnarPorId(Id);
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
        /// List form of the Id lookup: returns all matching rows, or an empty list when none match,
        /// where obtenerPorId would return null.
        /// </summary>
        public List<MJ_Cat_GiroIndustrial> listaPorId(int Id)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GiroIndustrial> list = new List<MJ_Cat_GiroIndustrial>();
            MJ_Cat_GiroIndustrial mj_cat_giroindustrial;
            ValidaNullables validaDBNull = new ValidaNullables();

            string Query = querySelectAllPorId(Id);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                foreach (DataRow item in dataTable.Rows)
                {
                    mj_cat_giroindustrial = new MJ_Cat_GiroIndustrial();
                    mj_cat_giroindustrial.Id = validaDBNull.intd(item, "Id");
                    mj_cat_giroindustrial.Giro = validaDBNull.stringd(item, "Giro");
                    mj_cat_giroindustrial.FechaFin = validaDBNull.datetimev(item, "FechaFin");

                    list.Add(mj_cat_giroindustrial);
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
        /// Fetches one page of rows bounded by filaInicio and filaFin as CreaQuerySelectPaginado
        /// interprets them, with Id as its column argument; the bounds are not checked here.
        /// </summary>
        public List<MJ_Cat_GiroIndustrial> listaPorId(int filaInicio, int filaFin)
        {


            SqlConnection Conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GiroIndustrial> list = new List<MJ_Cat_GiroIndustrial>();
            MJ_Cat_GiroIndustrial mj_cat_giroindustrial;
            ValidaNullables validaDBNull = new ValidaNullables();

            string Query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapDatos = new SqlDataAdapter(Query, Conn);
                adapDatos.Fill(dataTable);

                foreach (DataRow item in dataTable.Rows)
                {
                    mj_cat_giroindustrial = new MJ_Cat_GiroIndustrial();
                    mj_cat_giroindustrial.Id = validaDBNull.intd(item, "Id");
                    mj_cat_giroindustrial.Giro = validaDBNull.stringd(item, "Giro");
                    mj_cat_giroindustrial.FechaFin = validaDBNull.datetimev(item, "FechaFin");

                    list.Add(mj_cat_giroindustrial);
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
        /// Values go in the order Id, Giro, FechaFin with flag pairs (false, true), (false, false)
        /// and (true, false) on the first, middle and last values; a new column must keep that
        /// pattern.
        /// </summary>
        private string queryAgregar(MJ_Cat_GiroIndustrial mj_cat_giroindustrial)
        {

            CreaQueryInsert cqInsert = new CreaQueryInsert();
            StringBuilder queryBuilder = new StringBuilder();

            queryBuilder.Append(cqInsert.SetStart("[dbo].[Cat_GiroIndustrial]"));
            queryBuilder.Append(cqInsert.setInt(mj_cat_giroindustrial.Id, false, true));
            queryBuilder.Append(cqInsert.setString(mj_cat_giroindustrial.Giro, false, false));
            queryBuilder.Append(cqInsert.setDateYMD(mj_cat_giroindustrial.FechaFin, true, false));
            queryBuilder.Append(cqInsert.setEnd());

            return queryBuilder.ToString();

        }


        /// <summary>
        /// Names each column explicitly; Id is both set and used in the WHERE, so the key is
        /// written back with its own value while Giro and FechaFin are replaced.
        /// </summary>
        private string queryActualizar(MJ_Cat_GiroIndustrial mj_cat_giroindustrial)
        {


            StringBuilder queryBuilder = new StringBuilder();

            CreaQueryUpdate cqUpdate = new CreaQueryUpdate();

            queryBuilder.Append(cqUpdate.setStart("[dbo].[Cat_GiroIndustrial] ", false));
            queryBuilder.Append(cqUpdate.setInt("Id", mj_cat_giroindustrial.Id, false, true));
            queryBuilder.Append(cqUpdate.setString("Giro", mj_cat_giroindustrial.Giro, false, false));
            queryBuilder.Append(cqUpdate.setDateYMD("FechaFin", mj_cat_giroindustrial.FechaFin, true, false));
            queryBuilder.Append(
                    cqUpdate.setWhere(
                            "Id", mj_cat_giroindustrial.Id)
                        );

            return queryBuilder.ToString();


        }


        /// <summary>
        /// Same shape as queryActualizar without the Giro setter: Id keeps the (false, true) pair,
        /// and FechaFin, now the last value, takes (true, false).
        /// </summary>
        private string queryActualizarFechaFin(MJ_Cat_GiroIndustrial mj_cat_giroindustrial)
        {


            StringBuilder queryBuilder = new StringBuilder();

            CreaQueryUpdate cqUpdate = new CreaQueryUpdate();

            queryBuilder.Append(cqUpdate.setStart("[dbo].[Cat_GiroIndustrial] ", false));
            queryBuilder.Append(cqUpdate.setInt("Id", mj_cat_giroindustrial.Id, false, true));
            queryBuilder.Append(cqUpdate.setDateYMD("FechaFin", mj_cat_giroindustrial.FechaFin, true, false));
            queryBuilder.Append(
                    cqUpdate.setWhere(
                            "Id", mj_cat_giroindustrial.Id)
                        );

            return queryBuilder.ToString();


        }


        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor cqObtenerPor = new CreaQueryObtenerPor();
            return cqObtenerPor.setQuery("[dbo].[Cat_GiroIndustrial]", "Id", Id);
        }


        /// <summary>
        /// Uses the same CreaQueryObtenerPor builder as the Id lookup, through its string-valued
        /// overload, with column "Giro".
        /// </summary>
        private string queryObtenerPorGiro(string giro)
        {
            CreaQueryObtenerPor cqObtenerPor = new CreaQueryObtenerPor();
            return cqObtenerPor.setQuery("[dbo].[Cat_GiroIndustrial]", "Giro", giro);
        }


        private string querySelectAll()
        {

            CreaQuerySelect cqSelect = new CreaQuerySelect();
            return cqSelect.setQuery("[dbo].[Cat_GiroIndustrial]");

        }


        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar cqEliminar = new CreaQueryEliminar();
            return cqEliminar.setQuery("[dbo].[Cat_GiroIndustrial]", "Id", Id);
        }


        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere cqSelectAllWhere = new CreaQuerySelectAllWhere();
            return cqSelectAllWhere.setQuery("[dbo].[Cat_GiroIndustrial]", "Id", Id);
        }


        /// <summary>
        /// The two FechaFin filters use different builder methods and different column arguments,
        /// "Giro" here and "FechaFin" in the not-null query; lista and listaFechaFinNoNula get
        /// their rows from these.
        /// </summary>
        private string querySelectAllPorFechaFinIsNull()
        {
            CreaQuerySelectAllWhere cqSelectAllWhere = new CreaQuerySelectAllWhere();
            return cqSelectAllWhere.setQueryFechaFinNula("[dbo].[Cat_GiroIndustrial]", "Giro");
        }


        private string querySelectAllPorFechaFinIsNotNull()
        {
            CreaQuerySelectAllWhere cqSelectAllWhere = new CreaQuerySelectAllWhere();
            return cqSelectAllWhere.setQueryFechaFinNoNula("[dbo].[Cat_GiroIndustrial]", "FechaFin");
        }


        /// <summary>
        /// The page bounds reach the builder unchanged, with "Id" as the column argument.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado cqSelectPaginado = new CreaQuerySelectPaginado();
            return cqSelectPaginado.setQuery("[dbo].[Cat_GiroIndustrial]", "Id", filaInicio, filaFin);
        }
    }
}
