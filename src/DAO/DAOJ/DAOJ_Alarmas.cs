/*
 * Reads and writes rows of the [dbo].[Alarmas] table and maps them to MJ_Alarmas objects. Each
 * public method gets its own connection from DataAccessManager and builds the SQL text with one of
 * the private query methods at the bottom, which hand off to the ParaBaseDeDatos query builders.
 * The method then either runs the text with ExecuteNonQuery or fills a DataTable and copies each
 * row into a model field by field through ValidaNullables. No state is shared between calls, and
 * every method closes its connection in a finally block. Exceptions go back to the caller rather
 * than being handled here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields, so calls don't depend on one another or on the order they are made in.
    /// </summary>
    public class DAOJ_Alarmas
    {
        //MJ_ prefijo

        #region accesoNoPaginado

        public void agregar(MODELS.ModelosJ.MJ_Alarmas mj_alarmas)
        {
            // The query is built from the model before the try. ExecuteNonQuery needs an open
            // connection, so this relies on GetConnection1 returning one that is already open.
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string queryAdd = queryAgregar(mj_alarmas);
            try
            {
                SqlCommand command = new SqlCommand(queryAdd, conn);
                command.ExecuteNonQuery();
            }
            catch
            {
                // Rethrows the exception unchanged; the finally block still closes the connection
                // first.
                throw;
            }
            finally
            {
              conn.Close();
            }
        }

        /// <summary>
        /// Rewrites the row whose ID_LOGS equals mj_alarmas.Id_Logs with every field of the model.
        /// If no row matches, zero rows are affected and nothing reports it, because the count from
        /// ExecuteNonQuery is discarded.
        /// </summary>
        public void actualizar(MODELS.ModelosJ.MJ_Alarmas mj_alarmas)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string queryUpdate = queryActualizar(mj_alarmas);
            SqlCommand command = new SqlCommand(queryUpdate, conn);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
              conn.Close();
            }
        }

        /// <summary>
        /// Returns every row of the table, in whatever order the built SELECT yields. An empty
        /// table gives an empty list, never null.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas> mj_alarmasList = new List<MODELS.ModelosJ.MJ_Alarmas>();
            MODELS.ModelosJ.MJ_Alarmas mj_alarmas;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            string querySelectAll = this.querySelectAll();
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(querySelectAll, conn);
                // Fill runs the SELECT and loads all rows into memory before any mapping starts.
                adapter.Fill(dataTable); 
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_alarmas = new MODELS.ModelosJ.MJ_Alarmas();
					// This same seven-field mapping is repeated in every read method here. Adding
					// or renaming a column means changing each copy, as well as the insert and
					// update builders below.
					mj_alarmas.Id_Logs = valida.intd(row, "Id_Logs");
					mj_alarmas.Fecha_Hora = valida.datetimed(row, "Fecha_Hora");
					mj_alarmas.Tipo = valida.stringd(row, "Tipo");
					mj_alarmas.Fecha_Ap = valida.datetimev(row, "Fecha_Ap");
// Id_Falla is read with shortv here but written back with setInt in both queryAgregar and
// queryActualizar.
mj_alarmas.Id_Falla = valida.shortv(row, "Id_Falla");
					mj_alarmas.Id_Evento = valida.intv(row, "Id_Evento");
					mj_alarmas.Estatus = valida.boolv(row, "Estatus");
                    
					mj_alarmasList.Add(mj_alarmas);
                }
                return mj_alarmasList;
            }
            catch
            {
                throw;
            }
            finally
            {
              conn.Close();
            }
        }

        /// <summary>
        /// Returns a filled object only when exactly one row has that ID_LOGS. Zero rows and
        /// duplicate rows both give null, so a caller can't tell them apart. For example, with two
        /// matching rows dataTableSize is 2, the first branch is skipped, and the dataTableSize
        /// &gt; 1 branch returns null.
        /// </summary>
        public MODELS.ModelosJ.MJ_Alarmas obtenerPorID_LOGS(int ID_LOGS)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            string queryObtenerPor = queryObtenerPorID_LOGS(ID_LOGS);
            // Created up front, but returned only after it has been filled from the single
            // matching row.
            MODELS.ModelosJ.MJ_Alarmas mj_alarmas = new MODELS.ModelosJ.MJ_Alarmas();
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(queryObtenerPor, conn);
                adapter.Fill(dataTable);
                int dataTableSize = dataTable.Rows.Count;
                if (dataTable != null && dataTableSize == 1)
                {
                    DataRow row = dataTable.Rows[0];
                    mj_alarmas.Id_Logs = valida.intd(row, "Id_Logs");
					mj_alarmas.Fecha_Hora = valida.datetimed(row, "Fecha_Hora");
					mj_alarmas.Tipo = valida.stringd(row, "Tipo");
					mj_alarmas.Fecha_Ap = valida.datetimev(row, "Fecha_Ap");
mj_alarmas.Id_Falla = valida.shortv(row, "Id_Falla");
					mj_alarmas.Id_Evento = valida.intv(row, "Id_Evento");
					mj_alarmas.Estatus = valida.boolv(row, "Estatus");
                    
                }
                else
                {
                    if (dataTableSize > 1)
                    {
                        //error el ID en la BD se repite mas de una vez. Error en la BD
                        return null;
                    }
                    else
                    {
                        if (dataTableSize < 1)
                        {
                            return null;
                        }
                    }
                }
                // Reached only from the single-row branch, since both other cases have already
                // returned.
                return mj_alarmas;
            }
            catch
            {
                throw;
            }
            finally
            {
              conn.Close();
            }
        }
        /// <summary>
        /// Deletes by ID_LOGS. An ID with no row is not treated as an error, because the
        /// affected-row count is ignored.
        /// </summary>
        public void eliminarPorID_LOGS(int ID_LOGS)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string queryEliminarPor = queryElimnarPorID_LOGS(ID_LOGS);
            SqlCommand command = new SqlCommand(queryEliminarPor, conn);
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
              conn.Close();
            }
        }

        /// <summary>
        /// Unlike obtenerPorID_LOGS, this returns every row with that ID_LOGS. Duplicates come back
        /// as several items, and no match gives an empty list instead of null.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas> listaPorID_LOGS(int ID_LOGS)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas> mj_alarmasList = new List<MODELS.ModelosJ.MJ_Alarmas>();
            MODELS.ModelosJ.MJ_Alarmas mj_alarmas;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPorID_LOGS(ID_LOGS);
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_alarmas = new MODELS.ModelosJ.MJ_Alarmas();
                    mj_alarmas.Id_Logs = valida.intd(row, "Id_Logs");
					mj_alarmas.Fecha_Hora = valida.datetimed(row, "Fecha_Hora");
					mj_alarmas.Tipo = valida.stringd(row, "Tipo");
					mj_alarmas.Fecha_Ap = valida.datetimev(row, "Fecha_Ap");
mj_alarmas.Id_Falla = valida.shortv(row, "Id_Falla");
					mj_alarmas.Id_Evento = valida.intv(row, "Id_Evento");
					mj_alarmas.Estatus = valida.boolv(row, "Estatus");
                    
                    mj_alarmasList.Add(mj_alarmas);
                }
                return mj_alarmasList;
            }
            catch
            {
                throw;
            }
            finally
            {
              conn.Close();
            }
        }

        /// <summary>
        /// An overload taking a row range instead of an ID; C# chooses between the two by argument
        /// count. Both bounds go to the paging builder together with ID_LOGS as its column
        /// argument, and the mapping is then the same as in the other list methods.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas> listaPorID_LOGS(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas> mj_alarmasList = new List<MODELS.ModelosJ.MJ_Alarmas>();
            MODELS.ModelosJ.MJ_Alarmas mj_alarmas;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPaginadoPorID_LOGS(filaInicio,filaFin);
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_alarmas = new MODELS.ModelosJ.MJ_Alarmas();
					mj_alarmas.Id_Logs = valida.intd(row, "Id_Logs");
					mj_alarmas.Fecha_Hora = valida.datetimed(row, "Fecha_Hora");
					mj_alarmas.Tipo = valida.stringd(row, "Tipo");
					mj_alarmas.Fecha_Ap = valida.datetimev(row, "Fecha_Ap");
mj_alarmas.Id_Falla = valida.shortv(row, "Id_Falla");
					mj_alarmas.Id_Evento = valida.intv(row, "Id_Evento");
					mj_alarmas.Estatus = valida.boolv(row, "Estatus");
                    
                    mj_alarmasList.Add(mj_alarmas);
                }
                return mj_alarmasList;
            }
            catch
            {
                throw;
            }
            finally
            {
              conn.Close();
            }
        }

        /// <summary>
        /// Filters on both ID_LOGS and Fecha_Ap and passes the full DateTime to the builder. How
        /// the time part is compared is left to CreaQueryPorVariableFecha.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas> listaPorId_logsFecha(int idlogs, DateTime fecha)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas> mj_alarmasList = new List<MODELS.ModelosJ.MJ_Alarmas>();
            MODELS.ModelosJ.MJ_Alarmas mj_alarmas;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = queryListaPorIdLogFecha(idlogs, fecha);
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_alarmas = new MODELS.ModelosJ.MJ_Alarmas();
                    mj_alarmas.Id_Logs = valida.intd(row, "Id_Logs");
                    mj_alarmas.Fecha_Hora = valida.datetimed(row, "Fecha_Hora");
                    mj_alarmas.Tipo = valida.stringd(row, "Tipo");
                    mj_alarmas.Fecha_Ap = valida.datetimev(row, "Fecha_Ap");
                    mj_alarmas.Id_Falla = valida.shortv(row, "Id_Falla");
                    mj_alarmas.Id_Evento = valida.intv(row, "Id_Evento");
                    mj_alarmas.Estatus = valida.boolv(row, "Estatus");
                    mj_alarmasList.Add(mj_alarmas);
                }
                return mj_alarmasList;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Matches rows by Fecha_Ap against the given day. Only the date part reaches the query, as
        /// queryListaPorDia formats it before building the filter.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas> listaPorFecha(DateTime fecha)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas> mj_alarmasList = new List<MODELS.ModelosJ.MJ_Alarmas>();
            MODELS.ModelosJ.MJ_Alarmas mj_alarmas;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = queryListaPorDia(fecha);
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_alarmas = new MODELS.ModelosJ.MJ_Alarmas();
                    mj_alarmas.Id_Logs = valida.intd(row, "Id_Logs");
                    mj_alarmas.Fecha_Hora = valida.datetimed(row, "Fecha_Hora");
                    mj_alarmas.Tipo = valida.stringd(row, "Tipo");
                    mj_alarmas.Fecha_Ap = valida.datetimev(row, "Fecha_Ap");
                    mj_alarmas.Id_Falla = valida.shortv(row, "Id_Falla");
                    mj_alarmas.Id_Evento = valida.intv(row, "Id_Evento");
                    mj_alarmas.Estatus = valida.boolv(row, "Estatus");
                    mj_alarmasList.Add(mj_alarmas);
                }
                return mj_alarmasList;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same filter shape as listaPorId_logsFecha, with the Tipo text in place of the ID.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas> listaPorTipoFecha(string tipo, DateTime fecha)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas> mj_alarmasList = new List<MODELS.ModelosJ.MJ_Alarmas>();
            MODELS.ModelosJ.MJ_Alarmas mj_alarmas;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = queryPorTipoFecha(tipo, fecha);
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    mj_alarmas = new MODELS.ModelosJ.MJ_Alarmas();
                    mj_alarmas.Id_Logs = valida.intd(row, "Id_Logs");
                    mj_alarmas.Fecha_Hora = valida.datetimed(row, "Fecha_Hora");
                    mj_alarmas.Tipo = valida.stringd(row, "Tipo");
                    mj_alarmas.Fecha_Ap = valida.datetimev(row, "Fecha_Ap");
                    mj_alarmas.Id_Falla = valida.shortv(row, "Id_Falla");
                    mj_alarmas.Id_Evento = valida.intv(row, "Id_Evento");
                    mj_alarmas.Estatus = valida.boolv(row, "Estatus");
                    mj_alarmasList.Add(mj_alarmas);
                }
                return mj_alarmasList;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region logicaSix

        /// <summary>
        /// Builds the INSERT for one alarm. No column names are passed to the setters, so the order
        /// of these appends is the only thing pairing each value with a column. Keep that order in
        /// step with the table when fields change.
        /// </summary>
        private string queryAgregar(MODELS.ModelosJ.MJ_Alarmas mj_alarmas)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryInsert crea = new StandardServices.ParaBaseDeDatos.CreaQueryInsert();
            StringBuilder query = new StringBuilder();
            query.Append(crea.SetStart("[dbo].[Alarmas]"));
            // Id_Logs is inserted from the model as an explicit value, like the other fields.
            query.Append(crea.setInt(mj_alarmas.Id_Logs, false, false));
            query.Append(crea.setDateYMD(mj_alarmas.Fecha_Hora, false, false));
			query.Append(crea.setString(mj_alarmas.Tipo, false, false));
			query.Append(crea.setDateYMD(mj_alarmas.Fecha_Ap, false, false));
query.Append(crea.setInt(mj_alarmas.Id_Falla, false, false));
			query.Append(crea.setInt(mj_alarmas.Id_Evento, false, false));
			// Estatus, the last value, is the only one passed true as the first flag, while every
			// earlier setter passes false. Any value added after it, or moved to the end, has to
			// be checked against that flag.
			query.Append(crea.setBool(mj_alarmas.Estatus, true, false));
			
            query.Append(crea.setEnd());
            return query.ToString();
        }

        /// <summary>
        /// Select filtered on ID_LOGS equal to the given int. Only obtenerPorID_LOGS uses it, and
        /// that method then insists on a single row.
        /// </summary>
        private string queryObtenerPorID_LOGS(int ID_LOGS)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor crea = new StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
            string queryObtenerPorID_LOGS = crea.setQuery("[dbo].[Alarmas]", "ID_LOGS", ID_LOGS);
            return queryObtenerPorID_LOGS;
        }

        /// <summary>
        /// Unfiltered select over the whole table, used by lista.
        /// </summary>
        private string querySelectAll()
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect crea = new StandardServices.ParaBaseDeDatos.CreaQuerySelect();
            string querySelectAll = crea.setQuery("[dbo].[Alarmas]");
            return querySelectAll;
        }
        /// <summary>
        /// Builds an UPDATE that writes all seven fields, including ID_LOGS set to its own current
        /// value, and then limits it with a WHERE on that same ID. Because the model holds one
        /// Id_Logs for both the SET and the WHERE, this method can't change a row's key.
        /// </summary>
        private string queryActualizar(MODELS.ModelosJ.MJ_Alarmas mj_alarmas)
        {
            StringBuilder query = new StringBuilder();
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate crea = new StandardServices.ParaBaseDeDatos.CreaQueryUpdate();
            query.Append(crea.setStart("[dbo].[Alarmas] ", false));
            query.Append(crea.setInt("ID_LOGS", mj_alarmas.Id_Logs, false, false));
            query.Append(crea.setDateYMD("Fecha_Hora", mj_alarmas.Fecha_Hora, false, false));
			query.Append(crea.setString("Tipo", mj_alarmas.Tipo, false, false));
			query.Append(crea.setDateYMD("Fecha_Ap", mj_alarmas.Fecha_Ap, false, false));
query.Append(crea.setInt("Id_Falla", mj_alarmas.Id_Falla, false, false));
			query.Append(crea.setInt("Id_Evento", mj_alarmas.Id_Evento, false, false));
			query.Append(crea.setBool("Estatus", mj_alarmas.Estatus, true, false));
			
            // The WHERE uses the model's Id_Logs. A model whose Id_Logs matches no row builds a
            // valid statement that updates nothing.
            query.Append(crea.setWhere("ID_LOGS",mj_alarmas.Id_Logs));
            return query.ToString();
        }

        /// <summary>
        /// Delete statement filtered on ID_LOGS equal to the given int.
        /// </summary>
        private string queryElimnarPorID_LOGS(int ID_LOGS)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryEliminar crea = new StandardServices.ParaBaseDeDatos.CreaQueryEliminar();
            string queryPor = crea.setQuery("[dbo].[Alarmas]", "ID_LOGS", ID_LOGS);
            return queryPor;
        }

        /// <summary>
        /// Select filtered on ID_LOGS. The same builder class also serves queryListaPorDia, which
        /// passes it a formatted date string instead of an int.
        /// </summary>
        private string querySelectAllPorID_LOGS(int ID_LOGS)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere crea = new StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            string query = crea.setQuery("[dbo].[Alarmas]", "ID_LOGS", ID_LOGS);
            return query;
        }

        /// <summary>
        /// Passes both row bounds through untouched. Nothing here checks that filaInicio is below
        /// filaFin or that either bound is positive.
        /// </summary>
        private string querySelectAllPaginadoPorID_LOGS(int filaInicio,int filaFin)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado crea = new StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
            string query = crea.setQuery("[dbo].[Alarmas]", "ID_LOGS", filaInicio, filaFin);
            return query;
        }

        /// <summary>
        /// ID_LOGS and Fecha_Ap are the two filter columns, each followed by its value, in that
        /// argument order.
        /// </summary>
        private string queryListaPorIdLogFecha(int idlog, DateTime fecha)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryPorVariableFecha crea = new StandardServices.ParaBaseDeDatos.CreaQueryPorVariableFecha();
            string query = crea.setQuery("[dbo].[Alarmas]", "ID_LOGS", idlog, "Fecha_Ap", fecha);
            return query;
        }

        private string queryListaPorDia(DateTime dia)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere crea = new StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // The day is turned into year-month-day text with a four-digit year and two-digit
            // month and day, and the time is dropped. Two calls on the same calendar day build the
            // same query whatever the hour.
            string query = crea.setQuery("[dbo].[Alarmas]", "Fecha_Ap", dia.ToString("yyyy-MM-dd"));
            return query;
        }
        /// <summary>
        /// Public, unlike the other query builders, so outside code can get the SQL text for a
        /// type-and-date filter without running it. listaPorTipoFecha is the method here that runs
        /// it.
        /// </summary>
        public string queryPorTipoFecha(string tipo, DateTime fecha)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryPorVariableFecha crea = new StandardServices.ParaBaseDeDatos.CreaQueryPorVariableFecha();
            string query = crea.setQuery("[dbo].[Alarmas]", "Tipo", tipo, "Fecha_Ap", fecha);
            return query;
        }
        #endregion
    }
}
