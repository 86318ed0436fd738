/*
 * Reads and writes rows of the [dbo].[Alarmas_Mto] table for the MJ_Alarmas_Mto model. Each public
 * method takes its own connection from DataAccessManager, gets its SQL from a private query
 * method, runs it, and closes the connection in a finally block, so calls share no connection or
 * state. Inserts and updates send the same fifteen parameters, filled by parametrosAlarma.
 * Lookups, deletes and listings take their SQL from the Crea* query builders. Read methods load
 * the result into a DataTable and copy each row, field by field, into a new model through
 * ValidaNullables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;
namespace DAO.DAOJ
{
    /// <summary>
    /// Holds no fields, so each method call stands alone; all knowledge of the table's SQL sits in
    /// the private query methods at the end of the class.
    /// </summary>
    public class DAOJ_Alarmas_Mto : IDAOJ_Alarmas_Mto
    {
        #region CRUD
      
        /// <summary>
        /// Inserts one row built from the model. The INSERT has no column list, so values land by
        /// position (see queryAgregar). A SqlException is written to the debug output with the
        /// class name and message and then rethrown; any other failure is rethrown as is. The
        /// connection is closed in every case.
        /// </summary>
        public void agregar(MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            string query = this.queryAgregar(mj_alarmas_mto);
            try
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                this.parametrosAlarma(cmd, mj_alarmas_mto);
                // ExecuteNonQuery needs an open connection, so this depends on GetConnection1
                // returning one already open. The affected-row count it returns is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                Debug.WriteLine("Error de sql en " + this.GetType().Name + " " + e.Message);
                throw e;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }

        /// <summary>
        /// Overwrites every column of the row whose Id_evento matches the model's. It reuses
        /// parametrosAlarma, so insert and update send identical values. If no row has that
        /// Id_evento, nothing changes and no error is raised, because the affected count is
        /// ignored.
        /// </summary>
        public void actualizar(MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            string query = this.queryActualizar(mj_alarmas_mto);
            SqlCommand cmd = new SqlCommand(query, conn);
            this.parametrosAlarma(cmd, mj_alarmas_mto);

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { conn.Close(); }

        }

        /// <summary>
        /// Returns every row of the table as a new list, with one fresh model per row; an empty
        /// table gives an empty list, not null. The same fifteen-column mapping is repeated in
        /// obtenerPorIdEvento, listaPorIdEvento and listaPaginadaPorIdEvento, so a column that is
        /// added or renamed must be changed in all four places.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas_Mto> lista()
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas_Mto> listaAlarmas_Mto = new List<MODELS.ModelosJ.MJ_Alarmas_Mto>();
            MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto;
            ValidaNullables nullables = new ValidaNullables();
            string query = querySelectAll();

            try
            {

                DataTable dtAlarmasMto = new DataTable();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                // Fill opens the connection itself if it is closed, and leaves it in the state it
                // found it. The finally block still closes it either way.
                sqlAdapter.Fill(dtAlarmasMto);
                foreach (DataRow row in dtAlarmasMto.Rows)
                {

                    // A new model is needed for each row; reusing one instance would leave every
                    // list entry pointing at the last row read.
                    mj_alarmas_mto = new MODELS.ModelosJ.MJ_Alarmas_Mto();
                    mj_alarmas_mto.Id_evento = nullables.intd(row, "Id_evento");
                    mj_alarmas_mto.Id_Logs = nullables.intd(row, "Id_Logs");
                    mj_alarmas_mto.Fecha_Ap = nullables.datetimed(row, "Fecha_Ap");
                    mj_alarmas_mto.Tipo = nullables.chard(row, "Tipo");
                    mj_alarmas_mto.Id_Falla = nullables.intv(row, "Id_Falla");
                    mj_alarmas_mto.Dias_T_T = nullables.intv(row, "Dias_T_T");
                    mj_alarmas_mto.Fecha_Diag = nullables.dateTimev(row, "Fecha_Diag");
                    mj_alarmas_mto.Diagnostico = nullables.stringv(row, "Diagnostico");
                    mj_alarmas_mto.Dias_T_Diag = nullables.intv(row, "Dias_T_Diag");
                    mj_alarmas_mto.Fecha_Solucion = nullables.dateTimev(row, "Fecha_Solucion");
                    mj_alarmas_mto.Solucion = nullables.stringv(row, "Solucion");
                    mj_alarmas_mto.Dias_T_Sol = nullables.intv(row, "Dias_T_Sol");
                    mj_alarmas_mto.Total_Eventos = nullables.intv(row, "Total_Eventos");
                    mj_alarmas_mto.Fecha_Ult_Evento = nullables.dateTimev(row, "Fecha_Ult_Evento");
                    mj_alarmas_mto.Atendida = nullables.boolv(row, "Atendida");

                    listaAlarmas_Mto.Add(mj_alarmas_mto);
                }

                return listaAlarmas_Mto;

            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
            
        }
        
        /// <summary>
        /// Looks up a row by Id_evento and returns it only when exactly one row matches. Zero
        /// matches and several matches both return null, with a debug message that tells the two
        /// apart, so callers must test for null rather than expect an exception.
        /// </summary>
        public MODELS.ModelosJ.MJ_Alarmas_Mto obtenerPorIdEvento(int id_Evento)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();

            DataTable dt_obtenerPor = new DataTable();
            string query = this.queryObtenerPorIdEvento(id_Evento);
            MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto = new MODELS.ModelosJ.MJ_Alarmas_Mto();
            ValidaNullables nullables = new ValidaNullables();
            try
            {
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dt_obtenerPor);

                int returnCount = dt_obtenerPor.Rows.Count;

                // Example: an id that matches two rows gives returnCount 2, so this branch is
                // skipped and the next one returns null.
                if (dt_obtenerPor != null && returnCount == 1)
                {
                    DataRow row = dt_obtenerPor.Rows[0];

                    mj_alarmas_mto.Id_evento = nullables.intd(row, "Id_evento");
                    mj_alarmas_mto.Id_Logs = nullables.intd(row, "Id_Logs");
                    mj_alarmas_mto.Fecha_Ap = nullables.datetimed(row, "Fecha_Ap");
                    mj_alarmas_mto.Tipo = nullables.chard(row, "Tipo");
                    mj_alarmas_mto.Id_Falla = nullables.intv(row, "Id_Falla");
                    mj_alarmas_mto.Dias_T_T = nullables.intv(row, "Dias_T_T");
                    mj_alarmas_mto.Fecha_Diag = nullables.dateTimev(row, "Fecha_Diag");
                    mj_alarmas_mto.Diagnostico = nullables.stringv(row, "Diagnostico");
                    mj_alarmas_mto.Dias_T_Diag = nullables.intv(row, "Dias_T_Diag");
                    mj_alarmas_mto.Fecha_Solucion = nullables.dateTimev(row, "Fecha_Solucion");
                    mj_alarmas_mto.Solucion = nullables.stringv(row, "Solucion");
                    mj_alarmas_mto.Dias_T_Sol = nullables.intv(row, "Dias_T_Sol");
                    mj_alarmas_mto.Total_Eventos = nullables.intv(row, "Total_Eventos");
                    mj_alarmas_mto.Fecha_Ult_Evento = nullables.dateTimev(row, "Fecha_Ult_Evento");
                    mj_alarmas_mto.Atendida = nullables.boolv(row, "Atendida");
                }
                else if (returnCount > 1)
                {
                    Debug.WriteLine("Hay mas de un registro");
                    return null;
                }
                else if (returnCount < 1)
                {
                    Debug.WriteLine("No hay registros");
                    return null;
                }

                // Reached only when the count is exactly 1, since both other counts return early.
                return mj_alarmas_mto;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }

        /// <summary>
        /// MAX over an empty table yields a single row holding NULL. That DBNull is read as 0, so
        /// an empty table returns 0.
        /// </summary>
        public int maximoIdEvento()
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();

            int maxEvento;
            string query = querymaximoIdEvento();
            DataTable dtmaximoEvento = new DataTable();


            try
            {
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dtmaximoEvento);
                DataRow row = dtmaximoEvento.Rows[0];

                // Example: with ids 3, 7 and 12 stored, MaxEvento is 12. Convert.ToInt32 accepts
                // whatever integer type the column comes back as.
                maxEvento = row["MaxEvento"] == DBNull.Value ? 0 : Convert.ToInt32(row["MaxEvento"]);
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); } 
            return maxEvento;
        }

        /// <summary>
        /// Deletes by Id_evento with the statement that CreaQueryEliminar builds for this table and
        /// column. An id with no rows deletes nothing and raises no error, since the affected count
        /// is not checked.
        /// </summary>
        public void eliminarPorIdEvento(int id_Evento)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();

            string query = this.queryElimnarPorIdEvento(id_Evento);
            SqlCommand cmd = new SqlCommand(query, conn);

            try
            {

                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }           
        }

        /// <summary>
        /// Same as lista, but filtered by Id_evento through CreaQuerySelectAllWhere; no match gives
        /// an empty list. Unlike obtenerPorIdEvento, several matches are all returned instead of
        /// turning into null.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas_Mto> listaPorIdEvento(int id_evento)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas_Mto> listaAlarmas_Mto = new List<MODELS.ModelosJ.MJ_Alarmas_Mto>();
            MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto;
            ValidaNullables nullables = new ValidaNullables();
            string query = querySelectAllPorIdEvento(id_evento);

            try
            {
                DataTable dtAlarmasMto = new DataTable();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dtAlarmasMto);
                foreach (DataRow row in dtAlarmasMto.Rows)
                {

                    mj_alarmas_mto = new MODELS.ModelosJ.MJ_Alarmas_Mto();
                    mj_alarmas_mto.Id_evento = nullables.intd(row, "Id_evento");
                    mj_alarmas_mto.Id_Logs = nullables.intd(row, "Id_Logs");
                    mj_alarmas_mto.Fecha_Ap = nullables.datetimed(row, "Fecha_Ap");
                    mj_alarmas_mto.Tipo = nullables.chard(row, "Tipo");
                    mj_alarmas_mto.Id_Falla = nullables.intv(row, "Id_Falla");
                    mj_alarmas_mto.Dias_T_T = nullables.intv(row, "Dias_T_T");
                    mj_alarmas_mto.Fecha_Diag = nullables.dateTimev(row, "Fecha_Diag");
                    mj_alarmas_mto.Diagnostico = nullables.stringv(row, "Diagnostico");
                    mj_alarmas_mto.Dias_T_Diag = nullables.intv(row, "Dias_T_Diag");
                    mj_alarmas_mto.Fecha_Solucion = nullables.dateTimev(row, "Fecha_Solucion");
                    mj_alarmas_mto.Solucion = nullables.stringv(row, "Solucion");
                    mj_alarmas_mto.Dias_T_Sol = nullables.intv(row, "Dias_T_Sol");
                    mj_alarmas_mto.Total_Eventos = nullables.intv(row, "Total_Eventos");
                    mj_alarmas_mto.Fecha_Ult_Evento = nullables.dateTimev(row, "Fecha_Ult_Evento");
                    mj_alarmas_mto.Atendida = nullables.boolv(row, "Atendida");

                    listaAlarmas_Mto.Add(mj_alarmas_mto);
                }

                return listaAlarmas_Mto;

            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }

        /// <summary>
        /// Returns one page of rows. filaInicio and filaFin go unchanged to
        /// CreaQuerySelectPaginado, with Id_evento as the column, so that builder decides whether
        /// the bounds are inclusive and how rows are ordered.
        /// </summary>
        public List<MODELS.ModelosJ.MJ_Alarmas_Mto> listaPaginadaPorIdEvento(int filaInicio, int filaFin)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            List<MODELS.ModelosJ.MJ_Alarmas_Mto> listaAlarmas_Mto = new List<MODELS.ModelosJ.MJ_Alarmas_Mto>();
            MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto;
            ValidaNullables nullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdEvento(filaInicio, filaFin);

            try
            {

                DataTable dtAlarmasMto = new DataTable();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dtAlarmasMto);
                foreach (DataRow row in dtAlarmasMto.Rows)
                {

                    mj_alarmas_mto = new MODELS.ModelosJ.MJ_Alarmas_Mto();
                    mj_alarmas_mto.Id_evento = nullables.intd(row, "Id_evento");
                    mj_alarmas_mto.Id_Logs = nullables.intd(row, "Id_Logs");
                    mj_alarmas_mto.Fecha_Ap = nullables.datetimed(row, "Fecha_Ap");
                    mj_alarmas_mto.Tipo = nullables.chard(row, "Tipo");
                    mj_alarmas_mto.Id_Falla = nullables.intv(row, "Id_Falla");
                    mj_alarmas_mto.Dias_T_T = nullables.intv(row, "Dias_T_T");
                    mj_alarmas_mto.Fecha_Diag = nullables.dateTimev(row, "Fecha_Diag");
                    mj_alarmas_mto.Diagnostico = nullables.stringv(row, "Diagnostico");
                    mj_alarmas_mto.Dias_T_Diag = nullables.intv(row, "Dias_T_Diag");
                    mj_alarmas_mto.Fecha_Solucion = nullables.dateTimev(row, "Fecha_Solucion");
                    mj_alarmas_mto.Solucion = nullables.stringv(row, "Solucion");
                    mj_alarmas_mto.Dias_T_Sol = nullables.intv(row, "Dias_T_Sol");
                    mj_alarmas_mto.Total_Eventos = nullables.intv(row, "Total_Eventos");
                    mj_alarmas_mto.Fecha_Ult_Evento = nullables.dateTimev(row, "Fecha_Ult_Evento");
                    mj_alarmas_mto.Atendida = nullables.boolv(row, "Atendida");

                    listaAlarmas_Mto.Add(mj_alarmas_mto);
                }

                return listaAlarmas_Mto;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }
        #endregion

        /// <summary>
        /// Builds a positional INSERT. With no column list, the fifteen parameters must follow the
        /// table's columns in order, and every name here must also be added by parametrosAlarma.
        /// </summary>
        private string queryAgregar(MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto)
        {

            StringBuilder consulta = new StringBuilder();

            consulta.Append("INSERT INTO [dbo].[Alarmas_Mto] VALUES (");
            consulta.Append("@Id_evento, @Id_Logs, @Fecha_Ap, @Tipo, @Id_Falla, @Dias_T_T, @Fecha_Diag, @Diagnostico, ");
            consulta.Append("@Dias_T_Diag, @Fecha_Solucion, @Solucion, @Dias_T_Sol, @Total_Eventos, @Fecha_Ult_Evento, @Atendida)");
            
            return consulta.ToString();
        }

        /// <summary>
        /// Adds the fifteen parameters used by both the INSERT and the UPDATE, so each name must
        /// appear in both statements. The four date fields go through agregarParametroFecha to be
        /// typed as dates; the rest go through agregarParametro, which lets ADO.NET infer the type.
        /// </summary>
        private void parametrosAlarma(SqlCommand cmd, MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto)
        {
            agregarParametro(cmd, "@Id_evento", mj_alarmas_mto.Id_evento);
            agregarParametro(cmd, "@Id_Logs", mj_alarmas_mto.Id_Logs);
            agregarParametroFecha(cmd, "@Fecha_Ap", mj_alarmas_mto.Fecha_Ap);
            agregarParametro(cmd, "@Tipo", mj_alarmas_mto.Tipo);
            agregarParametro(cmd, "@Id_Falla", mj_alarmas_mto.Id_Falla);
            agregarParametro(cmd, "@Dias_T_T", mj_alarmas_mto.Dias_T_T);
            agregarParametroFecha(cmd, "@Fecha_Diag", mj_alarmas_mto.Fecha_Diag);
            agregarParametro(cmd, "@Diagnostico", mj_alarmas_mto.Diagnostico);
            agregarParametro(cmd, "@Dias_T_Diag", mj_alarmas_mto.Dias_T_Diag);
            agregarParametroFecha(cmd, "@Fecha_Solucion", mj_alarmas_mto.Fecha_Solucion);
            agregarParametro(cmd, "@Solucion", mj_alarmas_mto.Solucion);
            agregarParametro(cmd, "@Dias_T_Sol", mj_alarmas_mto.Dias_T_Sol);
            agregarParametro(cmd, "@Total_Eventos", mj_alarmas_mto.Total_Eventos);
            agregarParametroFecha(cmd, "@Fecha_Ult_Evento", mj_alarmas_mto.Fecha_Ult_Evento);
            agregarParametro(cmd, "@Atendida", mj_alarmas_mto.Atendida);
        }

        /// <summary>
        /// AddWithValue infers the SQL type from the runtime value. A null is swapped for
        /// DBNull.Value, because a parameter whose value is null counts as not supplied and the
        /// statement fails; DBNull.Value writes NULL to the column instead.
        /// </summary>
        private static void agregarParametro(SqlCommand cmd, string nombre, object valor)
        {
            cmd.Parameters.AddWithValue(nombre, valor ?? DBNull.Value);
        }

        /// <summary>
        /// Types the parameter as SqlDbType.Date, so only the date part is sent and any time of day
        /// in the value is dropped. Null becomes DBNull.Value, as in agregarParametro.
        /// </summary>
        private static void agregarParametroFecha(SqlCommand cmd, string nombre, object valor)
        {
            cmd.Parameters.Add(nombre, SqlDbType.Date).Value = valor ?? DBNull.Value;
        }

        /// <summary>
        /// The key column name passed here must match the Id_evento column that the mapping reads
        /// back.
        /// </summary>
        private string queryObtenerPorIdEvento(int Id_Evento)
        {
            CreaQueryObtenerPor crea_Query = new CreaQueryObtenerPor();
            return crea_Query.setQuery("[dbo].[Alarmas_Mto]", "Id_evento", Id_Evento);
        }

        /// <summary>
        /// Names the aggregate MaxEvento, which is the column maximoIdEvento reads; renaming one
        /// side requires renaming the other.
        /// </summary>
        private string querymaximoIdEvento()
        {
            string query = "SELECT MAX(Id_evento) as MaxEvento from [dbo].[Alarmas_Mto]";

            return query;
        }
        
        private string querySelectAll()
        {
            CreaQuerySelect crea_Query = new CreaQuerySelect();
            return crea_Query.setQuery("[dbo].[Alarmas_Mto]");
        }

        private string queryActualizar(MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto)
        {

            StringBuilder consulta = new StringBuilder();

            consulta.Append("UPDATE [dbo].[Alarmas_Mto] SET ");
            consulta.Append("Id_evento = @Id_evento, Id_Logs = @Id_Logs, Fecha_Ap = @Fecha_Ap, Tipo = @Tipo, ");
            consulta.Append("Id_Falla = @Id_Falla, Dias_T_T = @Dias_T_T, Fecha_Diag = @Fecha_Diag, Diagnostico = @Diagnostico, ");
            consulta.Append("Dias_t_Diag = @Dias_T_Diag, Fecha_Solucion = @Fecha_Solucion, Solucion = @Solucion, Dias_T_Sol = @Dias_T_Sol, ");
            consulta.Append("Total_Eventos = @Total_Eventos, Fecha_Ult_Evento = @Fecha_Ult_Evento, Atendida = @Atendida");

            consulta.Append(" WHERE Id_evento = @Id_evento");

            return consulta.ToString();
        }

        private string queryElimnarPorIdEvento(int Id_evento)
        {
            CreaQueryEliminar crea_query = new CreaQueryEliminar();
            return crea_query.setQuery("[dbo].[Alarmas_Mto]", "Id_evento", Id_evento);
        }

        private string querySelectAllPorIdEvento(int id_evento)
        {
            CreaQuerySelectAllWhere crea_query = new CreaQuerySelectAllWhere();
            return crea_query.setQuery("[dbo].[Alarmas_Mto]", "Id_evento", id_evento);
        }

        /// <summary>
        /// Used only by listaPaginadaPorIdEvento; the page bounds are forwarded without any checks
        /// here.
        /// </summary>
        private string querySelectAllPaginadoPorIdEvento(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado crea_query = new CreaQuerySelectPaginado();
            return crea_query.setQuery("[dbo].[Alarmas_Mto]","Id_evento", filaInicio, filaFin);
        }
    }
}
