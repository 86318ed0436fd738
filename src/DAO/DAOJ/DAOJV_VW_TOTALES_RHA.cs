/*
 * Turns rows of the [dbo].[VW_TOTALES_RHA] view into MJV_VW_TOTALES_RHA objects in four ways: all
 * rows, one record or a list by IdOC, or a page of rows. In every public method a private helper
 * builds the SQL with a StandardServices builder, and a SqlDataAdapter on a fresh
 * DataAccessManager connection fills a DataTable. Each row's Idoc, Id_Oc and three totals are then
 * copied through ValidaNullables. The class keeps no state, so calls can happen in any order, and
 * every call closes its connection in its finally block.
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
    /// The same five-column mapping appears in each of the four public methods and must stay in
    /// step with the view.
    /// </summary>
    public class DAOJV_VW_TOTALES_RHA : IDAOJV_VW_TOTALES_RHA
    {
        /// <summary>Lista de todas las columnas y filas de la tabla en la Base de Datos, retorna la lista de objetos</summary>
        public List<MJV_VW_TOTALES_RHA> lista()
        {
            // A new connection per call; the finally block closes it whatever happens during the
            // fill.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_RHA> lista = new List<MJV_VW_TOTALES_RHA>();
            MJV_VW_TOTALES_RHA classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            var query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                // Fill opens a closed connection on its own; zero rows from the view yield an
                // empty list.
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_RHA();


                    // Both identifiers are read as integers: Idoc with intv and Id_Oc with intd.
                    // The strings are the column names passed to ValidaNullables.
                    classB.Idoc = comn.intv(item, "Idoc");
                    classB.Id_oc = comn.intd(item, "Id_Oc");
                    // The year, month and day totals are read through floatv.
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");

                    // Rows become separate instances, kept in DataTable order.
                    lista.Add(classB);
                }
                return lista;
            }
            catch
            {
                // The original exception propagates unchanged, with its stack trace, after the
                // connection is closed in the finally block.
                throw;
            }
            finally
            {
                CN.Close();
            }
        }


        /// <summary>
        /// Returns the single row whose IdOC equals the argument; zero rows or more than one row
        /// give null. For example, two matches return null.
        /// </summary>
        public MJV_VW_TOTALES_RHA obtenerPorIdOC(int IdOC)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            DataTable dt = new DataTable();
            var query = queryObtenerPorIdOC(IdOC);
            // Returned only after exactly one row has filled it.
            MJV_VW_TOTALES_RHA classB = new MJV_VW_TOTALES_RHA();
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                int FilasRetornadas = dt.Rows.Count;
                // dt is never null at this point, so the row count decides everything: one row is
                // mapped, and any other count goes to the else branch.
                if (dt != null && FilasRetornadas == 1)
                {
                    DataRow item = dt.Rows[0];

                    classB.Idoc = comn.intv(item, "Idoc");
                    classB.Id_oc = comn.intd(item, "Id_Oc");
                    classB.Total_m3_anio = comn.floatv(item, "Total_M3_Anio");
                    classB.Total_m3_mes = comn.floatv(item, "Total_M3_Mes");
                    classB.Total_m3_dia = comn.floatv(item, "Total_M3_Dia");
                }
                else
                {
                    // A count of zero and a count above one both end in null.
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
        /// Keeps every row matching IdOC, and returns an empty list when none match, whereas
        /// obtenerPorIdOC returns null for that case and for duplicates.
        /// </summary>
        public List<MJV_VW_TOTALES_RHA> listaPorIdOC(int IdOC)
        {
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_RHA> lista = new List<MJV_VW_TOTALES_RHA>();
            MJV_VW_TOTALES_RHA classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            var query = querySelectAllPorIdOC(IdOC);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_RHA();


                    classB.Idoc = comn.intv(item, "Idoc");
                    classB.Id_oc = comn.intd(item, "Id_Oc");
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
        /// <value>Un arreglo de objetos MJV_VW_TOTALES_RHA</value>
        public List<MJV_VW_TOTALES_RHA> listaPorIdOC(int filaInicio, int filaFin)
        {
            // The two-int overload pages the view; its arguments are row bounds, and no IdOC
            // filter is applied.
            SqlConnection CN = (new DataAccessManager()).GetConnection1();
            List<MJV_VW_TOTALES_RHA> lista = new List<MJV_VW_TOTALES_RHA>();
            MJV_VW_TOTALES_RHA classB;
            StandardServices.ParaBaseDeDatos.ValidaNullables comn;
            comn = new StandardServices.ParaBaseDeDatos.ValidaNullables();
            // filaInicio and filaFin reach the paging builder unchanged, with IdOC as the column
            // argument.
            var query = querySelectAllPaginadoPorIdOC(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, CN);
                da.Fill(dt);
                foreach (DataRow item in dt.Rows)
                {
                    classB = new MJV_VW_TOTALES_RHA();


                    classB.Idoc = comn.intv(item, "Idoc");
                    classB.Id_oc = comn.intd(item, "Id_Oc");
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
        /// <summary>Query especifico para obtener por IdOC</summary>
        private String queryObtenerPorIdOC(int IdOC)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
            // Builds the single-record query comparing column IdOC with the given value.
            return q.setQuery("[dbo].[VW_TOTALES_RHA]", "IdOC", IdOC);
        }
        /// <summary>Query generico para seleccionar TODO de la tabla</summary>
        private String querySelectAll()
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelect();
            // No filter is applied, so every row of the view is selected.
            return q.setQuery("[dbo].[VW_TOTALES_RHA]");
        }
        /// <summary>Query para obtener TODO ligado a un Id</summary>
        private String querySelectAllPorIdOC(int IdOC)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // Uses the same column as queryObtenerPorIdOC but the CreaQuerySelectAllWhere builder;
            // listaPorIdOC accepts any number of matching rows.
            return q.setQuery("[dbo].[VW_TOTALES_RHA]", "IdOC", IdOC);
        }
        /// <summary>Query que selecciona numeros de fila y hasta cuantas filas seleccionar ligado a un Id</summary>
        private String querySelectAllPaginadoPorIdOC(int filaInicio, int filaFin)
        {
            var q = new StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
            // How the bounds and IdOC shape the paged SQL is decided by CreaQuerySelectPaginado.
            return q.setQuery("[dbo].[VW_TOTALES_RHA]", "IdOC", filaInicio, filaFin);
        }
    }
}
