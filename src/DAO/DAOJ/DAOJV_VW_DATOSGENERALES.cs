/*
 * Reads the database view [dbo].[VW_DATOSGENERALES] and turns its rows into MJV_VW_DATOSGENERALES
 * records. Each public method follows the same path: it gets a connection from DataAccessManager,
 * builds its SQL text through one of the private query helpers at the end of the class, fills a
 * DataTable with SqlDataAdapter, copies the columns by name through ValidaNullables, and closes
 * the connection in finally. The methods differ only in which query they run and in whether they
 * return every row, a filtered list, a page of rows, or one record. No state is kept between
 * calls: each call creates its own connection, table and converter, so calls do not depend on one
 * another or on their order.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace DAO.DAOJ
{
    /// <summary>
    /// Implements IDAOJV_VW_DATOSGENERALES. It has no fields, so an instance can be reused freely,
    /// and each method opens and closes its own connection.
    /// </summary>
    public class DAOJV_VW_DATOSGENERALES : IDAOJV_VW_DATOSGENERALES
    {
        /// <summary>
        /// Returns every row of the view as a list, in the order the database returns them. If the
        /// view is empty, the list is empty rather than null.
        /// </summary>
        public List<MJV_VW_DATOSGENERALES> lista()
        {
            // The connection is created outside the try, but the finally below still closes it
            // once the query has run. If GetConnection1 itself throws, the exception leaves before
            // the try is entered.
            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_VW_DATOSGENERALES> lstReg = new List<MJV_VW_DATOSGENERALES>();
            MJV_VW_DATOSGENERALES regVacio;
            ValidaNullables Vnull = new ValidaNullables();
            // The SQL text is built before the try, so a failure in the query builder escapes
            // without reaching the finally.
            string Query = querySelectAll();

            try
            {
                DataTable dtbl = new DataTable();
                SqlDataAdapter DataAdapter = new SqlDataAdapter(Query, cn);
                // Fill opens the connection if it is closed and then restores that closed state. A
                // connection that was already open stays open, which is why the finally still
                // calls Close.
                DataAdapter.Fill(dtbl);

                // Each row gets a new record object. Reusing one object would fill the list with
                // references to a single record holding the last row's values.
                foreach (DataRow dRow in dtbl.Rows)
                {
                    regVacio = new MJV_VW_DATOSGENERALES();

                    // This block of column-to-property assignments is repeated unchanged in
                    // obtenerPorIdUM and in both listaPorIdUM overloads. Adding, renaming or
                    // retyping a view column therefore means editing all four copies in the same
                    // way. Each converter is picked per column and reads the value by the column
                    // name given as a string.
                    regVacio.Idum = Vnull.intd(dRow, "Idum");
                    regVacio.Id_logs = Vnull.intd(dRow, "Id_Logs");
                    regVacio.Fi_mum = Vnull.datetimed(dRow, "Fi_Mum");
                    regVacio.Ff_mum = Vnull.datetimev(dRow, "Ff_Mum");
                    regVacio.Id_medidor = Vnull.intd(dRow, "Id_Medidor");
                    regVacio.Serie_medidor = Vnull.stringd(dRow, "Serie_Medidor");
                    regVacio.Idaprovechamiento = Vnull.intd(dRow, "Idaprovechamiento");
                    regVacio.Id_aprovechamiento = Vnull.stringd(dRow, "Id_Aprovechamiento");
                    regVacio.Lat = Vnull.floatv(dRow, "Lat");
                    // The view column read here is named "Long", while the property it fills is
                    // Lon. Renaming either side means changing this string literal.
                    regVacio.Lon = Vnull.floatv(dRow, "Long");
                    regVacio.Idedo = Vnull.intv(dRow, "Idedo");
                    regVacio.Clv_edo = Vnull.stringd(dRow, "Clv_Edo");
                    regVacio.Estado = Vnull.stringd(dRow, "Estado");
                    regVacio.Idmpio = Vnull.intv(dRow, "Idmpio");
                    regVacio.Clv_mpio = Vnull.stringd(dRow, "Clv_Mpio");
                    regVacio.Nombre_mun = Vnull.stringd(dRow, "Nombre_Mun");
                    regVacio.Idoc = Vnull.intv(dRow, "Idoc");
                    regVacio.Clv_oc = Vnull.stringd(dRow, "Clv_Oc");
                    regVacio.Nom_oc = Vnull.stringd(dRow, "Nom_Oc");
                    regVacio.Id_oc = Vnull.intv(dRow, "Id_Oc");
                    regVacio.Idacuifero = Vnull.intv(dRow, "Idacuifero");
                    regVacio.Clv_acui = Vnull.stringd(dRow, "Clv_Acui");
                    regVacio.Nom_acui = Vnull.stringd(dRow, "Nom_Acui");
                    regVacio.Iddl = Vnull.intv(dRow, "Iddl");
                    regVacio.Nom_dl = Vnull.stringd(dRow, "Nom_Dl");
                    regVacio.Idanexo = Vnull.intv(dRow, "Idanexo");
                    regVacio.Det_anexo = Vnull.stringd(dRow, "Det_Anexo");
                    regVacio.Usuario = Vnull.stringd(dRow, "Usuario");
                    regVacio.Volumen_extraccion = Vnull.floatv(dRow, "Volumen_Extraccion");
                    regVacio.Idtitulo = Vnull.intv(dRow, "Idtitulo");
                    regVacio.Titulo = Vnull.stringd(dRow, "Titulo");
                    regVacio.Titular = Vnull.stringd(dRow, "Titular");
                    regVacio.Volumen_titulo = Vnull.floatv(dRow, "Volumen_Titulo");
                    regVacio.Fi_map = Vnull.datetimed(dRow, "Fi_Map");
                    regVacio.Ff_map = Vnull.datetimev(dRow, "Ff_Map");
                    regVacio.Diametro = Vnull.stringd(dRow, "Diametro");
                    lstReg.Add(regVacio);
                }
                // The return happens inside try, so the finally still runs and closes the
                // connection before the caller receives the list.
                return lstReg;
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace, so callers
                // see the underlying SqlException or mapping error unchanged after the connection
                // is closed.
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, so no path through the method leaves this
                // connection open.
                cn.Close();
            }
        }

        /// <summary>
        /// Looks up one record by IdUM. It returns a filled record only when the query yields
        /// exactly one row. Both zero rows and several rows give null, so a caller cannot tell "not
        /// found" from "ambiguous" and must check for null before use. For example, an IdUM that
        /// matches two rows gives contador = 2, the second branch is taken, and null comes back.
        /// </summary>
        public MJV_VW_DATOSGENERALES obtenerPorIdUM(int IdUM)
        {
            SqlConnection cn = new DataAccessManager().GetConnection1();
            DataTable dtbl = new DataTable();
            // The IdUM value and the "IdUM" column name go to CreaQueryObtenerPor through
            // queryObtenerPorIdUM. How the value is placed into the SQL depends on that builder.
            string Query = queryObtenerPorIdUM(IdUM);
            // Created before the query runs, but returned only on the exactly-one-row path. The
            // other two branches return null, so a record with only default values never reaches
            // the caller.
            MJV_VW_DATOSGENERALES regVacio = new MJV_VW_DATOSGENERALES();
            ValidaNullables Vnull = new ValidaNullables();

            try
            {
                SqlDataAdapter DataAdapter = new SqlDataAdapter(Query, cn);
                DataAdapter.Fill(dtbl);
                // The row count taken here picks the outcome: 1 fills and returns the record, more
                // than 1 or less than 1 returns null.
                int contador = dtbl.Rows.Count;
                if (dtbl != null && contador == 1)
                {
                    DataRow dRow = dtbl.Rows[0];
                    regVacio.Idum = Vnull.intd(dRow, "Idum");
                    regVacio.Id_logs = Vnull.intd(dRow, "Id_Logs");
                    regVacio.Fi_mum = Vnull.datetimed(dRow, "Fi_Mum");
                    regVacio.Ff_mum = Vnull.datetimev(dRow, "Ff_Mum");
                    regVacio.Id_medidor = Vnull.intd(dRow, "Id_Medidor");
                    regVacio.Serie_medidor = Vnull.stringd(dRow, "Serie_Medidor");
                    regVacio.Idaprovechamiento = Vnull.intd(dRow, "Idaprovechamiento");
                    regVacio.Id_aprovechamiento = Vnull.stringd(dRow, "Id_Aprovechamiento");
                    regVacio.Lat = Vnull.floatv(dRow, "Lat");
                    regVacio.Lon = Vnull.floatv(dRow, "Long");
                    regVacio.Idedo = Vnull.intv(dRow, "Idedo");
                    regVacio.Clv_edo = Vnull.stringd(dRow, "Clv_Edo");
                    regVacio.Estado = Vnull.stringd(dRow, "Estado");
                    regVacio.Idmpio = Vnull.intv(dRow, "Idmpio");
                    regVacio.Clv_mpio = Vnull.stringd(dRow, "Clv_Mpio");
                    regVacio.Nombre_mun = Vnull.stringd(dRow, "Nombre_Mun");
                    regVacio.Idoc = Vnull.intv(dRow, "Idoc");
                    regVacio.Clv_oc = Vnull.stringd(dRow, "Clv_Oc");
                    regVacio.Nom_oc = Vnull.stringd(dRow, "Nom_Oc");
                    regVacio.Id_oc = Vnull.intv(dRow, "Id_Oc");
                    regVacio.Idacuifero = Vnull.intv(dRow, "Idacuifero");
                    regVacio.Clv_acui = Vnull.stringd(dRow, "Clv_Acui");
                    regVacio.Nom_acui = Vnull.stringd(dRow, "Nom_Acui");
                    regVacio.Iddl = Vnull.intv(dRow, "Iddl");
                    regVacio.Nom_dl = Vnull.stringd(dRow, "Nom_Dl");
                    regVacio.Idanexo = Vnull.intv(dRow, "Idanexo");
                    regVacio.Det_anexo = Vnull.stringd(dRow, "Det_Anexo");
                    regVacio.Usuario = Vnull.stringd(dRow, "Usuario");
                    regVacio.Volumen_extraccion = Vnull.floatv(dRow, "Volumen_Extraccion");
                    regVacio.Idtitulo = Vnull.intv(dRow, "Idtitulo");
                    regVacio.Titulo = Vnull.stringd(dRow, "Titulo");
                    regVacio.Titular = Vnull.stringd(dRow, "Titular");
                    regVacio.Volumen_titulo = Vnull.floatv(dRow, "Volumen_Titulo");
                    regVacio.Fi_map = Vnull.datetimed(dRow, "Fi_Map");
                    regVacio.Ff_map = Vnull.datetimev(dRow, "Ff_Map");
                    regVacio.Diametro = Vnull.stringd(dRow, "Diametro");
                }
                else if (contador > 1)
                {
                    // More than one matching row: no row is chosen, and the record is discarded.
                    return null;
                }
                else if (contador < 1)
                {
                    // No matching row. This is also reached when the view has no row for the given
                    // IdUM.
                    return null;
                }
                // Reached only from the one-row branch, because the other branches have already
                // returned.
                return regVacio;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Returns every view row whose IdUM column matches the argument, with no limit on count.
        /// Unlike obtenerPorIdUM, several matches are all returned, and no match gives an empty
        /// list instead of null.
        /// </summary>
        public List<MJV_VW_DATOSGENERALES> listaPorIdUM(int IdUM)
        {
            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_VW_DATOSGENERALES> lstReg = new List<MJV_VW_DATOSGENERALES>();
            MJV_VW_DATOSGENERALES regVacio;
            ValidaNullables Vnull = new ValidaNullables();
            // Uses CreaQuerySelectAllWhere with the "IdUM" column, which is the only difference
            // from lista(). The mapping and cleanup that follow are the same.
            string Query = querySelectAllPorIdUM(IdUM);

            try
            {
                DataTable dtbl = new DataTable();
                SqlDataAdapter DataAdapter = new SqlDataAdapter(Query, cn);
                DataAdapter.Fill(dtbl);

                foreach (DataRow dRow in dtbl.Rows)
                {
                    regVacio = new MJV_VW_DATOSGENERALES();

                    regVacio.Idum = Vnull.intd(dRow, "Idum");
                    regVacio.Id_logs = Vnull.intd(dRow, "Id_Logs");
                    regVacio.Fi_mum = Vnull.datetimed(dRow, "Fi_Mum");
                    regVacio.Ff_mum = Vnull.datetimev(dRow, "Ff_Mum");
                    regVacio.Id_medidor = Vnull.intd(dRow, "Id_Medidor");
                    regVacio.Serie_medidor = Vnull.stringd(dRow, "Serie_Medidor");
                    regVacio.Idaprovechamiento = Vnull.intd(dRow, "Idaprovechamiento");
                    regVacio.Id_aprovechamiento = Vnull.stringd(dRow, "Id_Aprovechamiento");
                    regVacio.Lat = Vnull.floatv(dRow, "Lat");
                    regVacio.Lon = Vnull.floatv(dRow, "Long");
                    regVacio.Idedo = Vnull.intv(dRow, "Idedo");
                    regVacio.Clv_edo = Vnull.stringd(dRow, "Clv_Edo");
                    regVacio.Estado = Vnull.stringd(dRow, "Estado");
                    regVacio.Idmpio = Vnull.intv(dRow, "Idmpio");
                    regVacio.Clv_mpio = Vnull.stringd(dRow, "Clv_Mpio");
                    regVacio.Nombre_mun = Vnull.stringd(dRow, "Nombre_Mun");
                    regVacio.Idoc = Vnull.intv(dRow, "Idoc");
                    regVacio.Clv_oc = Vnull.stringd(dRow, "Clv_Oc");
                    regVacio.Nom_oc = Vnull.stringd(dRow, "Nom_Oc");
                    regVacio.Id_oc = Vnull.intv(dRow, "Id_Oc");
                    regVacio.Idacuifero = Vnull.intv(dRow, "Idacuifero");
                    regVacio.Clv_acui = Vnull.stringd(dRow, "Clv_Acui");
                    regVacio.Nom_acui = Vnull.stringd(dRow, "Nom_Acui");
                    regVacio.Iddl = Vnull.intv(dRow, "Iddl");
                    regVacio.Nom_dl = Vnull.stringd(dRow, "Nom_Dl");
                    regVacio.Idanexo = Vnull.intv(dRow, "Idanexo");
                    regVacio.Det_anexo = Vnull.stringd(dRow, "Det_Anexo");
                    regVacio.Usuario = Vnull.stringd(dRow, "Usuario");
                    regVacio.Volumen_extraccion = Vnull.floatv(dRow, "Volumen_Extraccion");
                    regVacio.Idtitulo = Vnull.intv(dRow, "Idtitulo");
                    regVacio.Titulo = Vnull.stringd(dRow, "Titulo");
                    regVacio.Titular = Vnull.stringd(dRow, "Titular");
                    regVacio.Volumen_titulo = Vnull.floatv(dRow, "Volumen_Titulo");
                    regVacio.Fi_map = Vnull.datetimed(dRow, "Fi_Map");
                    regVacio.Ff_map = Vnull.datetimev(dRow, "Ff_Map");
                    regVacio.Diametro = Vnull.stringd(dRow, "Diametro");
                    lstReg.Add(regVacio);
                }
                // Each matching row appears once in the list, in the order the data adapter read
                // them.
                return lstReg;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// An overload of listaPorIdUM that takes two row bounds instead of an IdUM, so it does not
        /// filter by IdUM. It returns the window of view rows that CreaQuerySelectPaginado selects
        /// between filaInicio and filaFin. Whether the bounds are inclusive, and how rows are
        /// counted, is decided by that builder.
        /// </summary>
        public List<MJV_VW_DATOSGENERALES> listaPorIdUM(int filaInicio, int filaFin)
        {
            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_VW_DATOSGENERALES> lstReg = new List<MJV_VW_DATOSGENERALES>();
            MJV_VW_DATOSGENERALES regVacio;
            ValidaNullables Vnull = new ValidaNullables();
            // The bounds are passed through unchecked. A start after the end, or a window past the
            // last row, simply gives whatever the generated query returns, which may be an empty
            // list.
            string Query = querySelectAllPaginadoPorIdUM(filaInicio, filaFin);

            try
            {
                DataTable dtbl = new DataTable();
                SqlDataAdapter DataAdapter = new SqlDataAdapter(Query, cn);
                DataAdapter.Fill(dtbl);

                foreach (DataRow dRow in dtbl.Rows)
                {
                    regVacio = new MJV_VW_DATOSGENERALES();

                    regVacio.Idum = Vnull.intd(dRow, "Idum");
                    regVacio.Id_logs = Vnull.intd(dRow, "Id_Logs");
                    regVacio.Fi_mum = Vnull.datetimed(dRow, "Fi_Mum");
                    regVacio.Ff_mum = Vnull.datetimev(dRow, "Ff_Mum");
                    regVacio.Id_medidor = Vnull.intd(dRow, "Id_Medidor");
                    regVacio.Serie_medidor = Vnull.stringd(dRow, "Serie_Medidor");
                    regVacio.Idaprovechamiento = Vnull.intd(dRow, "Idaprovechamiento");
                    regVacio.Id_aprovechamiento = Vnull.stringd(dRow, "Id_Aprovechamiento");
                    regVacio.Lat = Vnull.floatv(dRow, "Lat");
                    regVacio.Lon = Vnull.floatv(dRow, "Long");
                    regVacio.Idedo = Vnull.intv(dRow, "Idedo");
                    regVacio.Clv_edo = Vnull.stringd(dRow, "Clv_Edo");
                    regVacio.Estado = Vnull.stringd(dRow, "Estado");
                    regVacio.Idmpio = Vnull.intv(dRow, "Idmpio");
                    regVacio.Clv_mpio = Vnull.stringd(dRow, "Clv_Mpio");
                    regVacio.Nombre_mun = Vnull.stringd(dRow, "Nombre_Mun");
                    regVacio.Idoc = Vnull.intv(dRow, "Idoc");
                    regVacio.Clv_oc = Vnull.stringd(dRow, "Clv_Oc");
                    regVacio.Nom_oc = Vnull.stringd(dRow, "Nom_Oc");
                    regVacio.Id_oc = Vnull.intv(dRow, "Id_Oc");
                    regVacio.Idacuifero = Vnull.intv(dRow, "Idacuifero");
                    regVacio.Clv_acui = Vnull.stringd(dRow, "Clv_Acui");
                    regVacio.Nom_acui = Vnull.stringd(dRow, "Nom_Acui");
                    regVacio.Iddl = Vnull.intv(dRow, "Iddl");
                    regVacio.Nom_dl = Vnull.stringd(dRow, "Nom_Dl");
                    regVacio.Idanexo = Vnull.intv(dRow, "Idanexo");
                    regVacio.Det_anexo = Vnull.stringd(dRow, "Det_Anexo");
                    regVacio.Usuario = Vnull.stringd(dRow, "Usuario");
                    regVacio.Volumen_extraccion = Vnull.floatv(dRow, "Volumen_Extraccion");
                    regVacio.Idtitulo = Vnull.intv(dRow, "Idtitulo");
                    regVacio.Titulo = Vnull.stringd(dRow, "Titulo");
                    regVacio.Titular = Vnull.stringd(dRow, "Titular");
                    regVacio.Volumen_titulo = Vnull.floatv(dRow, "Volumen_Titulo");
                    regVacio.Fi_map = Vnull.datetimed(dRow, "Fi_Map");
                    regVacio.Ff_map = Vnull.datetimev(dRow, "Ff_Map");
                    regVacio.Diametro = Vnull.stringd(dRow, "Diametro");
                    lstReg.Add(regVacio);
                }
                // The list holds at most the rows the paged query returned. An empty page gives an
                // empty list, not null.
                return lstReg;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }


        #region Funcion para queryObtenerPorId
        /// <summary>
        /// Builds the single-record query for obtenerPorIdUM by giving CreaQueryObtenerPor the view
        /// name, the "IdUM" column name and the value to match.
        /// </summary>
        private string queryObtenerPorIdUM(int IdUM)
        {
            CreaQueryObtenerPor objCrearQuery = new CreaQueryObtenerPor();
            return objCrearQuery.setQuery("[dbo].[VW_DATOSGENERALES]", "IdUM", IdUM);
        }
        #endregion

        #region Funcion para querySelectAll
        /// <summary>
        /// Builds the unfiltered query used by lista(), giving CreaQuerySelect only the view name.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect objCrearQuery = new CreaQuerySelect();
            return objCrearQuery.setQuery("[dbo].[VW_DATOSGENERALES]");
        }
        #endregion

        #region Funcion para querySelectAllPorIdUM
        /// <summary>
        /// Builds the filtered query for listaPorIdUM(int). It uses the same view, column and value
        /// as queryObtenerPorIdUM, but a different builder, CreaQuerySelectAllWhere. That builder's
        /// SQL is what lets several rows come back.
        /// </summary>
        private string querySelectAllPorIdUM(int IdUM)
        {
            CreaQuerySelectAllWhere objCrearQuery = new CreaQuerySelectAllWhere();
            return objCrearQuery.setQuery("[dbo].[VW_DATOSGENERALES]", "IdUM", IdUM);
        }
        #endregion

        #region Funcion para querySelectAllPaginadoPorIdUM
        /// <summary>
        /// Builds the paged query for the two-argument listaPorIdUM. "IdUM" is passed to
        /// CreaQuerySelectPaginado together with the two row bounds, so that builder decides what
        /// the column is used for in the page.
        /// </summary>
        private string querySelectAllPaginadoPorIdUM(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado objCrearQuery = new CreaQuerySelectPaginado();
            return objCrearQuery.setQuery("[dbo].[VW_DATOSGENERALES]", "IdUM", filaInicio, filaFin);
        }
        #endregion

    }
}
