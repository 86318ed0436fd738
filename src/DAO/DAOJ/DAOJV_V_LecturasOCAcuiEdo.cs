/*
 * Reads meter-reading rows from the SQL Server view v_lecturasOCAcuiEdo for one year and month,
 * narrowed by Clv_OC, Clv_Acui or Clv_Edo. Each public list method asks its matching query method
 * for the SQL text, fills a DataTable with a SqlDataAdapter and maps every row into a
 * MJV_V_LecturasOCAcuiEdo through ValidaNullables. Each call opens its own connection and closes
 * it in a finally block, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;
using System.Data;

namespace DAO.DAOJ
{
    public class DAOJV_V_LecturasOCAcuiEdo
    {
        /// <summary>
        /// Returns the readings whose Clv_OC matches orgCuenca for the given anio and mes, in the
        /// order the query yields them.
        /// </summary>
        public List<MJV_V_LecturasOCAcuiEdo> listaPorOCMes(string orgCuenca, int anio, int mes)
        {
            // A new DataAccessManager and connection are made per call; nothing is pooled or held
            // in this class.
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJV_V_LecturasOCAcuiEdo> lista = new List<MJV_V_LecturasOCAcuiEdo>();

            MJV_V_LecturasOCAcuiEdo m ;
            
            ValidaNullables v = new ValidaNullables();
            // The SQL text is built before the try, so a failure here leaves the finally block
            // unreached and the connection not closed.
            string query = queryListaPorOCMes(orgCuenca, anio, mes);
            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                // Fill opens a closed connection itself and restores it to closed afterwards, so
                // no explicit Open is needed.
                adapter.Fill(table);

                // When the query matches no rows the loop does not run and an empty list, not
                // null, is returned.
                foreach (DataRow row in table.Rows)
                {
                    m = new MJV_V_LecturasOCAcuiEdo();

                    m.Id_Logs = v.intd(row, "Id_Logs");

                    m.Id_Aprovechamiento = v.stringd(row, "Id_Aprovechamiento");

                    m.Det_Anexo = v.stringd(row, "Det_Anexo");

                    m.Titulo = v.stringd(row, "titulo");

                    m.Titular = v.stringd(row, "titular");

                    m.Lectura = v.intv(row, "Lectura");

                    m.Fecha_Hora = v.dateTimed(row, "Fecha_Hora");

                    m.IdAcuifero = v.intd(row, "IdAcuifero");

                    m.Lat = v.floatd(row, "Lat");

                    // The view column is named Long but is stored in the model's Lon property.
                    m.Lon = v.floatd(row, "Long");

                    m.Nom_Oc = v.stringd(row, "Nom_Oc");

                    m.Clv_Acui = v.intd(row, "Clv_Acui");

                    m.Clv_OC = v.stringd(row, "Clv_OC");

                    m.Clv_Edo = v.intd(row, "Clv_Edo");

                    m.IdUM = v.intd(row, "IdUM");
                    
                    lista.Add(m);

                }

                return lista;
            }
            catch
            {
                // Rethrowing with a bare throw keeps the original stack trace, and the finally
                // block still closes the connection first.
                throw;
            }
            finally
            {
                // This closes the connection whether the method returns or throws; if
                // GetConnection1 hands back an already open connection, Fill leaves it open, so
                // this line is what closes it.
                conn.Close();
            }
        }

        /// <summary>
        /// Same flow and column mapping as listaPorOCMes, but rows are selected by the numeric
        /// Clv_Acui column, so any change to the mapping must be repeated in all three list
        /// methods.
        /// </summary>
        public List<MJV_V_LecturasOCAcuiEdo> listaPorAcuiferoMes(int acuifero, int anio, int mes)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJV_V_LecturasOCAcuiEdo> lista = new List<MJV_V_LecturasOCAcuiEdo>();

            MJV_V_LecturasOCAcuiEdo m;
            
            ValidaNullables v = new ValidaNullables();
            string query = queryListaPorAcuiferoMes(acuifero, anio, mes);
            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(table);

                foreach (DataRow row in table.Rows)
                {
                    m = new MJV_V_LecturasOCAcuiEdo();

                    m.Id_Logs = v.intd(row, "Id_Logs");

                    m.Id_Aprovechamiento = v.stringd(row, "Id_Aprovechamiento");

                    m.Det_Anexo = v.stringd(row, "Det_Anexo");

                    m.Titulo = v.stringd(row, "titulo");

                    m.Titular = v.stringd(row, "titular");

                    m.Lectura = v.intv(row, "Lectura");

                    m.Fecha_Hora = v.dateTimed(row, "Fecha_Hora");

                    m.IdAcuifero = v.intd(row, "IdAcuifero");

                    m.Lat = v.floatd(row, "Lat");

                    m.Lon = v.floatd(row, "Long");

                    m.Nom_Oc = v.stringd(row, "Nom_Oc");

                    m.Clv_Acui = v.intd(row, "Clv_Acui");

                    m.Clv_OC = v.stringd(row, "Clv_OC");

                    m.Clv_Edo = v.intd(row, "Clv_Edo");

                    m.IdUM = v.intd(row, "IdUM");
                    
                    lista.Add(m);

                }

                return lista;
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
        /// Same flow and column mapping as listaPorOCMes, with rows selected by the numeric Clv_Edo
        /// column.
        /// </summary>
        public List<MJV_V_LecturasOCAcuiEdo> listaPorEstadoMes(int estado, int anio, int mes)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJV_V_LecturasOCAcuiEdo> lista = new List<MJV_V_LecturasOCAcuiEdo>();

            MJV_V_LecturasOCAcuiEdo m;
            
            ValidaNullables v = new ValidaNullables();
            string query = queryListaPorEstadoMes(estado, anio, mes);
            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(table);

                foreach (DataRow row in table.Rows)
                {
                    m = new MJV_V_LecturasOCAcuiEdo();

                    m.Id_Logs = v.intd(row, "Id_Logs");

                    m.Id_Aprovechamiento = v.stringd(row, "Id_Aprovechamiento");

                    m.Det_Anexo = v.stringd(row, "Det_Anexo");

                    m.Titulo = v.stringd(row, "titulo");

                    m.Titular = v.stringd(row, "titular");

                    m.Lectura = v.intv(row, "Lectura");

                    m.Fecha_Hora = v.dateTimed(row, "Fecha_Hora");

                    m.IdAcuifero = v.intd(row, "IdAcuifero");

                    m.Lat = v.floatd(row, "Lat");

                    m.Lon = v.floatd(row, "Long");

                    m.Nom_Oc = v.stringd(row, "Nom_Oc");

                    m.Clv_Acui = v.intd(row, "Clv_Acui");

                    m.Clv_OC = v.stringd(row, "Clv_OC");

                    m.Clv_Edo = v.intd(row, "Clv_Edo");

                    m.IdUM = v.intd(row, "IdUM");
                    
                    lista.Add(m);

                }

                return lista;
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
        /// Builds the SQL for listaPorOCMes by handing CreaQueryPorVariableMes the view name, the
        /// filter column Clv_OC with the string orgCuenca, the date column Fecha_Hora, and anio and
        /// mes.
        /// </summary>
        public String queryListaPorOCMes(string orgCuenca, int anio, int mes)
        {
            String query = "";
            CreaQueryPorVariableMes queryBD = new CreaQueryPorVariableMes();
            query = queryBD.setQuery("[dbo].[v_lecturasOCAcuiEdo]", "Clv_OC", orgCuenca, "Fecha_Hora", anio, mes);
            return query;
        }

        /// <summary>
        /// Differs from queryListaPorOCMes only in filtering on Clv_Acui with an int value.
        /// </summary>
        public String queryListaPorAcuiferoMes(int acuifero, int anio, int mes)
        {
            String query = "";
            CreaQueryPorVariableMes queryBD = new CreaQueryPorVariableMes();
            query = queryBD.setQuery("[dbo].[v_lecturasOCAcuiEdo]", "Clv_Acui", acuifero, "Fecha_Hora", anio, mes);
            return query;
        }

        /// <summary>
        /// Differs from queryListaPorOCMes only in filtering on Clv_Edo with an int value.
        /// </summary>
        public String queryListaPorEstadoMes(int estado, int anio, int mes)
        {
            String query = "";
            CreaQueryPorVariableMes queryBD = new CreaQueryPorVariableMes();
            query = queryBD.setQuery("[dbo].[v_lecturasOCAcuiEdo]", "Clv_Edo", estado, "Fecha_Hora", anio, mes);
            return query;
        }
    }
}
