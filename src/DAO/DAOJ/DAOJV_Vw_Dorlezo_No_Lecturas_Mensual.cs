/*
 * Loads rows of the Vw_Dorlezo_No_Lecturas_Mensual view into model objects, with the same four
 * ways of reading as DAOJV_VW_DORLEZO_NO_LECTURAS: all rows, one row by ID_LOGS, all rows by
 * ID_LOGS, and a row range. Every public method opens its own connection through
 * DataAccessManager.GetConnection1, gets its SQL text from a private query helper, fills a
 * DataTable, maps each DataRow through ValidaNullables and closes the connection in finally.
 * Compared with that other view, the mapped columns add Id_Estatus and Estatus and leave out
 * Id_Aprovechamiento, Titulo, Id_Oc and Iddl.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Reads Vw_Dorlezo_No_Lecturas_Mensual and maps each row to
    /// MJV_Vw_Dorlezo_No_Lecturas_Mensual. The mapping is repeated in every public method and must
    /// be edited in all four.
    /// </summary>
    public class DAOJV_Vw_Dorlezo_No_Lecturas_Mensual : IDAOJV_Vw_Dorlezo_No_Lecturas_Mensual
    {
                
        /// <summary>
        /// Returns every row of the view; an empty result gives an empty list rather than null.
        /// </summary>
        public List<MJV_Vw_Dorlezo_No_Lecturas_Mensual> lista()
        {                      
            // The connection is already open when GetConnection1 returns, so Fill keeps it open
            // and only the finally block closes it.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_Vw_Dorlezo_No_Lecturas_Mensual> lista = new List<MJV_Vw_Dorlezo_No_Lecturas_Mensual>();
            MJV_Vw_Dorlezo_No_Lecturas_Mensual obj;
            
            ValidaNullables objValida = new ValidaNullables();

            string _query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                // The whole result set is loaded into memory before mapping begins.
                adapter.Fill(dt);
                foreach (DataRow rows in dt.Rows)
                {
                    obj = new MJV_Vw_Dorlezo_No_Lecturas_Mensual();

			// Here Id_Logs goes through intv, while DAOJV_VW_DORLEZO_NO_LECTURAS reads the same
			// column with intd; the helper for each column has to match this view's model.
			obj.Id_logs = objValida.intv(rows, "Id_Logs");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			// Dias_T_Sol is read as a string, whereas Dias_T_Diag and Dias_T_T are read as
			// integers; a change to its type in the model must be matched in all four mappings.
			obj.Dias_t_sol = objValida.stringd(rows, "Dias_T_Sol");
			obj.Id_estatus = objValida.intv(rows, "Id_Estatus");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			// Estatus is read with charv and is the only single-character column in this mapping;
			// Id_Estatus is read separately as an integer.
			obj.Estatus = objValida.charv(rows, "Estatus");
			obj.Idprestadora = objValida.intv(rows, "Idprestadora");

                    lista.Add(obj);
                }
                return lista;
            }
            catch
            {
                // Rethrows the original exception unchanged; the connection is still closed by
                // finally.
                throw;
            }
            finally
            {
                // Runs on both success and failure, closing the connection opened at the start.
                conexion.Close();
            }
        }
       
        /// <summary>
        /// Returns the row whose ID_LOGS equals the argument only when the query yields exactly one
        /// row; 0 rows or 2 or more rows both give null.
        /// </summary>
        public MJV_Vw_Dorlezo_No_Lecturas_Mensual obtenerPorID_LOGS(int ID_LOGS) 
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();                      
            string _query = queryObtenerPorID_LOGS(ID_LOGS);            
            // Created up front but returned only in the one-row case.
            MJV_Vw_Dorlezo_No_Lecturas_Mensual obj = new MJV_Vw_Dorlezo_No_Lecturas_Mensual();
            
            ValidaNullables objValida = new ValidaNullables();

            
            try
            {                  
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                adapter.Fill(dt);   
                // This count alone selects the branch; the null check beside it does not change
                // which branch runs.
                int rowcount = dt.Rows.Count;
                if (dt != null && rowcount == 1)
                {                        
                    // With a single row, index 0 is that row.
                    DataRow rows = dt.Rows[0];

			obj.Id_logs = objValida.intv(rows, "Id_Logs");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			obj.Dias_t_sol = objValida.stringd(rows, "Dias_T_Sol");
			obj.Id_estatus = objValida.intv(rows, "Id_Estatus");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			obj.Estatus = objValida.charv(rows, "Estatus");
			obj.Idprestadora = objValida.intv(rows, "Idprestadora");
                }
                else if(rowcount > 1)
                {
                    return null;
                }else if(rowcount < 1)
                {
                    return null;
                }                

                // Only the one-row branch reaches this return; the other branches have already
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
        /// Returns all rows matching ID_LOGS; no match gives an empty list, not the null that
        /// obtenerPorID_LOGS returns.
        /// </summary>
        public List<MJV_Vw_Dorlezo_No_Lecturas_Mensual> listaPorID_LOGS(int ID_LOGS)
        {

            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_Vw_Dorlezo_No_Lecturas_Mensual> lista = new List<MJV_Vw_Dorlezo_No_Lecturas_Mensual>();
            MJV_Vw_Dorlezo_No_Lecturas_Mensual obj;
            
            ValidaNullables objValida = new ValidaNullables();

            // CreaQuerySelectAllWhere builds the filter from the view name, the ID_LOGS column and
            // the value.
            string _query = querySelectAllPorID_LOGS(ID_LOGS);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                adapter.Fill(dt);
                foreach (DataRow rows in dt.Rows)
                {
                    obj = new MJV_Vw_Dorlezo_No_Lecturas_Mensual();
			obj.Id_logs = objValida.intv(rows, "Id_Logs");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			obj.Dias_t_sol = objValida.stringd(rows, "Dias_T_Sol");
			obj.Id_estatus = objValida.intv(rows, "Id_Estatus");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			obj.Estatus = objValida.charv(rows, "Estatus");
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
        /// Range overload of listaPorID_LOGS; filaInicio and filaFin pass unchanged to
        /// CreaQuerySelectPaginado with the ID_LOGS column, and that class decides how the bounds
        /// are used.
        /// </summary>
        public List<MJV_Vw_Dorlezo_No_Lecturas_Mensual> listaPorID_LOGS(int filaInicio, int filaFin)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_Vw_Dorlezo_No_Lecturas_Mensual> lista = new List<MJV_Vw_Dorlezo_No_Lecturas_Mensual>();
            MJV_Vw_Dorlezo_No_Lecturas_Mensual obj;
            
            ValidaNullables objValida = new ValidaNullables();

            string _query = querySelectAllPaginadoPorID_LOGS(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(_query, conexion);
                adapter.Fill(dt);
                foreach (DataRow rows in dt.Rows)
                {
                    obj = new MJV_Vw_Dorlezo_No_Lecturas_Mensual();
			obj.Id_logs = objValida.intv(rows, "Id_Logs");
			obj.Serie_medidor = objValida.stringd(rows, "Serie_Medidor");
			obj.Descripcion = objValida.stringd(rows, "Descripcion");
			obj.Fecha_diag = objValida.datetimev(rows, "Fecha_Diag");
			obj.Diagnostico = objValida.stringd(rows, "Diagnostico");
			obj.Dias_t_diag = objValida.intv(rows, "Dias_T_Diag");
			obj.Fecha_solucion = objValida.datetimev(rows, "Fecha_Solucion");
			obj.Solucion = objValida.stringd(rows, "Solucion");
			obj.Dias_t_sol = objValida.stringd(rows, "Dias_T_Sol");
			obj.Id_estatus = objValida.intv(rows, "Id_Estatus");
			obj.Total_eventos = objValida.intv(rows, "Total_Eventos");
			obj.Atendida = objValida.boolv(rows, "Atendida");
			obj.Fecha_ult_evento = objValida.datetimev(rows, "Fecha_Ult_Evento");
			obj.Id_evento = objValida.intv(rows, "Id_Evento");
			obj.Fecha_ap = objValida.datetimev(rows, "Fecha_Ap");
			obj.Tipo = objValida.stringd(rows, "Tipo");
			obj.Id_falla = objValida.intv(rows, "Id_Falla");
			obj.Dias_t_t = objValida.intv(rows, "Dias_T_T");
			obj.Estatus = objValida.charv(rows, "Estatus");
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
        /// Builds the lookup text for obtenerPorID_LOGS.
        /// </summary>
        private string queryObtenerPorID_LOGS(int ID_LOGS) 
        {
            CreaQueryObtenerPor objObtenerPor = new CreaQueryObtenerPor();
            return objObtenerPor.setQuery("[dbo].[Vw_Dorlezo_No_Lecturas_Mensual]", "ID_LOGS", ID_LOGS);
        }
        /// <summary>
        /// Builds the unfiltered select for lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect objCrea = new CreaQuerySelect();
            return objCrea.setQuery("[dbo].[Vw_Dorlezo_No_Lecturas_Mensual]");
        }
        
        /// <summary>
        /// Builds the filtered select for the one-argument listaPorID_LOGS.
        /// </summary>
        private string querySelectAllPorID_LOGS(int ID_LOGS)
        {
            CreaQuerySelectAllWhere objCrea = new CreaQuerySelectAllWhere();
            return objCrea.setQuery("[dbo].[Vw_Dorlezo_No_Lecturas_Mensual]", "ID_LOGS", ID_LOGS);
        }
        
        /// <summary>
        /// Builds the range select for the two-argument listaPorID_LOGS; keep the view name
        /// identical across all four helpers.
        /// </summary>
        private string querySelectAllPaginadoPorID_LOGS(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado objCrea = new CreaQuerySelectPaginado();
            return objCrea.setQuery("[dbo].[Vw_Dorlezo_No_Lecturas_Mensual]", "ID_LOGS", filaInicio, filaFin);
        }
        

    }
}
