/*
 * Reads rows of the [dbo].[VW_TOTALES_ACUIFEROS] view into MJV_VW_TOTALES_ACUIFEROS objects in
 * four ways: all rows, rows filtered by IdAcuifero, a single record, or a page of rows. Every
 * public method follows the same path. A private query helper asks a StandardServices builder for
 * the SQL text, a new DataAccessManager connection feeds a SqlDataAdapter that fills a DataTable,
 * and each row is copied into a model field by field through ValidaNullables. The class holds no
 * fields, so calls share no state and can be made in any order; each call opens its own connection
 * and closes it in its finally block.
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
    /// The five column-to-property assignments are repeated in all four public methods, so a column
    /// added to the view has to be mapped in each of them.
    /// </summary>
    public class DAOJV_VW_TOTALES_ACUIFEROS : IDAOJV_VW_TOTALES_ACUIFEROS
    {
        /// <summary>Lista de todas las columnas y filas de la tabla en la Base de Datos, retorna la lista de objetos</summary>
        public List<MJV_VW_TOTALES_ACUIFEROS> lista()
        {
            // A fresh connection is taken on every call; the finally block closes it whether the
            // fill succeeds or throws.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_ACUIFEROS> lista = new List<MJV_VW_TOTALES_ACUIFEROS>();
            MJV_VW_TOTALES_ACUIFEROS classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            var query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                // Fill opens the connection itself when it is closed and runs the query; a view
                // with no rows leaves the DataTable empty, so the method returns an empty list
                // rather than null.
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_ACUIFEROS();


                    // The strings passed here are the view's column names that ValidaNullables
                    // looks up; what it returns for DBNull is up to its intv, stringd and floatv
                    // helpers.
                    classB.Idacuifero = comn.intv(item, "Idacuifero");
                    classB.Id_acuifero = comn.stringd(item, "Id_Acuifero");
                    // The three totals come from Total_M3_Anio, Total_M3_Mes and Total_M3_Dia,
                    // each read through floatv.
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");

                    // One new object is made per row, so the list keeps the row order of the
                    // DataTable.
                    lista.Add(classB);
                }
                return lista;
            }
            catch
            {
                // A bare throw passes the original exception on with its stack trace intact, and
                // the finally block still closes the connection.
                throw;
            }
            finally
            {
                CN.Close();
            }
        }


        /// <summary>
        /// Returns the one row whose IdAcuifero equals the argument. If the query yields no row or
        /// more than one, it returns null; for example, an id that matches two rows gives null, not
        /// the first match.
        /// </summary>
        public MJV_VW_TOTALES_ACUIFEROS obtenerPorIdAcuifero(int IdAcuifero)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            DataTable dt = new DataTable();
            var query = queryObtenerPorIdAcuifero(IdAcuifero);
            // The model is created before the query runs but is only returned after exactly one
            // row has been copied into it.
            MJV_VW_TOTALES_ACUIFEROS classB = new MJV_VW_TOTALES_ACUIFEROS();
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                int FilasRetornadas = dt.Rows.Count;
                // dt is always assigned above, so the row count alone decides the path: a count of
                // 1 is mapped, and any other count goes to the else branch.
                if (dt != null && FilasRetornadas == 1)
                {
                    DataRow item = dt.Rows[0];

                    classB.Idacuifero = comn.intv(item, "Idacuifero");
                    classB.Id_acuifero = comn.stringd(item, "Id_Acuifero");
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");
                }
                else
                {
                    // Both branches return null, so the caller cannot tell zero matches from
                    // duplicate matches.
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
        /// Maps rows the same way as lista(), restricted to rows whose IdAcuifero matches. It
        /// returns an empty list when nothing matches, unlike obtenerPorIdAcuifero, which returns
        /// null.
        /// </summary>
        public List<MJV_VW_TOTALES_ACUIFEROS> listaPorIdAcuifero(int IdAcuifero)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_ACUIFEROS> lista = new List<MJV_VW_TOTALES_ACUIFEROS>();
            MJV_VW_TOTALES_ACUIFEROS classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            var query = querySelectAllPorIdAcuifero(IdAcuifero);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_ACUIFEROS();


                    classB.Idacuifero = comn.intv(item, "Idacuifero");
                    classB.Id_acuifero = comn.stringd(item, "Id_Acuifero");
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
        /// <value>Un arreglo de objetos MJV_VW_TOTALES_ACUIFEROS</value>
        public List<MJV_VW_TOTALES_ACUIFEROS> listaPorIdAcuifero(int filaInicio, int filaFin)
        {
            // Calling with two ints reaches this paging overload, while a single int reaches the
            // filtering overload above; no id filter is applied here.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_ACUIFEROS> lista = new List<MJV_VW_TOTALES_ACUIFEROS>();
            MJV_VW_TOTALES_ACUIFEROS classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            // filaInicio and filaFin go to the paging builder unchanged, together with the column
            // name IdAcuifero.
            var query = querySelectAllPaginadoPorIdAcuifero(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_ACUIFEROS();


                    classB.Idacuifero = comn.intv(item, "Idacuifero");
                    classB.Id_acuifero = comn.stringd(item, "Id_Acuifero");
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
        /// <summary>Query especifico para obtener por IdAcuifero</summary>
        private String queryObtenerPorIdAcuifero(int IdAcuifero)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
            // Builds the single-record query for the view, comparing column IdAcuifero with the
            // given value.
            return q.setQuery("[dbo].[VW_TOTALES_ACUIFEROS]", "IdAcuifero", IdAcuifero);
        }
        /// <summary>Query generico para seleccionar TODO de la tabla</summary>
        private String querySelectAll()
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelect();
            // No WHERE argument is given, so the query covers every row of the view.
            return q.setQuery("[dbo].[VW_TOTALES_ACUIFEROS]");
        }
        /// <summary>Query para obtener TODO ligado a un Id</summary>
        private String querySelectAllPorIdAcuifero(int IdAcuifero)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // Uses the same view and column as queryObtenerPorIdAcuifero but a different builder,
            // CreaQuerySelectAllWhere; listaPorIdAcuifero keeps every row this query returns.
            return q.setQuery("[dbo].[VW_TOTALES_ACUIFEROS]", "IdAcuifero", IdAcuifero);
        }
        /// <summary>Query que selecciona numeros de fila y hasta cuantas filas seleccionar ligado a un Id</summary>
        private String querySelectAllPaginadoPorIdAcuifero(int filaInicio, int filaFin)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
            // How the two bounds and the IdAcuifero column become SQL paging is set by
            // CreaQuerySelectPaginado.
            return q.setQuery("[dbo].[VW_TOTALES_ACUIFEROS]", "IdAcuifero", filaInicio, filaFin);
        }
    }
}
