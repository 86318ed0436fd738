/*
 * Loads rows of the VW_DORLEZO_NO_LECTURAS view into model objects in four ways: all rows, the
 * single row for an ID_LOGS value, every row for an ID_LOGS value, or a row range. Each public
 * method follows the same sequence: open a connection through DataAccessManager.GetConnection1,
 * get the SQL text from one of the private query helpers at the bottom, fill a DataTable with
 * SqlDataAdapter, convert each DataRow through ValidaNullables, and close the connection in
 * finally. No state is shared between calls, because every call opens its own connection and
 * creates its own helper objects, so the methods can be called in any order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Reads VW_DORLEZO_NO_LECTURAS and maps each row to MJV_VW_DORLEZO_NO_LECTURAS. The
    /// column-to-property mapping is repeated in all four public methods, so a column change must
    /// be made in each copy.
    /// </summary>
    public class DAOJV_VW_DORLEZO_NO_LECTURAS : IDAOJV_VW_DORLEZO_NO_LECTURAS
    {
                                
        /// <summary>
        /// Returns every row of the view in the order the adapter reads them; an empty view gives
        /// an empty list, not null.
        /// </summary>
        public List<MJV_VW_DORLEZO_NO_LECTURAS> lista()
        {                      
            // GetConnection1 hands back a connection that is already open, so SqlDataAdapter.Fill
            // leaves it open afterwards and only the finally block below closes it.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_VW_DORLEZO_NO_LECTURAS> lista = new List<MJV_VW_DORLEZO_NO_LECTURAS>();
            MJV_VW_DORLEZO_NO_LECTURAS obj;
            
            // One ValidaNullables instance converts every column of every row; each column name
            // string passed to it must match a column returned by the view.
            ValidaNullables objValida = new ValidaNullables();

            string _query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                // Fill runs the query and loads the whole result set into memory before any
                // mapping starts.
                adapter.Fill(dt);
                foreach (DataRow rows in dt.Rows)
                {
                    obj = new MJV_VW_DORLEZO_NO_LECTURAS();

			// Id_Logs is read with intd, while the other integer columns use intv; keep each
			// column's helper the same in every method when editing.
			obj.Id_logs = objValida.intd(rows, "Id_Logs");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			obj.Dias_t_sol = objValida.intv(rows, "Dias_T_Sol");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			// Atendida is the only column read as a bool, through boolv.
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Id_aprovechamiento = objValida.stringd(rows, "Id_Aprovechamiento");
			obj.Titulo = objValida.stringd(rows, "Titulo");
			obj.Id_oc = objValida.intv(rows, "Id_Oc");
			obj.Iddl = objValida.intv(rows, "Iddl");
			obj.Idprestadora = objValida.intv(rows, "Idprestadora");

                    lista.Add(obj);
                }
                return lista;
            }
            catch
            {
                // Rethrows the original exception with its stack trace; the finally block still
                // closes the connection.
                throw;
            }
            finally
            {
                // Runs on both success and failure, releasing the connection opened at the top of
                // the method.
                conexion.Close();
            }

        }
       
        /// <summary>
        /// Returns the one row whose ID_LOGS equals the argument, or null otherwise: a query
        /// returning 0 rows gives null, 1 row gives a filled object, 2 or more rows give null.
        /// </summary>
        public MJV_VW_DORLEZO_NO_LECTURAS obtenerPorID_LOGS(int ID_LOGS) 
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();                      
            string _query = queryObtenerPorID_LOGS(ID_LOGS);            
            // Created before the query runs but handed back only when exactly one row was found.
            MJV_VW_DORLEZO_NO_LECTURAS obj = new MJV_VW_DORLEZO_NO_LECTURAS();
            
            ValidaNullables objValida = new ValidaNullables();

            
            try
            {                  
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                adapter.Fill(dt);   
                // The row count alone chooses the branch; only a count of exactly one leads to
                // mapping.
                int rowcount = dt.Rows.Count;
                if (dt != null && rowcount == 1)
                {                        
                    // With exactly one row present, index 0 is that row.
                    DataRow rows = dt.Rows[0];

			obj.Id_logs = objValida.intd(rows, "Id_Logs");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			obj.Dias_t_sol = objValida.intv(rows, "Dias_T_Sol");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Id_aprovechamiento = objValida.stringd(rows, "Id_Aprovechamiento");
			obj.Titulo = objValida.stringd(rows, "Titulo");
			obj.Id_oc = objValida.intv(rows, "Id_Oc");
			obj.Iddl = objValida.intv(rows, "Iddl");
			obj.Idprestadora = objValida.intv(rows, "Idprestadora");
                }
                else if(rowcount > 1)
                {
                    return null;
                }else if(rowcount < 1)
                {
                    return null;
                }                

                // Reached only in the one-row case, since the other two branches have already
                // returned null.
                return obj;
            }
            catch
            {               
                throw;
            }
            finally 
            {
                conexion.Close();
            }
        }

        
        /// <summary>
        /// Returns every row whose ID_LOGS matches as a list; no match gives an empty list, unlike
        /// obtenerPorID_LOGS, which returns null.
        /// </summary>
        public List<MJV_VW_DORLEZO_NO_LECTURAS> listaPorID_LOGS(int ID_LOGS)
        {

            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_VW_DORLEZO_NO_LECTURAS> lista = new List<MJV_VW_DORLEZO_NO_LECTURAS>();
            MJV_VW_DORLEZO_NO_LECTURAS obj;
            
            ValidaNullables objValida = new ValidaNullables();

            // The filtered query comes from CreaQuerySelectAllWhere, given the view name, the
            // ID_LOGS column and the value passed in.
            string _query = querySelectAllPorID_LOGS(ID_LOGS);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                adapter.Fill(dt);
                foreach (DataRow rows in dt.Rows)
                {
                    obj = new MJV_VW_DORLEZO_NO_LECTURAS();
			obj.Id_logs = objValida.intd(rows, "Id_Logs");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			obj.Dias_t_sol = objValida.intv(rows, "Dias_T_Sol");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Id_aprovechamiento = objValida.stringd(rows, "Id_Aprovechamiento");
			obj.Titulo = objValida.stringd(rows, "Titulo");
			obj.Id_oc = objValida.intv(rows, "Id_Oc");
			obj.Iddl = objValida.intv(rows, "Iddl");
			obj.Idprestadora = objValida.intv(rows, "Idprestadora");
                    lista.Add(obj);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Overload of listaPorID_LOGS that takes a row range instead of an ID value; filaInicio
        /// and filaFin go unchanged to CreaQuerySelectPaginado together with the ID_LOGS column,
        /// and that class decides how the range is applied.
        /// </summary>
        public List<MJV_VW_DORLEZO_NO_LECTURAS> listaPorID_LOGS(int filaInicio, int filaFin)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_VW_DORLEZO_NO_LECTURAS> lista = new List<MJV_VW_DORLEZO_NO_LECTURAS>();
            MJV_VW_DORLEZO_NO_LECTURAS obj;
            
            ValidaNullables objValida = new ValidaNullables();

            string _query = querySelectAllPaginadoPorID_LOGS(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                adapter.Fill(dt);
                foreach (DataRow rows in dt.Rows)
                {
                    obj = new MJV_VW_DORLEZO_NO_LECTURAS();
			obj.Id_logs = objValida.intd(rows, "Id_Logs");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			obj.Dias_t_sol = objValida.intv(rows, "Dias_T_Sol");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Id_aprovechamiento = objValida.stringd(rows, "Id_Aprovechamiento");
			obj.Titulo = objValida.stringd(rows, "Titulo");
			obj.Id_oc = objValida.intv(rows, "Id_Oc");
			obj.Iddl = objValida.intv(rows, "Iddl");
			obj.Idprestadora = objValida.intv(rows, "Idprestadora");
                    lista.Add(obj);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }
        
        /// <summary>
        /// Builds the lookup text used by obtenerPorID_LOGS from the view name, the ID_LOGS column
        /// and the value.
        /// </summary>
        private string queryObtenerPorID_LOGS(int ID_LOGS) 
        {
            CreaQueryObtenerPor objObtenerPor = new CreaQueryObtenerPor();
            return objObtenerPor.setQuery("[dbo].[VW_DORLEZO_NO_LECTURAS]", "ID_LOGS", ID_LOGS);
        }
        /// <summary>
        /// Builds the unfiltered select used by lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect objCrea = new CreaQuerySelect();
            return objCrea.setQuery("[dbo].[VW_DORLEZO_NO_LECTURAS]");
        }
        
        /// <summary>
        /// Builds the filtered select used by the one-argument listaPorID_LOGS.
        /// </summary>
        private string querySelectAllPorID_LOGS(int ID_LOGS)
        {
            CreaQuerySelectAllWhere objCrea = new CreaQuerySelectAllWhere();
            return objCrea.setQuery("[dbo].[VW_DORLEZO_NO_LECTURAS]", "ID_LOGS", ID_LOGS);
        }
        
        /// <summary>
        /// Builds the range select used by the two-argument listaPorID_LOGS; the view name here and
        /// in the three helpers above must stay identical.
        /// </summary>
        private string querySelectAllPaginadoPorID_LOGS(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado objCrea = new CreaQuerySelectPaginado();
            return objCrea.setQuery("[dbo].[VW_DORLEZO_NO_LECTURAS]", "ID_LOGS", filaInicio, filaFin);
        }
        

    }
}
