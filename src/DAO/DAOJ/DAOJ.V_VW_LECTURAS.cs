/*
 * Reads rows of the database view [dbo].[VW_LECTURAS] into MJV_VW_LECTURAS objects: the whole
 * view, the rows matching one Id_Logs value, a single row by Id_Logs, or a window of rows between
 * two row bounds. Every public method follows the same path. A private helper builds the SQL text
 * with a query-builder class, a SqlDataAdapter fills a DataTable over a connection from
 * DataAccessManager, and each row is copied field by field through ValidaNullables readers. No
 * state is shared between calls, and each method opens and closes its own connection, so the
 * methods can be called in any order.
 */
using MODELS.ModelosJ;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using DAO.StandardServices;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields, so an instance can be reused or recreated freely; every working object is
    /// created inside the method that uses it.
    /// </summary>
    public class DAOJV_VW_LECTURAS : IDAOJV_VW_LECTURAS
    {
        /// <summary>
        /// Returns every row of the view in the order the adapter delivers them. An empty view
        /// gives an empty list, never null.
        /// </summary>
        public List<MJV_VW_LECTURAS> lista()
        {
            // The connection is taken before the try block, so if GetConnection1 throws there is
            // nothing for the finally block to close.
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            List<MJV_VW_LECTURAS> listaDevolver = new List<MJV_VW_LECTURAS>();
            MJV_VW_LECTURAS vw;
            ValidaNullables validaNullables = new ValidaNullables();
            string queryString = querySelectAll();
            try
            {
                DataTable pTable = new DataTable();
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                // Fill opens the connection if it is closed and leaves it in the state it found
                // it. The Close in the finally block therefore also covers a connection that
                // GetConnection1 returned already open.
                pAdapter.Fill(pTable);
                foreach (DataRow registro in pTable.Rows)
                {
                    vw = new MJV_VW_LECTURAS();

                    // Id_Logs and Fecha_Hora use the d variants of the ValidaNullables readers,
                    // and the other six columns use the v variants. When adding a column, pick the
                    // reader that matches the property's type and spell the column string exactly
                    // as the view names it.
                    vw.Id_logs = validaNullables.intd(registro, "Id_Logs");
                    vw.Fecha_hora = validaNullables.datetimed(registro, "Fecha_Hora");
                    vw.Lectura = validaNullables.intv(registro, "Lectura");
                    vw.Fecha_ant = validaNullables.datetimev(registro, "Fecha_Ant");
                    vw.Lectura_ant= validaNullables.intv(registro, "Lectura_Ant");
                    vw.Consumo = validaNullables.intv(registro, "Consumo");
                    vw.Fecha_pos = validaNullables.datetimev(registro, "Fecha_Pos");
                    vw.Lectura_pos = validaNullables.intv(registro, "Lectura_Pos");
                    
                    listaDevolver.Add(vw);
                }
                return listaDevolver;
            }
            catch
            {
                // Any database or mapping error reaches the caller unchanged, and the finally
                // block closes the connection first.
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// Returns a populated object only when the query yields exactly one row. With zero rows,
        /// or with more than one (for example two rows sharing Id_Logs 5), it returns null, so
        /// callers must test for null rather than inspect field values.
        /// </summary>
        public MJV_VW_LECTURAS obtenerPorId_Logs(int Id_Logs)
        {
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            DataTable pTable = new DataTable();
            string queryString = queryObtenerPorId_Logs(Id_Logs);
            // Created before the query but returned only on the one-row path; both null paths
            // discard it.
            MJV_VW_LECTURAS vw = new MJV_VW_LECTURAS();
            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                pAdapter.Fill(pTable);
                int n = pTable.Rows.Count;
                if (pTable != null && n == 1)
                {

                    DataRow registro = pTable.Rows[0];

                    vw.Id_logs = validaNullables.intd(registro, "Id_Logs");
                    vw.Fecha_hora = validaNullables.datetimed(registro, "Fecha_Hora");
                    vw.Lectura = validaNullables.intv(registro, "Lectura");
                    vw.Fecha_ant = validaNullables.datetimev(registro, "Fecha_Ant");
                    vw.Lectura_ant = validaNullables.intv(registro, "Lectura_Ant");
                    vw.Consumo = validaNullables.intv(registro, "Consumo");
                    vw.Fecha_pos = validaNullables.datetimev(registro, "Fecha_Pos");
                    vw.Lectura_pos = validaNullables.intv(registro, "Lectura_Pos");

                }
                else if (n > 1)
                {
                    return null;
                }
                else if (n < 1)
                {
                    return null;
                }
                return vw;
            }
            catch
            {
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// Uses the same mapping as lista, limited to rows whose Id_Logs matches the argument in
        /// the text CreaQuerySelectAllWhere builds. No match gives an empty list, and duplicate
        /// matches are all kept.
        /// </summary>
        public List<MJV_VW_LECTURAS> listaPorId_Logs(int Id_Logs)
        {
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            List<MJV_VW_LECTURAS> listaDevolver = new List<MJV_VW_LECTURAS>();
            MJV_VW_LECTURAS vw;
            ValidaNullables validaNullables = new ValidaNullables();
            string queryString = querySelectAllPorId_Logs(Id_Logs);
            try
            {
                DataTable pTable = new DataTable();
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                pAdapter.Fill(pTable);
                foreach (DataRow registro in pTable.Rows)
                {
                    vw = new MJV_VW_LECTURAS();

                    vw.Id_logs = validaNullables.intd(registro, "Id_Logs");
                    vw.Fecha_hora = validaNullables.datetimed(registro, "Fecha_Hora");
                    vw.Lectura = validaNullables.intv(registro, "Lectura");
                    vw.Fecha_ant = validaNullables.datetimev(registro, "Fecha_Ant");
                    vw.Lectura_ant = validaNullables.intv(registro, "Lectura_Ant");
                    vw.Consumo = validaNullables.intv(registro, "Consumo");
                    vw.Fecha_pos = validaNullables.datetimev(registro, "Fecha_Pos");
                    vw.Lectura_pos = validaNullables.intv(registro, "Lectura_Pos");
                    
                    listaDevolver.Add(vw);
                }
                return listaDevolver;
            }
            catch
            {
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// This overload takes two row bounds, not an id. It does not filter on Id_Logs; instead it
        /// hands the view name, that column name and both bounds to CreaQuerySelectPaginado. Only
        /// the parameter count separates it from the one-argument version, so one argument filters
        /// and two arguments page.
        /// </summary>
        public List<MJV_VW_LECTURAS> listaPorId_Logs(int filaInicio, int filaFin)
        {
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            List<MJV_VW_LECTURAS> listaDevolver = new List<MJV_VW_LECTURAS>();
            MJV_VW_LECTURAS mJV_aux;
            ValidaNullables validaNullables = new ValidaNullables();
            string queryString = querySelectAllPaginadoPorId_Logs(filaInicio, filaFin);
            try
            {
                DataTable pTable = new DataTable();
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                pAdapter.Fill(pTable);
                foreach (DataRow registro in pTable.Rows)
                {
                    mJV_aux = new MJV_VW_LECTURAS();

                    mJV_aux.Id_logs = validaNullables.intd(registro, "Id_Logs");
                    mJV_aux.Fecha_hora = validaNullables.datetimed(registro, "Fecha_Hora");
                    mJV_aux.Lectura = validaNullables.intv(registro, "Lectura");
                    mJV_aux.Fecha_ant = validaNullables.datetimev(registro, "Fecha_Ant");
                    mJV_aux.Lectura_ant = validaNullables.intv(registro, "Lectura_Ant");
                    mJV_aux.Consumo = validaNullables.intv(registro, "Consumo");
                    mJV_aux.Fecha_pos = validaNullables.datetimev(registro, "Fecha_Pos");
                    mJV_aux.Lectura_pos = validaNullables.intv(registro, "Lectura_Pos");

                    listaDevolver.Add(mJV_aux);
                }
                return listaDevolver;
            }
            catch
            {
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// Builds the single-row lookup text used by obtenerPorId_Logs from the view, the Id_Logs
        /// column and the value.
        /// </summary>
        private string queryObtenerPorId_Logs(int Id_Logs)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[VW_LECTURAS]", "Id_Logs", Id_Logs);
        }
        /// <summary>
        /// Builds the unfiltered select used by lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[VW_LECTURAS]");
        }
        /// <summary>
        /// Builds the filter text for the one-argument listaPorId_Logs; the integer is passed to
        /// the builder unchanged.
        /// </summary>
        private string querySelectAllPorId_Logs(int Id_Logs)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[VW_LECTURAS]", "Id_Logs", Id_Logs);
        }
        /// <summary>
        /// The bounds are not checked here, so their meaning and any validation depend on
        /// CreaQuerySelectPaginado.
        /// </summary>
        private string querySelectAllPaginadoPorId_Logs(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            return query.setQuery("[dbo].[VW_LECTURAS]", "Id_Logs", filaInicio, filaFin);
        }
    }
}
