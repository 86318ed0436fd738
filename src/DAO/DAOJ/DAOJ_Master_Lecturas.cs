/*
 * Runs reads and writes against the [dbo].[Master_Lecturas] table, mapping each row's Id_Logs,
 * Fecha_Hora and Lectura columns to and from MJ_Master_Lecturas objects. Each public method takes
 * a connection from DataAccessManager, asks a matching private method for the SQL text, and runs
 * it. Writes go through ExecuteNonQuery, while reads fill a DataTable through SqlDataAdapter and
 * copy each row field by field through ValidaNullables. The private query methods only build
 * strings with the Crea* builder classes and never touch the database. Nothing is shared between
 * calls, so the public methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Holds no fields. Every method creates its own connection, builder and helper objects, so one
    /// instance can serve repeated calls without state carrying over between them.
    /// </summary>
    public class DAOJ_Master_Lecturas: IDAOJ_Master_Lecturas
    {
        /// <summary>
        /// Inserts one reading built from all three properties of the model. Any database error
        /// reaches the caller unchanged, and the connection is still closed.
        /// </summary>
        public void agregar(MJ_Master_Lecturas mj_master_lecturas)
        {
            // The connection belongs to this method alone. The finally block closes it on success
            // and on failure alike, so no connection stays open after the method returns or
            // throws.
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            String sqlQuery =this.queryAgregar(mj_master_lecturas);
            try
            {
                var command = new SqlCommand(sqlQuery, sqlCon);
                // SqlCommand.ExecuteNonQuery throws if its connection is not open, and this method
                // never calls Open. It therefore depends on GetConnection1 returning a connection
                // that is already open.
                command.ExecuteNonQuery();
            }
            catch 
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }
        }
        /// <summary>
        /// Rewrites all three columns, including Id_Logs, but the filter built for it matches on
        /// Id_Logs alone. Use actualizarPorIdLogFecha when the change must also be narrowed by
        /// Fecha_Hora.
        /// </summary>
        public  void actualizar(MJ_Master_Lecturas mj_master_lecturas)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            string sqlQuery = queryActualizar(mj_master_lecturas);
            SqlCommand command = new SqlCommand(sqlQuery, sqlCon);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Returns every row of the table as a new list. When the table is empty the loop never
        /// runs, and the result is an empty list rather than null.
        /// </summary>
        public List<MJ_Master_Lecturas> lista() {

            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            List<MJ_Master_Lecturas> listaElementos = new List<MJ_Master_Lecturas>();

            MJ_Master_Lecturas mj_master_lecturas;

            ValidaNullables validaNullables = new ValidaNullables();
            String sqlQuery = querySelectAll();
            try
            {
                DataTable dtElementos = new DataTable();

                SqlDataAdapter dataSql = new SqlDataAdapter(sqlQuery, sqlCon);
                // SqlDataAdapter.Fill opens a closed connection and closes it again afterwards,
                // and leaves an open one open. The finally block closes it in either case.
                dataSql.Fill(dtElementos);
                foreach (DataRow row in dtElementos.Rows)
                {
                    mj_master_lecturas = new MJ_Master_Lecturas();

                    mj_master_lecturas.Id_logs = validaNullables.intd(row, "Id_Logs");
                    mj_master_lecturas.Fecha_hora = validaNullables.datetimed(row, "Fecha_Hora");
                    mj_master_lecturas.Lectura = validaNullables.intv(row, "Lectura");

                    listaElementos.Add(mj_master_lecturas);
                }
                return listaElementos;
            }
            catch
            {
                throw;
            }
            finally {
                sqlCon.Close();
            }
            
        }

        /// <summary>
        /// Returns a filled model only when the query yields exactly one row. Zero rows or several
        /// rows both give null, for example a count of 2 takes the filas&gt;1 branch. A caller
        /// cannot tell "missing" from "ambiguous" by the result alone.
        /// </summary>
        public MJ_Master_Lecturas obtenerPorId_Logs(int Id_Logs)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            DataTable dtResultados = new DataTable();
            String sqlQuery = queryObtenerPorId_Logs(Id_Logs);
            var mj_master_lecturas = new MJ_Master_Lecturas();

            var validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter dataSql = new SqlDataAdapter(sqlQuery, sqlCon);
                dataSql.Fill(dtResultados);

                int filas = dtResultados.Rows.Count;

                // The single-row case copies the columns into the model created before the try.
                // The model is returned only after this branch; the null branches return before
                // reaching that return.
                if ((dtResultados != null)&&(filas==1)) {
                    DataRow row = dtResultados.Rows[0];

                    mj_master_lecturas.Id_logs = validaNullables.intd(row, "Id_Logs");
                    mj_master_lecturas.Fecha_hora = validaNullables.datetimed(row, "Fecha_Hora");
                    mj_master_lecturas.Lectura = validaNullables.intv(row, "Lectura");

                }
                else if(filas>1) {
                    return null;                
                }
                else if (filas < 1) {
                    return null;              
                }
                return mj_master_lecturas;
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }          
        }

        /// <summary>
        /// Looks up a reading by log id and timestamp together. It uses the same one-row rule as
        /// obtenerPorId_Logs: no match or a duplicate gives null, and exactly one match gives the
        /// filled model.
        /// </summary>
        public MJ_Master_Lecturas obtenerPorIdlogFecha(int idLog, System.DateTime fecha)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            DataTable dtResultados = new DataTable();
            String sqlQuery = queryObtenrPorIdLogFecha(idLog,fecha);
            var mj_master_lecturas = new MJ_Master_Lecturas();

            var validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter dataSql = new SqlDataAdapter(sqlQuery, sqlCon);
                dataSql.Fill(dtResultados);

                int filas = dtResultados.Rows.Count;

                if ((dtResultados != null) && (filas == 1))
                {
                    DataRow row = dtResultados.Rows[0];

                    mj_master_lecturas.Id_logs = validaNullables.intd(row, "Id_Logs");
                    mj_master_lecturas.Fecha_hora = validaNullables.datetimed(row, "Fecha_Hora");
                    mj_master_lecturas.Lectura = validaNullables.intv(row, "Lectura");

                }
                else if (filas > 1)
                {
                    return null;
                }
                else if (filas < 1)
                {
                    return null;
                }
                return mj_master_lecturas;
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Deletes by Id_Logs alone, so every row carrying that id is removed, not only one
        /// reading. SqlException and any other exception both reach the caller.
        /// </summary>
        public void eliminarPorId_Logs(int Id_Logs)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            String sqlQuery = queryElimnarPorId_Logs(Id_Logs);
            SqlCommand command = new SqlCommand(sqlQuery, sqlCon);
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
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Returns every row whose Id_Logs equals the argument. When nothing matches, the result is
        /// an empty list.
        /// </summary>
        public List<MJ_Master_Lecturas> listaPorId_Logs(int Id_Logs)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            List<MJ_Master_Lecturas> listaElementos = new List<MJ_Master_Lecturas>();

            MJ_Master_Lecturas mj_master_lecturas;

            ValidaNullables validaNullables = new ValidaNullables();
            String sqlQuery =querySelectAllPorId_Logs(Id_Logs);
            try
            {
                DataTable dtElementos = new DataTable();

                SqlDataAdapter dataSql = new SqlDataAdapter(sqlQuery, sqlCon);
                dataSql.Fill(dtElementos);
                foreach (DataRow row in dtElementos.Rows)
                {
                    mj_master_lecturas = new MJ_Master_Lecturas();

                    mj_master_lecturas.Id_logs = validaNullables.intd(row, "Id_Logs");
                    mj_master_lecturas.Fecha_hora = validaNullables.datetimed(row, "Fecha_Hora");
                    mj_master_lecturas.Lectura = validaNullables.intv(row, "Lectura");

                    listaElementos.Add(mj_master_lecturas);
                }
                return listaElementos;
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        /// <summary>
        /// This overload takes no log id. Its two ints are row bounds handed to the paging builder
        /// together with the column name "Id_Logs". A call with one int resolves to the overload
        /// above, and a call with two ints resolves to this one.
        /// </summary>
        public List<MJ_Master_Lecturas> listaPorId_Logs(int filaInicio,int filaFin)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            List<MJ_Master_Lecturas> listaElementos = new List<MJ_Master_Lecturas>();

            MJ_Master_Lecturas mj_master_lecturas;

            ValidaNullables validaNullables = new ValidaNullables();
            String sqlQuery = querySelectAllPaginadoPorId_Logs(filaInicio,filaFin);
            try
            {
                DataTable dtElementos = new DataTable();

                SqlDataAdapter dataSql = new SqlDataAdapter(sqlQuery, sqlCon);
                dataSql.Fill(dtElementos);
                foreach (DataRow row in dtElementos.Rows)
                {
                    mj_master_lecturas = new MJ_Master_Lecturas();

                    mj_master_lecturas.Id_logs = validaNullables.intd(row, "Id_Logs");
                    mj_master_lecturas.Fecha_hora = validaNullables.datetimed(row, "Fecha_Hora");
                    mj_master_lecturas.Lectura = validaNullables.intv(row, "Lectura");

                    listaElementos.Add(mj_master_lecturas);
                }
                return listaElementos;
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Updates the row or rows matching both the model's Id_Logs and its Fecha_Hora. To move a
        /// reading to a different timestamp, delete it and insert it again, because the new date
        /// also serves as the lookup key.
        /// </summary>
        public void actualizarPorIdLogFecha(MJ_Master_Lecturas mj_master_lecturas)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            String sqlQuery = queryActualizarPorIdLogFecha(mj_master_lecturas);
            try
            {
                var command = new SqlCommand(sqlQuery, sqlCon);
                command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Deletes only the rows matching both the log id and the exact timestamp given.
        /// </summary>
        public void eliminarPorIdLogFecha(int idlog, System.DateTime fecha)
        {

            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            String sqlQuery = queryEliminarPorIdLogFecha(idlog,fecha);
            SqlCommand command = new SqlCommand(sqlQuery, sqlCon);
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
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Returns the readings of one log whose Fecha_hora lies in the range given by fecha1 and
        /// fecha2. The builder receives both dates, and an empty result comes back as an empty
        /// list.
        /// </summary>
        public List<MJ_Master_Lecturas> listaDeLecturasPorIdLogEntreFechas(int idlog, System.DateTime fecha1, System.DateTime fecha2)
        {
            SqlConnection sqlCon = new DataAccessManager().GetConnection1();
            List<MJ_Master_Lecturas> listaElementos = new List<MJ_Master_Lecturas>();

            MJ_Master_Lecturas mj_master_lecturas;

            ValidaNullables validaNullables = new ValidaNullables();
            String sqlQuery = queryListaLecturasEntreFechas(idlog,fecha1,fecha2);
            try
            {
                DataTable dtElementos = new DataTable();

                SqlDataAdapter dataSql = new SqlDataAdapter(sqlQuery, sqlCon);
                dataSql.Fill(dtElementos);
                foreach (DataRow row in dtElementos.Rows)
                {
                    mj_master_lecturas = new MJ_Master_Lecturas();

                    mj_master_lecturas.Id_logs = validaNullables.intd(row, "Id_Logs");
                    mj_master_lecturas.Fecha_hora = validaNullables.datetimed(row, "Fecha_Hora");
                    mj_master_lecturas.Lectura = validaNullables.intv(row, "Lectura");

                    listaElementos.Add(mj_master_lecturas);
                }
                return listaElementos;
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }

        }
        
        
        

        /// <summary>
        /// The values are appended in column order Id_Logs, Fecha_hora, Lectura, with no column
        /// names, so this order has to follow the builder's insert layout. Only the last value gets
        /// true as its first flag, and a new column would need the same pattern kept.
        /// </summary>
        private String queryAgregar(MJ_Master_Lecturas mj_master_lecturas)
        {
            var createQuery = new CreaQueryInsert();
            StringBuilder query = new StringBuilder();
            query.Append(createQuery.SetStart("[dbo].[Master_Lecturas]"));
            query.Append(createQuery.setInt(mj_master_lecturas.Id_logs,false,false));
            query.Append(createQuery.setDateYMD(mj_master_lecturas.Fecha_hora,false,false));
            query.Append(createQuery.setInt(mj_master_lecturas.Lectura,true,false));
            query.Append(createQuery.setEnd());
            return query.ToString();
        }

        private String queryObtenerPorId_Logs(int Id_Logs)
        {
            var queryGetById = new CreaQueryObtenerPor();
            return queryGetById.setQuery("[dbo].[Master_Lecturas]","Id_Logs",Id_Logs);
        }

        private String querySelectAll()
        {
            var querySelectAll = new CreaQuerySelect();
            return querySelectAll.setQuery("[dbo].[Master_Lecturas]");
        }

        /// <summary>
        /// As in the insert, only the last SET entry gets true as its first flag. The WHERE clause
        /// is appended last with the model's Id_Logs.
        /// </summary>
        private String queryActualizar(MJ_Master_Lecturas mj_master_lecturas)
        {
            StringBuilder query = new StringBuilder();
            var queryUpdateToRow = new CreaQueryUpdate();
            query.Append(queryUpdateToRow.setStart("[dbo].[Master_Lecturas] ",false));
            query.Append(queryUpdateToRow.setInt("Id_Logs",mj_master_lecturas.Id_logs,false,true));
            query.Append(queryUpdateToRow.setDateYMD("Fecha_Hora",mj_master_lecturas.Fecha_hora,false,true));
            query.Append(queryUpdateToRow.setInt("Lectura",mj_master_lecturas.Lectura,true,false));
            query.Append(queryUpdateToRow.setWhere("Id_Logs",mj_master_lecturas.Id_logs));
            return query.ToString();
        }
        
        private String queryElimnarPorId_Logs(int Id_Logs)
        {
            var deleteQuery = new CreaQueryEliminar();
            return deleteQuery.setQuery("[dbo].[Master_Lecturas]","Id_Logs",Id_Logs);
        }

        private String querySelectAllPorId_Logs(int Id_Logs)
        {
            CreaQuerySelectAllWhere selectAllQuery = new CreaQuerySelectAllWhere();
            return selectAllQuery.setQuery("[dbo].[Master_Lecturas]","Id_Logs",Id_Logs);
        }

        private String querySelectAllPaginadoPorId_Logs(int filaInicio,int filaFin)
        {
            CreaQuerySelectPaginado selectAllQuery = new CreaQuerySelectPaginado();
            return selectAllQuery.setQuery("[dbo].[Master_Lecturas]","Id_Logs", filaInicio, filaFin);
        }

        /// <summary>
        /// Uses the list-style update builder. Its Where and AND calls record the conditions on the
        /// builder object instead of returning text, and setWhere() then emits them, so both calls
        /// must come before setWhere().
        /// </summary>
        private String queryActualizarPorIdLogFecha(MJ_Master_Lecturas mj_master_lecturas)
        {
            StringBuilder query = new StringBuilder();
            var queryUpdateToRow = new CreaQueryUpdateLista();
            query.Append(queryUpdateToRow.setStart("[dbo].[Master_Lecturas] ",false));
            query.Append(queryUpdateToRow.setInt("Id_Logs",mj_master_lecturas.Id_logs,false,true));
            query.Append(queryUpdateToRow.setDateYMD("Fecha_Hora",mj_master_lecturas.Fecha_hora,false,true));
            query.Append(queryUpdateToRow.setInt("Lectura",mj_master_lecturas.Lectura,true,false));
            // The Where call comes first and the AND call second, so both conditions are already
            // recorded when setWhere() is appended.
            queryUpdateToRow.Where("Id_Logs",mj_master_lecturas.Id_logs);
            queryUpdateToRow.AND("Fecha_Hora",mj_master_lecturas.Fecha_hora);
            query.Append(queryUpdateToRow.setWhere());
            return query.ToString();
        }

        private String queryObtenrPorIdLogFecha(int idLog, System.DateTime fecha)
        {
            var queryGetById = new CreaQueryPorVariableFecha();
            return queryGetById.setQuery("[dbo].[Master_Lecturas]", "Id_Logs", idLog,"Fecha_hora",fecha);
        }

        /// <summary>
        /// As with the update, the conditions are recorded on the builder first. setQuery then
        /// builds the final DELETE text for the table.
        /// </summary>
        private String queryEliminarPorIdLogFecha(int idlog,DateTime fecha)
        {
            CreaQueryEliminarLista query = new CreaQueryEliminarLista();
            query.where("Id_Logs", idlog);
            query.and("Fecha_Hora", fecha, false);            
            return query.setQuery("[dbo].[Master_Lecturas]");
        }

        /// <summary>
        /// The table name, filter column, log id, date column and both dates all go to a single
        /// builder call that returns the complete SELECT text.
        /// </summary>
        private String queryListaLecturasEntreFechas(int idlog, System.DateTime fecha1, System.DateTime fecha2)
        {
            var querySelectAll = new CreaQueryPorValiableEntreDosFechas();
            return querySelectAll.setQuery("[dbo].[Master_Lecturas]", "Id_Logs", idlog, "Fecha_hora", fecha1, fecha2);
        }
        
    }
}
