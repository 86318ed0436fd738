/*
 * Reads the [dbo].[v_aprovechamientosPorEstado] view into MJV_V_AprovechamientosPorEstado objects,
 * either all rows or those with a given IdEdo. Each method gets its SQL from a private helper and
 * fills a DataTable through a SqlDataAdapter on a new connection. It then maps six columns per row
 * via ValidaNullables and closes the connection in its finally block. No state is kept between
 * calls.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO.DAOJ
{

    /// <summary>
    /// Like the aquifer class, it has no interface, no single-record method and no paging method.
    /// </summary>
    public class DAOJV_V_AprovechamientosPorEstado 
    {
        /// <summary>Lista de todas las columnas y filas de la tabla en la Base de Datos, retorna la lista de objetos</summary>
        public List<MJV_V_AprovechamientosPorEstado> lista()
        {
            // The connection is opened per call and closed in the finally block, including when
            // Fill throws.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_V_AprovechamientosPorEstado> lista = new List<MJV_V_AprovechamientosPorEstado>();
            MJV_V_AprovechamientosPorEstado classB;
            var comn = new ValidaNullables();
            var query = queryLista();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                // If no rows come back, the loop is skipped and the list returned is empty.
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_V_AprovechamientosPorEstado();


                    // IdEdo, IdUM and Id_Logs are read with intd, and IDCambio with intv.
                    classB.IdEdo = comn.intd(item, "IdEdo");
                    classB.IdUM = comn.intd(item, "IdUM");
                    classB.Id_logs = comn.intd(item, "Id_Logs");
                    classB.IDCambio = comn.intv(item, "IDCambio");
                    classB.Lat = comn.floatv(item, "Lat");
                    // The value comes from the column named Long and is stored in Lon.
                    classB.Lon = comn.floatv(item, "Long");

                    lista.Add(classB);
                }
                return lista;
            }
            catch
            {
                // The exception travels on unchanged after the finally block closes the
                // connection.
                throw;
            }
            finally
            {
                CN.Close();
            }
        }


        /// <summary>
        /// Maps rows exactly as lista() does, keeping only rows whose IdEdo equals idedo; zero
        /// matches give an empty list.
        /// </summary>
        public List<MJV_V_AprovechamientosPorEstado> listaPorEstado(int idedo)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_V_AprovechamientosPorEstado> lista = new List<MJV_V_AprovechamientosPorEstado>();
            MJV_V_AprovechamientosPorEstado classB;
            var comn = new ValidaNullables();
            var query = queryListaPorEstado(idedo);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_V_AprovechamientosPorEstado();


                    classB.IdEdo = comn.intd(item, "IdEdo");
                    classB.IdUM = comn.intd(item, "IdUM");
                    classB.Id_logs = comn.intd(item, "Id_Logs");
                    classB.IDCambio = comn.intv(item, "IDCambio");
                    classB.Lat = comn.floatv(item, "Lat");
                    classB.Lon = comn.floatv(item, "Long");

                    lista.Add(classB);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                CN.Close();
            }
        }


        /*QUERYS*/
        /// <summary>Query generico para seleccionar TODO de la tabla</summary>
        private String queryLista()
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelect();
            return q.setQuery("[dbo].[v_aprovechamientosPorEstado]");
        }
        /// <summary>Query para obtener TODO ligado a un Id</summary>
        private String queryListaPorEstado(int idEstado)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // The filter column passed to the builder is IdEdo, the same column read into the
            // IdEdo property.
            return q.setQuery("[dbo].[v_aprovechamientosPorEstado]", "IdEdo", idEstado);
        }
    }
}
