/*
 * Reads and writes rows of the [dbo].[BitacoraArchivos] table, which are keyed by file name. Each
 * public method gets a finished SQL string from a private builder method that wraps one of the
 * CreaQuery* helpers. It then either runs that string with ExecuteNonQuery or fills a DataTable
 * and copies each row into an MJ_BitacoraArchivos through ValidaNullables. The class holds no
 * fields, and each public method gets its own connection and closes it in finally, so no state or
 * connection carries over between calls.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace DAO.DAOJ
{
    public class DAOJ_BitacoraArchivos : IDAOJ_BitacoraArchivos
    {
        /// <summary>
        /// Inserts one log row using the text from queryAgregar. A SqlException is first written to
        /// the debug output with the class name and message and then rethrown, while any other
        /// exception propagates directly. The connection is closed on every path.
        /// </summary>
        public void agregar(MJ_BitacoraArchivos mj_bitacoraarchivos)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            string query;

            query = (this.queryAgregar(mj_bitacoraarchivos));
            try
            {
                SqlCommand command = new SqlCommand(query, connection);
                command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                System.Diagnostics.Debug.WriteLine("Error de sql en " + GetType().Name + " " + ex.Message);
                throw ex;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Runs the update from queryActualizar against the rows whose NombreArchivo equals the
        /// model's Nombrearchivo. Any exception reaches the caller after finally has closed the
        /// connection.
        /// </summary>
        public void actualizar(MJ_BitacoraArchivos mj_bitacoraarchivos)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            string query;

            query = (this.queryActualizar(mj_bitacoraarchivos));
            SqlCommand command = new SqlCommand(query, connection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Returns every row of the table as models, in the order the fill yields them. An empty
        /// table gives an empty list, never null.
        /// </summary>
        public List<MJ_BitacoraArchivos> lista()
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_BitacoraArchivos> lstMJs_Regiones = new List<MJ_BitacoraArchivos>();
            MJ_BitacoraArchivos mj_bitacoraarchivos;

            string query = this.querySelectAll();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                da.Fill(dt);

                ValidaNullables valida = new ValidaNullables();

                // Each row becomes a new model. The same five-column mapping is repeated in
                // obtenerPorNombreArchivo and in both listaPorNombreArchivo overloads, so a column
                // change has to be made in all four places.
                foreach (DataRow rw in dt.Rows)
                {

                    mj_bitacoraarchivos = new MJ_BitacoraArchivos();
                    mj_bitacoraarchivos.Nombrearchivo = valida.stringd(rw, "Nombrearchivo");
                    mj_bitacoraarchivos.Fechaarchivo = valida.datetimed(rw, "Fechaarchivo");
                    mj_bitacoraarchivos.Origen = valida.stringd(rw, "Origen");
                    mj_bitacoraarchivos.Resultadoproceso = valida.stringv(rw, "Resultadoproceso");
                    mj_bitacoraarchivos.Fechaproceso = valida.datetimev(rw, "Fechaproceso");
                    lstMJs_Regiones.Add(mj_bitacoraarchivos);

                }

                return lstMJs_Regiones;

            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Looks up a single entry by file name. Exactly one matching row yields a filled model,
        /// but zero rows and several rows both yield null, so from the result alone a caller can't
        /// tell a missing name from a duplicated one.
        /// </summary>
        public MJ_BitacoraArchivos obtenerPorNombreArchivo(string NombreArchivo)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable Tbl_Attrs = new DataTable();

            string query = this.queryObtenerPorNombreArchivo(NombreArchivo);

            MJ_BitacoraArchivos mj_bitacoraarchivos = new MJ_BitacoraArchivos();
            ValidaNullables valida = new ValidaNullables();

            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                da.Fill(Tbl_Attrs);

                int lngRecs = Tbl_Attrs.Rows.Count;

                if (Tbl_Attrs != null && lngRecs == 1)
                {
                    DataRow rw = Tbl_Attrs.Rows[0];

                    mj_bitacoraarchivos.Nombrearchivo = valida.stringd(rw, "Nombrearchivo");
                    mj_bitacoraarchivos.Fechaarchivo = valida.datetimed(rw, "Fechaarchivo");
                    mj_bitacoraarchivos.Origen = valida.stringd(rw, "Origen");
                    mj_bitacoraarchivos.Resultadoproceso = valida.stringv(rw, "Resultadoproceso");
                    mj_bitacoraarchivos.Fechaproceso = valida.datetimev(rw, "Fechaproceso");
                }
                else if (lngRecs > 1)
                {
                    return null;
                }
                else if (lngRecs < 1)
                {
                    return null;
                }

                return mj_bitacoraarchivos;


            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Runs the delete built for the given file name. The affected-row count from
        /// ExecuteNonQuery is ignored, so deleting a name that isn't present completes without
        /// error.
        /// </summary>
        public void eliminarPorNombreArchivo(string NombreArchivo)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            string query;

            query = (this.queryElimnarPorNombreArchivo(NombreArchivo));
            SqlCommand command = new SqlCommand(query, connection);
            try
            {
                command.ExecuteNonQuery();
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
                connection.Close();
            }
        }


        /// <summary>
        /// Returns every row matching the file name. Unlike obtenerPorNombreArchivo, duplicates all
        /// come back, and no match gives an empty list.
        /// </summary>
        public List<MJ_BitacoraArchivos> listaPorNombreArchivo(string NombreArchivo)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_BitacoraArchivos> lstMJs_BitacoraArchivos = new List<MJ_BitacoraArchivos>();
            MJ_BitacoraArchivos mj_bitacoraarchivos;

            string query = this.querySelectAllPorNombreArchivo(NombreArchivo);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                da.Fill(dt);

                ValidaNullables valida = new ValidaNullables();

                foreach (DataRow rw in dt.Rows)
                {

                    mj_bitacoraarchivos = new MJ_BitacoraArchivos();
                    mj_bitacoraarchivos.Nombrearchivo = valida.stringd(rw, "Nombrearchivo");
                    mj_bitacoraarchivos.Fechaarchivo = valida.datetimed(rw, "Fechaarchivo");
                    mj_bitacoraarchivos.Origen = valida.stringd(rw, "Origen");
                    mj_bitacoraarchivos.Resultadoproceso = valida.stringv(rw, "Resultadoproceso");
                    mj_bitacoraarchivos.Fechaproceso = valida.datetimev(rw, "Fechaproceso");
                    lstMJs_BitacoraArchivos.Add(mj_bitacoraarchivos);

                }

                return lstMJs_BitacoraArchivos;

            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// This overload takes no file name despite sharing the method name. It passes the row
        /// bounds filaInicio and filaFin to CreaQuerySelectPaginado together with the table and the
        /// column name NombreArchivo, then maps the rows in the same way as the other list methods.
        /// </summary>
        public List<MJ_BitacoraArchivos> listaPorNombreArchivo(int filaInicio, int filaFin)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_BitacoraArchivos> lstMJs_BitacoraArchivos = new List<MJ_BitacoraArchivos>();
            MJ_BitacoraArchivos mj_bitacoraarchivos;

            string query = this.querySelectAllPaginadoPorNombreArchivo(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                da.Fill(dt);

                ValidaNullables valida = new ValidaNullables();

                foreach (DataRow rw in dt.Rows)
                {

                    mj_bitacoraarchivos = new MJ_BitacoraArchivos();
                    mj_bitacoraarchivos.Nombrearchivo = valida.stringd(rw, "Nombrearchivo");
                    mj_bitacoraarchivos.Fechaarchivo = valida.datetimed(rw, "Fechaarchivo");
                    mj_bitacoraarchivos.Origen = valida.stringd(rw, "Origen");
                    mj_bitacoraarchivos.Resultadoproceso = valida.stringv(rw, "Resultadoproceso");
                    mj_bitacoraarchivos.Fechaproceso = valida.datetimev(rw, "Fechaproceso");
                    lstMJs_BitacoraArchivos.Add(mj_bitacoraarchivos);

                }

                return lstMJs_BitacoraArchivos;

            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Appends the parts in this order: start clause, file name, file date, origin, process
        /// result, process date, end clause. No column names are passed to the builder, so the
        /// order of the values is what places them. Only the last value passes true as its first
        /// flag.
        /// </summary>
        private string queryAgregar(MJ_BitacoraArchivos mj_bitacoraarchivos)
        {
            CreaQueryInsert queryInsert = new CreaQueryInsert();
            StringBuilder sb = new StringBuilder();

            sb.Append(queryInsert.SetStart("[dbo].[BitacoraArchivos]"));
            sb.Append(queryInsert.setString(mj_bitacoraarchivos.Nombrearchivo, false, false));
            sb.Append(queryInsert.setDateYMD(mj_bitacoraarchivos.Fechaarchivo, false, false));
            sb.Append(queryInsert.setString(mj_bitacoraarchivos.Origen, false, false));
            sb.Append(queryInsert.setString(mj_bitacoraarchivos.Resultadoproceso, false, false));
            sb.Append(queryInsert.setDateYMD(mj_bitacoraarchivos.Fechaproceso, true, false));
            sb.Append(queryInsert.setEnd());

            return sb.ToString();

        }

        /// <summary>
        /// Builds the lookup text for one file name. Deciding how many returned rows count as a hit
        /// is left to obtenerPorNombreArchivo.
        /// </summary>
        private string queryObtenerPorNombreArchivo(string NombreArchivo)
        {
            CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[BitacoraArchivos]", "NombreArchivo", NombreArchivo);
        }


        /// <summary>
        /// Builds an unfiltered query over the whole table for lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect Query = new CreaQuerySelect();
            return Query.setQuery("[dbo].[BitacoraArchivos]");
        }

        /// <summary>
        /// The SET list and the WHERE clause both take Nombrearchivo from the same model, so this
        /// update can't rename a file. It matches rows by their current name and rewrites the file
        /// date, origin, result and process date. The second flag is true only on the first SET
        /// item and the first flag only on the last, as in queryAgregar.
        /// </summary>
        private string queryActualizar(MJ_BitacoraArchivos mj_bitacoraarchivos)
        {
            StringBuilder sb = new StringBuilder();

            CreaQueryUpdate query = new CreaQueryUpdate();
            sb.Append(query.setStart("[dbo].[BitacoraArchivos] ", false));
            sb.Append(query.setString("NombreArchivo", mj_bitacoraarchivos.Nombrearchivo, false, true));
            sb.Append(query.setDateYMD("FechaArchivo", mj_bitacoraarchivos.Fechaarchivo, false, false));
            sb.Append(query.setString("Origen", mj_bitacoraarchivos.Origen, false, false));
            sb.Append(query.setString("ResultadoProceso", mj_bitacoraarchivos.Resultadoproceso, false, false));
            sb.Append(query.setDateYMD("FechaProceso", mj_bitacoraarchivos.Fechaproceso, true, false));
            sb.Append(query.setWhere("NombreArchivo", mj_bitacoraarchivos.Nombrearchivo));

            return sb.ToString();
        }

        /// <summary>
        /// Builds the delete text for one file name, used by eliminarPorNombreArchivo.
        /// </summary>
        private string queryElimnarPorNombreArchivo(string NombreArchivo)
        {
            CreaQueryEliminar queryEliminar = new CreaQueryEliminar();
            return queryEliminar.setQuery("[dbo].[BitacoraArchivos]", "NombreArchivo", NombreArchivo);
        }


        /// <summary>
        /// Builds a filtered select on the NombreArchivo column, used by the string overload of
        /// listaPorNombreArchivo.
        /// </summary>
        private string querySelectAllPorNombreArchivo(string NombreArchivo)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[BitacoraArchivos]", "NombreArchivo", NombreArchivo);
        }

        /// <summary>
        /// Builds the paged select for the integer overload. The row bounds are handed to the
        /// helper unchanged.
        /// </summary>
        private string querySelectAllPaginadoPorNombreArchivo(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            return query.setQuery("[dbo].[BitacoraArchivos]", "NombreArchivo", filaInicio, filaFin);
        }

    }
}
