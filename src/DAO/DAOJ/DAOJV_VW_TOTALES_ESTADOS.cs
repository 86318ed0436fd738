/*
 * Loads rows of the [dbo].[VW_TOTALES_ESTADOS] view as MJV_VW_TOTALES_ESTADOS objects in four
 * ways: all rows, a single record or a list by IdEdo, or a page of rows. Each public method gets
 * its SQL from a private helper that wraps a StandardServices query builder. It then fills a
 * DataTable through a SqlDataAdapter on a new connection and copies each row's five columns
 * through ValidaNullables. There are no fields, so the methods are independent of each other and
 * each one closes its own connection in its finally block.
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
    /// All four public methods repeat the same five-column mapping; a change to the view's columns
    /// has to be made in each of them.
    /// </summary>
    public class DAOJV_VW_TOTALES_ESTADOS : IDAOJV_VW_TOTALES_ESTADOS
    {
        /// <summary>Lista de todas las columnas y filas de la tabla en la Base de Datos, retorna la lista de objetos</summary>
        public List<MJV_VW_TOTALES_ESTADOS> lista()
        {
            // The connection belongs to this call alone and is closed in the finally block on both
            // the success path and the exception path.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_ESTADOS> lista = new List<MJV_VW_TOTALES_ESTADOS>();
            MJV_VW_TOTALES_ESTADOS classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            var query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                // If the view returns nothing, the loop never runs and the caller gets an empty
                // list.
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_ESTADOS();


                    // The key column Idedo is read with intd, while Clv_Edo is read as a string;
                    // the strings are the view's column names that ValidaNullables looks up.
                    classB.Idedo = comn.intd(item, "Idedo");
                    classB.Clv_edo = comn.stringd(item, "Clv_Edo");
                    // The three totals are read with floatv from the year, month and day total
                    // columns.
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");

                    // Each row gets its own model instance, added in DataTable order.
                    lista.Add(classB);
                }
                return lista;
            }
            catch
            {
                // The bare throw keeps the original stack trace; the connection is still closed by
                // the finally block.
                throw;
            }
            finally
            {
                CN.Close();
            }
        }


        /// <summary>
        /// Returns the only row matching IdEdo, or null when the view yields zero rows or several;
        /// for example, three matching rows give null.
        /// </summary>
        public MJV_VW_TOTALES_ESTADOS obtenerPorIdEdo(int IdEdo)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            DataTable dt = new DataTable();
            var query = queryObtenerPorIdEdo(IdEdo);
            // This instance is returned only when exactly one row has been copied into it.
            MJV_VW_TOTALES_ESTADOS classB = new MJV_VW_TOTALES_ESTADOS();
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                int FilasRetornadas = dt.Rows.Count;
                // dt was created above and is never null here, so only the count matters: exactly
                // one row is mapped, and any other count goes to the else branch.
                if (dt != null && FilasRetornadas == 1)
                {
                    DataRow item = dt.Rows[0];

                    classB.Idedo = comn.intd(item, "Idedo");
                    classB.Clv_edo = comn.stringd(item, "Clv_Edo");
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");
                }
                else
                {
                    // A count above one and a count of zero both return null, so the caller gets
                    // the same result for a duplicate key and a missing key.
                    if (FilasRetornadas > 1)
                    {
                        return null;
                    }
                    if (FilasRetornadas < 1)
                    {
                        return null;
                    }
                }
                return classB;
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


        /// <summary>
        /// Returns every row whose IdEdo matches. An empty list means no match; obtenerPorIdEdo
        /// would give null in that case.
        /// </summary>
        public List<MJV_VW_TOTALES_ESTADOS> listaPorIdEdo(int IdEdo)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_ESTADOS> lista = new List<MJV_VW_TOTALES_ESTADOS>();
            MJV_VW_TOTALES_ESTADOS classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            var query = querySelectAllPorIdEdo(IdEdo);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_ESTADOS();


                    classB.Idedo = comn.intd(item, "Idedo");
                    classB.Clv_edo = comn.stringd(item, "Clv_Edo");
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");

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


        /// <summary>Lista PAginada de los campos de la tabla de la db</summary>
        /// <param name="filaInicio">Numero de fila de donde se inicia la seleccion</param>
        /// <param name="filaFin">CUantas filas se seleccionan hacia abajo</param>
        /// <value>Un arreglo de objetos MJV_VW_TOTALES_ESTADOS</value>
        public List<MJV_VW_TOTALES_ESTADOS> listaPorIdEdo(int filaInicio, int filaFin)
        {
            // With two ints this paging overload is chosen over the single-int listaPorIdEdo; the
            // ints are row bounds, not an IdEdo value.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_ESTADOS> lista = new List<MJV_VW_TOTALES_ESTADOS>();
            MJV_VW_TOTALES_ESTADOS classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            // The bounds go to the paging builder unchanged, alongside the column name IdEdo.
            var query = querySelectAllPaginadoPorIdEdo(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_ESTADOS();


                    classB.Idedo = comn.intd(item, "Idedo");
                    classB.Clv_edo = comn.stringd(item, "Clv_Edo");
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");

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
        /// <summary>Query especifico para obtener por IdEdo</summary>
        private String queryObtenerPorIdEdo(int IdEdo)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
            // Builds the single-record query that compares column IdEdo with the argument.
            return q.setQuery("[dbo].[VW_TOTALES_ESTADOS]", "IdEdo", IdEdo);
        }
        /// <summary>Query generico para seleccionar TODO de la tabla</summary>
        private String querySelectAll()
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelect();
            // The query carries no filter and covers the whole view.
            return q.setQuery("[dbo].[VW_TOTALES_ESTADOS]");
        }
        /// <summary>Query para obtener TODO ligado a un Id</summary>
        private String querySelectAllPorIdEdo(int IdEdo)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // Builds with CreaQuerySelectAllWhere on the same column as queryObtenerPorIdEdo;
            // listaPorIdEdo keeps whatever number of rows comes back.
            return q.setQuery("[dbo].[VW_TOTALES_ESTADOS]", "IdEdo", IdEdo);
        }
        /// <summary>Query que selecciona numeros de fila y hasta cuantas filas seleccionar ligado a un Id</summary>
        private String querySelectAllPaginadoPorIdEdo(int filaInicio, int filaFin)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
            // CreaQuerySelectPaginado decides how filaInicio, filaFin and IdEdo form the paged
            // SQL.
            return q.setQuery("[dbo].[VW_TOTALES_ESTADOS]", "IdEdo", filaInicio, filaFin);
        }
    }
}
