/*
 * Maps rows of the [dbo].[v_aprovechamientosPorAcuifero] view into
 * MJV_V_AprovechamientosPorAcuifero objects, either all rows or only those with a given
 * IdAcuifero. Both methods build their SQL through a private helper and fill a DataTable with a
 * SqlDataAdapter on a new connection. They then copy six columns per row through ValidaNullables
 * and close the connection in their finally blocks. The class has no fields, so the two methods
 * are independent.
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
    /// Unlike the totals classes, this class implements no interface and offers no single-record or
    /// paging method.
    /// </summary>
    public class DAOJV_V_AprovechamientosPorAcuifero
    {
        /// <summary>Lista de todas las columnas y filas de la tabla en la Base de Datos, retorna la lista de objetos</summary>
        public List<MJV_V_AprovechamientosPorAcuifero> lista()
        {
            // Each call owns its connection, and the finally block closes it on both success and
            // failure.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_V_AprovechamientosPorAcuifero> lista = new List<MJV_V_AprovechamientosPorAcuifero>();
            MJV_V_AprovechamientosPorAcuifero classB;
            var comn = new ValidaNullables();
            var query = queryLista();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                // An empty result leaves the DataTable empty and the method returns an empty list.
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_V_AprovechamientosPorAcuifero();


                    // Three identifiers are read with intd and IDCambio with intv; the strings are
                    // the view's column names.
                    classB.IdAcuifero = comn.intd(item, "IdAcuifero");
                    classB.IdUM = comn.intd(item, "IdUM");
                    classB.Id_logs = comn.intd(item, "Id_Logs");
                    classB.IDCambio = comn.intv(item, "IDCambio");
                    classB.Lat = comn.floatv(item, "Lat");
                    // The view's column is named Long, but its value goes into the Lon property.
                    classB.Lon = comn.floatv(item, "Long");

                    lista.Add(classB);
                }
                return lista;
            }
            catch
            {
                // Rethrows with the original stack trace once the finally block has closed the
                // connection.
                throw;
            }
            finally
            {
                CN.Close();
            }
        }


        /// <summary>
        /// Uses the same six-column mapping as lista(), limited to rows whose IdAcuifero equals the
        /// argument; no match yields an empty list.
        /// </summary>
        public List<MJV_V_AprovechamientosPorAcuifero> listaPorAcuifero(int idAcuifero)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_V_AprovechamientosPorAcuifero> lista = new List<MJV_V_AprovechamientosPorAcuifero>();
            MJV_V_AprovechamientosPorAcuifero classB;
            var comn = new ValidaNullables();
            var query = queryListaPorAcuifero(idAcuifero);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_V_AprovechamientosPorAcuifero();


                    classB.IdAcuifero = comn.intd(item, "IdAcuifero");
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
            return q.setQuery("[dbo].[v_aprovechamientosPorAcuifero]");
        }
        /// <summary>Query para obtener TODO ligado a un Id</summary>
        private String queryListaPorAcuifero(int idAcuifero)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // CreaQuerySelectAllWhere builds the query that filters the view on column IdAcuifero.
            return q.setQuery("[dbo].[v_aprovechamientosPorAcuifero]", "IdAcuifero", idAcuifero);
        }
    }
}
