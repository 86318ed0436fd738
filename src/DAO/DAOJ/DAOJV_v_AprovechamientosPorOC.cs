/*
 * Reads rows of the view [dbo].[v_aprovechamientosPorOC] into MJV_V_AprovechamientosPorOC objects,
 * either the whole view or only the rows for one IdOc. Each public method gets its SQL text from a
 * private query helper and gets a new connection from DataAccessManager. It then fills a DataTable
 * with a SqlDataAdapter, copies each row's columns through ValidaNullables, and closes the
 * connection in finally. The class keeps no state between calls, so the two methods can be called
 * in any order.
 */
using System.Collections.Generic;
using System.Web;
using MODELS.ModelosJ;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using System.Data;

namespace DAO.DAOJ
{
    public class DAOJV_V_AprovechamientosPorOC
    {
        /// <summary>
        /// Returns every row of the view. An empty view gives an empty list, not null, and any
        /// database error reaches the caller after the finally block has closed the connection.
        /// </summary>
        public List<MJV_V_AprovechamientosPorOC> lista()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_V_AprovechamientosPorOC> lista = new List<MJV_V_AprovechamientosPorOC>();
            MJV_V_AprovechamientosPorOC v_aprovechamientosPorOC;
            ValidaNullables validanull = new ValidaNullables();
            string query = this.queryLista();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                // SqlDataAdapter.Fill opens the connection itself when it is closed and returns it
                // to its prior state, so this read needs no explicit Open.
                db.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    v_aprovechamientosPorOC = new MJV_V_AprovechamientosPorOC();
                    // Column names differ from property names: IdOc feeds Id_Oc, IDCambio feeds
                    // Idcambio and Long feeds Lon. A renamed view column must be changed here and
                    // again in listaPorIdOc, which repeats this mapping.
                    v_aprovechamientosPorOC.Id_Oc = validanull.intd(dr, "IdOc");
                    v_aprovechamientosPorOC.IdUM = validanull.intd(dr, "IdUM");
                    v_aprovechamientosPorOC.Id_Logs = validanull.intd(dr, "Id_Logs");
                    v_aprovechamientosPorOC.Idcambio = validanull.intv(dr, "IDCambio");
                    v_aprovechamientosPorOC.Lat = validanull.floatv(dr, "Lat");
                    v_aprovechamientosPorOC.Lon = validanull.floatv(dr, "Long");
                    lista.Add(v_aprovechamientosPorOC);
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
        /// Retorna la lista del idOC deseado
        /// </summary>
        /// <returns>Retorna la lista del idOC deseado</returns>
        public List<MJV_V_AprovechamientosPorOC> listaPorIdOc(int idoc)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_V_AprovechamientosPorOC> lista = new List<MJV_V_AprovechamientosPorOC>();
            MJV_V_AprovechamientosPorOC v_aprovechamientosPorOC;
            ValidaNullables validanull = new ValidaNullables();
            string query = this.queryListaPorIdOC(idoc);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                db.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    v_aprovechamientosPorOC = new MJV_V_AprovechamientosPorOC();
                    v_aprovechamientosPorOC.Id_Oc = validanull.intd(dr, "IdOc");
                    v_aprovechamientosPorOC.IdUM = validanull.intd(dr, "IdUM");
                    v_aprovechamientosPorOC.Id_Logs = validanull.intd(dr, "Id_Logs");
                    v_aprovechamientosPorOC.Idcambio = validanull.intv(dr, "IDCambio");
                    v_aprovechamientosPorOC.Lat = validanull.floatv(dr, "Lat");
                    v_aprovechamientosPorOC.Lon = validanull.floatv(dr, "Long");
                    lista.Add(v_aprovechamientosPorOC);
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
        #region queriesstring
        private string queryLista()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[v_aprovechamientosPorOC]");
        }
        /// <summary>
        /// Filters the view on its IdOc column with the caller's value. listaPorIdOc then applies
        /// the same row mapping as lista, so no match gives an empty list.
        /// </summary>
        private string queryListaPorIdOC(int idoc)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[v_aprovechamientosPorOC]", "IdOc", idoc);
        }
        #endregion
    }
}
