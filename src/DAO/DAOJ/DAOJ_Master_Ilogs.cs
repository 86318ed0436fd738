/*
 * Reads and writes rows of the [dbo].[Master_Ilogs] table, each holding Id_Logs, Fecharegistro and
 * Estatus, as MJ_Master_Ilogs objects. Each public method gets its own connection from
 * DataAccessManager, builds SQL through a private builder in the QUERYS region, runs it and closes
 * the connection in finally. Any error is passed on to the caller. ObtenerMaximoIdlogs is the one
 * method with its SQL written inline; it returns the largest Id_Logs, or null for an empty table.
 * Nothing is stored between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace DAO.DAOJ
{
    using MODELS.ModelosJ;
    using DAO.StandardServices.ParaBaseDeDatos;
    public class DAOJ_Master_Ilogs : IDAOJ_Master_Ilogs
    {
        /// <summary>
        /// Writes Id_logs along with the other two columns, so the stored key is whatever the model
        /// holds; ExecuteNonQuery needs the connection from GetConnection1 to be open already.
        /// </summary>
        public void agregar(MJ_Master_Ilogs mj_master_ilogs)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_master_ilogs);
            try
            {

                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();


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
        /// Rewrites Fecharegistro and Estatus of the row whose Id_Logs matches the model; Id_Logs
        /// is set to its own value, so the key does not change.
        /// </summary>
        public void actualizar(MJ_Master_Ilogs mj_master_ilogs)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_master_ilogs);
            SqlCommand cmd = new SqlCommand(query, conn);

            try
            {
                cmd.ExecuteNonQuery();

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
        /// Returns all rows as a new list; an empty table gives an empty list, not null.
        /// </summary>
        public List<MJ_Master_Ilogs> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = querySelectAll();
            List<MJ_Master_Ilogs> listaRegistros = new List<MJ_Master_Ilogs>();
            MJ_Master_Ilogs mj_master_ilogs;
            ValidaNullables validaNullables = new ValidaNullables();

            try
            {

                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                foreach (DataRow dr in dataTable.Rows)
                {
                    mj_master_ilogs = new MJ_Master_Ilogs();

                    // This three-column mapping recurs in listaporEstatus, obtenerPorId_Logs and
                    // both listaPorId_Logs overloads, so change them together, along with
                    // queryAgregar and queryActualizar.
                    mj_master_ilogs.Id_logs = validaNullables.intd(dr, "Id_Logs");
                    mj_master_ilogs.Fecharegistro = validaNullables.datetimed(dr, "Fecharegistro");
                    mj_master_ilogs.Estatus = validaNullables.chard(dr, "Estatus");

                    listaRegistros.Add(mj_master_ilogs);
                }

                return listaRegistros;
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
        /// Uses the same builder as obtenerPorId_Logs, filtering on Estatus with a string. It keeps
        /// every matching row instead of requiring exactly one, and no match gives an empty list.
        /// </summary>
        public List<MJ_Master_Ilogs> listaporEstatus(string estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Ilogs> listaRegistros = new List<MJ_Master_Ilogs>();
            MJ_Master_Ilogs mj_master_ilogs;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectPorEstatus(estatus);


            try
            {

                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                foreach (DataRow dr in dataTable.Rows)
                {
                    mj_master_ilogs = new MJ_Master_Ilogs();

                    mj_master_ilogs.Id_logs = validaNullables.intd(dr, "Id_Logs");
                    mj_master_ilogs.Fecharegistro = validaNullables.datetimed(dr, "Fecharegistro");
                    mj_master_ilogs.Estatus = validaNullables.chard(dr, "Estatus");

                    listaRegistros.Add(mj_master_ilogs);
                }


                return listaRegistros;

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
        /// Returns the model only for exactly one matching row; no row or several rows both return
        /// null.
        /// </summary>
        public MJ_Master_Ilogs obtenerPorId_Logs(int Id_Logs)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            string query = queryObtenerPorId_Logs(Id_Logs);
            MJ_Master_Ilogs mj_master_ilogs = new MJ_Master_Ilogs();
            ValidaNullables validaNullables = new ValidaNullables();

            try
            {

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                int contador = dataTable.Rows.Count;
                if (dataTable != null && contador == 1)
                {
                    DataRow datarow = dataTable.Rows[0];

                    mj_master_ilogs.Id_logs = validaNullables.intd(datarow, "Id_Logs");
                    mj_master_ilogs.Fecharegistro = validaNullables.datetimed(datarow, "Fecharegistro");
                    mj_master_ilogs.Estatus = validaNullables.chard(datarow, "Estatus");

                }
                else if(contador > 1)
                {

                    return null;
                
                }
                else if (contador < 1)
                {
                    return null;
                }



                return mj_master_ilogs;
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
        /// MAX without GROUP BY yields one row even on an empty table, so the count test normally
        /// passes, and the starting 0 is returned only if it does not.
        /// </summary>
        public Nullable<int> ObtenerMaximoIdlogs()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            string query = "select max(Id_Logs) as MaximoIdLog from Master_Ilogs";
            Nullable <int> maximoId = 0;

            try
            {

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                int contador = dataTable.Rows.Count;
                if (dataTable != null && contador == 1)
                {

                    // On an empty table the value is DBNull, whose ToString is an empty string, so
                    // the result is null. Otherwise the text is parsed, so a largest Id_Logs of 57
                    // returns 57.
                    if (dataTable.Rows[0].ItemArray[0].ToString() != "")
                        maximoId = int.Parse(dataTable.Rows[0].ItemArray[0].ToString());
                    else
                        maximoId = null;

                }
                return maximoId;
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
        /// Deletes by Id_Logs; a key with no match removes nothing without an error, and both catch
        /// blocks only rethrow.
        /// </summary>
        public void eliminarPorId_Logs(int Id_Logs)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorId_Logs(Id_Logs);
            SqlCommand cmd = new SqlCommand(query, conn);


            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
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
        /// Returns the matches for Id_Logs as a list: no match is an empty list, and several
        /// matches are all kept rather than turned into null as in obtenerPorId_Logs.
        /// </summary>
        public List<MJ_Master_Ilogs> listaPorId_Logs(int Id_Logs)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Ilogs> listaRegistros = new List<MJ_Master_Ilogs>();
            MJ_Master_Ilogs mj_master_ilogs;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorId_Logs(Id_Logs);


            try
            {

                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                foreach (DataRow dr in dataTable.Rows)
                {
                    mj_master_ilogs = new MJ_Master_Ilogs();

                    mj_master_ilogs.Id_logs = validaNullables.intd(dr, "Id_Logs");
                    mj_master_ilogs.Fecharegistro = validaNullables.datetimed(dr, "Fecharegistro");
                    mj_master_ilogs.Estatus = validaNullables.chard(dr, "Estatus");

                    listaRegistros.Add(mj_master_ilogs);
                }


                return listaRegistros;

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
        /// Takes a row range rather than a key, despite sharing the name. The bounds go to the
        /// paging builder with Id_Logs as its column, and the window comes back mapped like lista.
        /// </summary>
        public List<MJ_Master_Ilogs> listaPorId_Logs(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Ilogs> listaRegistros = new List<MJ_Master_Ilogs>();
            MJ_Master_Ilogs mj_master_ilogs;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorId_Logs(filaInicio, filaFin);


            try
            {

                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                foreach (DataRow dr in dataTable.Rows)
                {
                    mj_master_ilogs = new MJ_Master_Ilogs();

                    mj_master_ilogs.Id_logs = validaNullables.intd(dr, "Id_Logs");
                    mj_master_ilogs.Fecharegistro = validaNullables.datetimed(dr, "Fecharegistro");
                    mj_master_ilogs.Estatus = validaNullables.chard(dr, "Estatus");

                    listaRegistros.Add(mj_master_ilogs);
                }


                return listaRegistros;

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
        #region QUERYS
        /// <summary>
        /// Values are appended without column names, so the order Id_logs, Fecharegistro, Estatus
        /// decides where each one lands; only the last setter carries the true flag.
        /// </summary>
        private string queryAgregar(MJ_Master_Ilogs mj_master_ilogs)
        {
            CreaQueryInsert queryInsert = new CreaQueryInsert();
            StringBuilder SbQuery = new StringBuilder();

            SbQuery.Append(queryInsert.SetStart("[dbo].[Master_Ilogs]"));
            SbQuery.Append(queryInsert.setInt(mj_master_ilogs.Id_logs));
            SbQuery.Append(queryInsert.setDateYMD(mj_master_ilogs.Fecharegistro));
            SbQuery.Append(queryInsert.setChar(mj_master_ilogs.Estatus, true));
            SbQuery.Append(queryInsert.setEnd());


            return SbQuery.ToString();
        }
        /// <summary>
        /// Columns are named here, and Id_Logs is both set and used in setWhere with the same
        /// value; Estatus is the last setter and carries the true flag.
        /// </summary>
        private string queryActualizar(MJ_Master_Ilogs mj_master_ilogs)
        {
            StringBuilder SbQuery = new StringBuilder();
            CreaQueryUpdate queryUpdate = new CreaQueryUpdate();

            SbQuery.Append(queryUpdate.setStart("[dbo].[Master_Ilogs] ", false));
            SbQuery.Append(queryUpdate.setInt("Id_Logs", mj_master_ilogs.Id_logs));
            SbQuery.Append(queryUpdate.setDateYMD("FechaRegistro", mj_master_ilogs.Fecharegistro));
            SbQuery.Append(queryUpdate.setChar("Estatus", mj_master_ilogs.Estatus, true));
            SbQuery.Append(queryUpdate.setWhere("Id_Logs", mj_master_ilogs.Id_logs));

            return SbQuery.ToString();
        }
        private string queryObtenerPorId_Logs(int Id_Logs)
        {
            CreaQueryObtenerPor queryObtenerPor = new CreaQueryObtenerPor();
            return queryObtenerPor.setQuery("[dbo].[Master_Ilogs]", "Id_Logs", Id_Logs);
        }
        private string querySelectAll()
        {
            CreaQuerySelect queryAdd = new CreaQuerySelect();
            return queryAdd.setQuery("[dbo].[Master_Ilogs]");


        }
        /// <summary>
        /// Passes the Estatus filter as a string to the same builder that queryObtenerPorId_Logs
        /// uses with an int key.
        /// </summary>
        private string querySelectPorEstatus(string estatus)
        {
            CreaQueryObtenerPor queryAdd = new CreaQueryObtenerPor();
            return queryAdd.setQuery("[dbo].[Master_Ilogs]","Estatus",estatus);


        }
        private string queryElimnarPorId_Logs(int Id_Logs)
        {
            CreaQueryEliminar queryEliminar = new CreaQueryEliminar();
            return queryEliminar.setQuery("[dbo].[Master_Ilogs]", "Id_Logs", Id_Logs);
        }
        private string querySelectAllPorId_Logs(int Id_Logs)
        {
            CreaQuerySelectAllWhere queryAdd = new CreaQuerySelectAllWhere();
            return queryAdd.setQuery("[dbo].[Master_Ilogs]", "Id_Logs", Id_Logs);
        }
        private string querySelectAllPaginadoPorId_Logs(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado queryAdd = new CreaQuerySelectPaginado();
            return queryAdd.setQuery("[dbo].[Master_Ilogs]", "Id_Logs", filaInicio, filaFin);
        }
        #endregion
    }
}
