/*
 * Reads rows of the database view [dbo].[Vw_Padron_Medidores_Anexo] into
 * MJV_Vw_Padron_Medidores_Anexo objects: the whole view, the rows for one IdPrestadora, the rows
 * or a single row for one IdUM, or a window of rows between two row bounds. Every public method
 * takes the same path. A private helper builds the SQL text with a query-builder class, a
 * SqlDataAdapter fills a DataTable over a connection from DataAccessManager, and each row is
 * copied into a new model through ValidaNullables readers. The methods keep no shared state and
 * each opens and closes its own connection, so they can be called in any order or repeatedly.
 */
using MODELS.ModelosJ;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields. Each method is self-contained and repeats the full column-to-property mapping
    /// instead of sharing one, so a change to the view's columns has to be applied to each of the
    /// five mapping blocks.
    /// </summary>
    public class DAOJV_Vw_Padron_Medidores_Anexo : IDAOJV_Vw_Padron_Medidores_Anexo

    {
        /// <summary>
        /// Returns every row of the view as a new model object. An empty view gives an empty list,
        /// never null.
        /// </summary>
        public List<MJV_Vw_Padron_Medidores_Anexo> lista()
        {
            // Taken before the try block, so a failure in GetConnection1 leaves nothing for the
            // finally block to close.
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            List<MJV_Vw_Padron_Medidores_Anexo> listaDevolver = new List<MJV_Vw_Padron_Medidores_Anexo>();
            MJV_Vw_Padron_Medidores_Anexo vw;
            ValidaNullables validaNullables = new ValidaNullables();
            string queryString = querySelectAll();
            try
            {
                DataTable pTable = new DataTable();
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                // Fill opens a closed connection and returns it to the state it found it in. The
                // Close in the finally block also handles a connection that arrived already open.
                pAdapter.Fill(pTable);
                foreach (DataRow registro in pTable.Rows)
                {
                    vw = new MJV_Vw_Padron_Medidores_Anexo();

                    // Forty-two columns are copied, each with the reader that matches the
                    // property's type. Integer ids and degree parts use intv; coordinates,
                    // minutes, seconds and volumes use floatv; the two dates use datetimev; and
                    // text uses stringd. Property and column names do not always match:
                    // Fechainicio comes from FI_MUM, Fechafin from FF_MUM, Lon from Long and
                    // Clave_oc from Clv_Oc.
                    vw.Idum = validaNullables.intv(registro, "Idum");
                    vw.Id_logs = validaNullables.intv(registro, "Id_Logs");
                    vw.Fechainicio = validaNullables.datetimev(registro, "FI_MUM");
                    vw.Fechafin = validaNullables.datetimev(registro, "FF_MUM");
                    vw.Medidor = validaNullables.stringd(registro, "Medidor");
                    // Idaprovechamiento and Id_Aprovechamiento are separate columns read as an
                    // integer and a string. Idoc and Id_Oc are likewise two distinct integer
                    // columns, so take care not to swap them.
                    vw.Idaprovechamiento = validaNullables.intv(registro, "Idaprovechamiento");
                    vw.Id_aprovechamiento = validaNullables.stringd(registro, "Id_Aprovechamiento");
                    // Lat and Long are read as whole values next to their degree, minute and
                    // second parts. All seven are copied independently, and none is computed from
                    // the others.
                    vw.Lat = validaNullables.floatv(registro, "Lat");
                    vw.Lat_grd = validaNullables.intv(registro, "Lat_Grd");
                    vw.Lat_min = validaNullables.floatv(registro, "Lat_Min");
                    vw.Lat_seg = validaNullables.floatv(registro, "Lat_Seg");
                    vw.Lon = validaNullables.floatv(registro, "Long");
                    vw.Long_grd = validaNullables.intv(registro, "Long_Grd");
                    vw.Long_min = validaNullables.floatv(registro, "Long_Min");
                    vw.Long_seg = validaNullables.floatv(registro, "Long_Seg");
                    vw.Idedo = validaNullables.intv(registro, "Idedo");
                    vw.Clv_edo = validaNullables.stringd(registro, "Clv_Edo");
                    vw.Estado = validaNullables.stringd(registro, "Estado");
                    vw.Idmpio = validaNullables.intv(registro, "Idmpio");
                    vw.Clv_mpio = validaNullables.stringd(registro, "Clv_Mpio");
                    vw.Nombre_mun = validaNullables.stringd(registro, "Nombre_Mun");
                    vw.Idoc = validaNullables.intv(registro, "Idoc");
                    vw.Clave_oc = validaNullables.stringd(registro, "Clv_Oc");
                    vw.Nom_oc = validaNullables.stringd(registro, "Nom_Oc");
                    vw.Id_oc = validaNullables.intv(registro, "Id_Oc");
                    vw.Idacuifero = validaNullables.intv(registro, "Idacuifero");
                    vw.Clv_acui = validaNullables.stringd(registro, "Clv_Acui");
                    vw.Nom_acui = validaNullables.stringd(registro, "Nom_Acui");
                    vw.Iddl = validaNullables.intv(registro, "Iddl");
                    vw.Nom_dl = validaNullables.stringd(registro, "Nom_Dl");
                    vw.Idanexo = validaNullables.intv(registro, "Idanexo");
                    vw.Det_anexo = validaNullables.stringd(registro, "Det_Anexo");
                    vw.Usuario = validaNullables.stringd(registro, "Usuario");
                    vw.Volumen_extraccion = validaNullables.floatv(registro, "Volumen_Extraccion");
                    vw.Idtitulo = validaNullables.intv(registro, "Idtitulo");
                    vw.Titulo = validaNullables.stringd(registro, "Titulo");
                    vw.Titular = validaNullables.stringd(registro, "Titular");
                    vw.Volumen_titulo = validaNullables.floatv(registro, "Volumen_Titulo");
                    vw.Nombre = validaNullables.stringd(registro, "Nombre");
                    vw.No_anexo = validaNullables.stringd(registro, "No_Anexo");
                    // Idprestadora is the column that listaPorIdPrestadora filters on through the
                    // IdPrestadora name.
                    vw.Idprestadora = validaNullables.intv(registro, "Idprestadora");
                    vw.Uso = validaNullables.stringd(registro, "Uso");

                    listaDevolver.Add(vw);
                }
                return listaDevolver;
            }
            catch
            {
                // Errors reach the caller unchanged, and the finally block closes the connection
                // before the exception leaves the method.
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// Uses the same mapping and column names as lista, limited to rows whose IdPrestadora
        /// matches the argument in the text CreaQuerySelectAllWhere builds. No match gives an empty
        /// list.
        /// </summary>
        public List<MJV_Vw_Padron_Medidores_Anexo> listaPorIdPrestadora(int idPrestadora)
        {
            // Each call gets its own connection, which this method's finally block closes.
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            List<MJV_Vw_Padron_Medidores_Anexo> listaDevolver = new List<MJV_Vw_Padron_Medidores_Anexo>();
            MJV_Vw_Padron_Medidores_Anexo vw;
            ValidaNullables validaNullables = new ValidaNullables();
            string queryString = querySelectAllPorIdPrestadora(idPrestadora);
            try
            {
                DataTable pTable = new DataTable();
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                // As in lista, Fill manages opening, and the finally block guarantees the close.
                pAdapter.Fill(pTable);
                foreach (DataRow registro in pTable.Rows)
                {
                    vw = new MJV_Vw_Padron_Medidores_Anexo();

                    vw.Idum = validaNullables.intv(registro, "Idum");
                    vw.Id_logs = validaNullables.intv(registro, "Id_Logs");
                    // Like lista, this method reads the dates from FI_MUM and FF_MUM.
                    vw.Fechainicio = validaNullables.datetimev(registro, "FI_MUM");
                    vw.Fechafin = validaNullables.datetimev(registro, "FF_MUM");
                    vw.Medidor = validaNullables.stringd(registro, "Medidor");
                    vw.Idaprovechamiento = validaNullables.intv(registro, "Idaprovechamiento");
                    vw.Id_aprovechamiento = validaNullables.stringd(registro, "Id_Aprovechamiento");
                    vw.Lat = validaNullables.floatv(registro, "Lat");
                    vw.Lat_grd = validaNullables.intv(registro, "Lat_Grd");
                    vw.Lat_min = validaNullables.floatv(registro, "Lat_Min");
                    vw.Lat_seg = validaNullables.floatv(registro, "Lat_Seg");
                    vw.Lon = validaNullables.floatv(registro, "Long");
                    vw.Long_grd = validaNullables.intv(registro, "Long_Grd");
                    vw.Long_min = validaNullables.floatv(registro, "Long_Min");
                    vw.Long_seg = validaNullables.floatv(registro, "Long_Seg");
                    vw.Idedo = validaNullables.intv(registro, "Idedo");
                    vw.Clv_edo = validaNullables.stringd(registro, "Clv_Edo");
                    vw.Estado = validaNullables.stringd(registro, "Estado");
                    vw.Idmpio = validaNullables.intv(registro, "Idmpio");
                    vw.Clv_mpio = validaNullables.stringd(registro, "Clv_Mpio");
                    vw.Nombre_mun = validaNullables.stringd(registro, "Nombre_Mun");
                    vw.Idoc = validaNullables.intv(registro, "Idoc");
                    // Like lista, this method reads the office key from Clv_Oc.
                    vw.Clave_oc = validaNullables.stringd(registro, "Clv_Oc");
                    vw.Nom_oc = validaNullables.stringd(registro, "Nom_Oc");
                    vw.Id_oc = validaNullables.intv(registro, "Id_Oc");
                    vw.Idacuifero = validaNullables.intv(registro, "Idacuifero");
                    vw.Clv_acui = validaNullables.stringd(registro, "Clv_Acui");
                    vw.Nom_acui = validaNullables.stringd(registro, "Nom_Acui");
                    vw.Iddl = validaNullables.intv(registro, "Iddl");
                    vw.Nom_dl = validaNullables.stringd(registro, "Nom_Dl");
                    vw.Idanexo = validaNullables.intv(registro, "Idanexo");
                    vw.Det_anexo = validaNullables.stringd(registro, "Det_Anexo");
                    vw.Usuario = validaNullables.stringd(registro, "Usuario");
                    vw.Volumen_extraccion = validaNullables.floatv(registro, "Volumen_Extraccion");
                    vw.Idtitulo = validaNullables.intv(registro, "Idtitulo");
                    vw.Titulo = validaNullables.stringd(registro, "Titulo");
                    vw.Titular = validaNullables.stringd(registro, "Titular");
                    vw.Volumen_titulo = validaNullables.floatv(registro, "Volumen_Titulo");
                    vw.Nombre = validaNullables.stringd(registro, "Nombre");
                    vw.No_anexo = validaNullables.stringd(registro, "No_Anexo");
                    vw.Idprestadora = validaNullables.intv(registro, "Idprestadora");
                    vw.Uso = validaNullables.stringd(registro, "Uso");

                    listaDevolver.Add(vw);
                }
                return listaDevolver;
            }
            catch
            {
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// Returns a populated model only when the IdUM lookup yields exactly one row. Zero rows,
        /// or several (for example two rows with IdUM 7), make it return null, and a null result
        /// does not tell the caller which of the two cases occurred.
        /// </summary>
        public MJV_Vw_Padron_Medidores_Anexo obtenerPorIdUM(int IdUM)
        {
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            DataTable pTable = new DataTable();
            string queryString = queryObtenerPorIdUM(IdUM);
            // Built before the query and returned only on the one-row path.
            MJV_Vw_Padron_Medidores_Anexo vw = new MJV_Vw_Padron_Medidores_Anexo();
            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                pAdapter.Fill(pTable);
                // The row count decides every outcome. With n == 1, vw is filled; with n > 1 or n
                // < 1, the method returns null.
                int n = pTable.Rows.Count;
                if (pTable != null && n == 1)
                {

                    DataRow registro = pTable.Rows[0];

                    vw.Idum = validaNullables.intv(registro, "Idum");
                    vw.Id_logs = validaNullables.intv(registro, "Id_Logs");
                    // Here the dates are read from columns named Fechainicio and Fechafin, and the
                    // office key from Clave_Oc, not the FI_MUM, FF_MUM and Clv_Oc names that lista
                    // and listaPorIdPrestadora use. Keep these strings in step with the columns
                    // the IdUM query returns, and check each method separately when the view
                    // changes.
                    vw.Fechainicio = validaNullables.datetimev(registro, "Fechainicio");
                    vw.Fechafin = validaNullables.datetimev(registro, "Fechafin");
                    vw.Medidor = validaNullables.stringd(registro, "Medidor");
                    vw.Idaprovechamiento = validaNullables.intv(registro, "Idaprovechamiento");
                    vw.Id_aprovechamiento = validaNullables.stringd(registro, "Id_Aprovechamiento");
                    vw.Lat = validaNullables.floatv(registro, "Lat");
                    vw.Lat_grd = validaNullables.intv(registro, "Lat_Grd");
                    vw.Lat_min = validaNullables.floatv(registro, "Lat_Min");
                    vw.Lat_seg = validaNullables.floatv(registro, "Lat_Seg");
                    vw.Lon = validaNullables.floatv(registro, "Long");
                    vw.Long_grd = validaNullables.intv(registro, "Long_Grd");
                    vw.Long_min = validaNullables.floatv(registro, "Long_Min");
                    vw.Long_seg = validaNullables.floatv(registro, "Long_Seg");
                    vw.Idedo = validaNullables.intv(registro, "Idedo");
                    vw.Clv_edo = validaNullables.stringd(registro, "Clv_Edo");
                    vw.Estado = validaNullables.stringd(registro, "Estado");
                    vw.Idmpio = validaNullables.intv(registro, "Idmpio");
                    vw.Clv_mpio = validaNullables.stringd(registro, "Clv_Mpio");
                    vw.Nombre_mun = validaNullables.stringd(registro, "Nombre_Mun");
                    vw.Idoc = validaNullables.intv(registro, "Idoc");
                    vw.Clave_oc = validaNullables.stringd(registro, "Clave_Oc");
                    vw.Nom_oc = validaNullables.stringd(registro, "Nom_Oc");
                    vw.Id_oc = validaNullables.intv(registro, "Id_Oc");
                    vw.Idacuifero = validaNullables.intv(registro, "Idacuifero");
                    vw.Clv_acui = validaNullables.stringd(registro, "Clv_Acui");
                    vw.Nom_acui = validaNullables.stringd(registro, "Nom_Acui");
                    vw.Iddl = validaNullables.intv(registro, "Iddl");
                    vw.Nom_dl = validaNullables.stringd(registro, "Nom_Dl");
                    vw.Idanexo = validaNullables.intv(registro, "Idanexo");
                    vw.Det_anexo = validaNullables.stringd(registro, "Det_Anexo");
                    vw.Usuario = validaNullables.stringd(registro, "Usuario");
                    vw.Volumen_extraccion = validaNullables.floatv(registro, "Volumen_Extraccion");
                    vw.Idtitulo = validaNullables.intv(registro, "Idtitulo");
                    vw.Titulo = validaNullables.stringd(registro, "Titulo");
                    vw.Titular = validaNullables.stringd(registro, "Titular");
                    vw.Volumen_titulo = validaNullables.floatv(registro, "Volumen_Titulo");
                    vw.Nombre = validaNullables.stringd(registro, "Nombre");
                    vw.No_anexo = validaNullables.stringd(registro, "No_Anexo");
                    vw.Idprestadora = validaNullables.intv(registro, "Idprestadora");
                    vw.Uso = validaNullables.stringd(registro, "Uso");
                }
                else if (n > 1)
                {
                    // Several matching rows are not merged or picked from; the caller receives
                    // null.
                    return null;
                }
                else if (n < 1)
                {
                    // No matching row also gives null, the same result as the duplicate case.
                    return null;
                }
                // Reached only after the one-row branch has filled vw, because both other branches
                // have already returned.
                return vw;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on every exit path, including the early null returns.
                myConnection.Close();
            }
        }
        /// <summary>
        /// Uses the same mapping as obtenerPorIdUM but returns every row whose IdUM matches instead
        /// of requiring exactly one. No match gives an empty list, and duplicates are all kept in
        /// the order the adapter delivers them.
        /// </summary>
        public List<MJV_Vw_Padron_Medidores_Anexo> listaPorIdUM(int IdUM)
        {
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            List<MJV_Vw_Padron_Medidores_Anexo> listaDevolver = new List<MJV_Vw_Padron_Medidores_Anexo>();
            MJV_Vw_Padron_Medidores_Anexo vw;
            ValidaNullables validaNullables = new ValidaNullables();
            string queryString = querySelectAllPorIdUM(IdUM);
            try
            {
                DataTable pTable = new DataTable();
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                // Fill opens a closed connection and restores its state afterwards, and the
                // finally block closes it.
                pAdapter.Fill(pTable);
                foreach (DataRow registro in pTable.Rows)
                {
                    vw = new MJV_Vw_Padron_Medidores_Anexo();

                    vw.Idum = validaNullables.intv(registro, "Idum");
                    vw.Id_logs = validaNullables.intv(registro, "Id_Logs");
                    // Reads Fechainicio, Fechafin and, below, Clave_Oc, the same as obtenerPorIdUM
                    // rather than the names lista uses.
                    vw.Fechainicio = validaNullables.datetimev(registro, "Fechainicio");
                    vw.Fechafin = validaNullables.datetimev(registro, "Fechafin");
                    vw.Medidor = validaNullables.stringd(registro, "Medidor");
                    vw.Idaprovechamiento = validaNullables.intv(registro, "Idaprovechamiento");
                    vw.Id_aprovechamiento = validaNullables.stringd(registro, "Id_Aprovechamiento");
                    vw.Lat = validaNullables.floatv(registro, "Lat");
                    vw.Lat_grd = validaNullables.intv(registro, "Lat_Grd");
                    vw.Lat_min = validaNullables.floatv(registro, "Lat_Min");
                    vw.Lat_seg = validaNullables.floatv(registro, "Lat_Seg");
                    vw.Lon = validaNullables.floatv(registro, "Long");
                    vw.Long_grd = validaNullables.intv(registro, "Long_Grd");
                    vw.Long_min = validaNullables.floatv(registro, "Long_Min");
                    vw.Long_seg = validaNullables.floatv(registro, "Long_Seg");
                    vw.Idedo = validaNullables.intv(registro, "Idedo");
                    vw.Clv_edo = validaNullables.stringd(registro, "Clv_Edo");
                    vw.Estado = validaNullables.stringd(registro, "Estado");
                    vw.Idmpio = validaNullables.intv(registro, "Idmpio");
                    vw.Clv_mpio = validaNullables.stringd(registro, "Clv_Mpio");
                    vw.Nombre_mun = validaNullables.stringd(registro, "Nombre_Mun");
                    vw.Idoc = validaNullables.intv(registro, "Idoc");
                    vw.Clave_oc = validaNullables.stringd(registro, "Clave_Oc");
                    vw.Nom_oc = validaNullables.stringd(registro, "Nom_Oc");
                    vw.Id_oc = validaNullables.intv(registro, "Id_Oc");
                    vw.Idacuifero = validaNullables.intv(registro, "Idacuifero");
                    vw.Clv_acui = validaNullables.stringd(registro, "Clv_Acui");
                    vw.Nom_acui = validaNullables.stringd(registro, "Nom_Acui");
                    vw.Iddl = validaNullables.intv(registro, "Iddl");
                    vw.Nom_dl = validaNullables.stringd(registro, "Nom_Dl");
                    vw.Idanexo = validaNullables.intv(registro, "Idanexo");
                    vw.Det_anexo = validaNullables.stringd(registro, "Det_Anexo");
                    vw.Usuario = validaNullables.stringd(registro, "Usuario");
                    vw.Volumen_extraccion = validaNullables.floatv(registro, "Volumen_Extraccion");
                    vw.Idtitulo = validaNullables.intv(registro, "Idtitulo");
                    vw.Titulo = validaNullables.stringd(registro, "Titulo");
                    vw.Titular = validaNullables.stringd(registro, "Titular");
                    vw.Volumen_titulo = validaNullables.floatv(registro, "Volumen_Titulo");
                    vw.Nombre = validaNullables.stringd(registro, "Nombre");
                    vw.No_anexo = validaNullables.stringd(registro, "No_Anexo");
                    vw.Idprestadora = validaNullables.intv(registro, "Idprestadora");
                    vw.Uso = validaNullables.stringd(registro, "Uso");

                    listaDevolver.Add(vw);
                }
                // Returned from inside try, and the finally block still closes the connection
                // before control reaches the caller.
                return listaDevolver;
            }
            catch
            {
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// This overload takes row bounds, not an id. It does not filter on IdUM; it hands the view
        /// name, the IdUM column name and both bounds to CreaQuerySelectPaginado. Only the
        /// parameter count separates it from listaPorIdUM(int), so a call with one argument filters
        /// and a call with two arguments pages.
        /// </summary>
        public List<MJV_Vw_Padron_Medidores_Anexo> listaPorIdUM(int filaInicio, int filaFin)
        {
            SqlConnection myConnection = new DataAccessManager().GetConnection1();
            List<MJV_Vw_Padron_Medidores_Anexo> listaDevolver = new List<MJV_Vw_Padron_Medidores_Anexo>();
            MJV_Vw_Padron_Medidores_Anexo mJV_aux;
            ValidaNullables validaNullables = new ValidaNullables();
            // The bounds go to the builder as they arrive, so their meaning and any validation
            // depend on CreaQuerySelectPaginado.
            string queryString = querySelectAllPaginadoPorIdUM(filaInicio, filaFin);
            try
            {
                DataTable pTable = new DataTable();
                SqlDataAdapter pAdapter = new SqlDataAdapter(queryString, myConnection);
                pAdapter.Fill(pTable);
                foreach (DataRow registro in pTable.Rows)
                {
                    mJV_aux = new MJV_Vw_Padron_Medidores_Anexo();

                    mJV_aux.Idum = validaNullables.intv(registro, "Idum");
                    mJV_aux.Id_logs = validaNullables.intv(registro, "Id_Logs");
                    // Uses the Fechainicio, Fechafin and Clave_Oc column names, matching the other
                    // IdUM methods.
                    mJV_aux.Fechainicio = validaNullables.datetimev(registro, "Fechainicio");
                    mJV_aux.Fechafin = validaNullables.datetimev(registro, "Fechafin");
                    mJV_aux.Medidor = validaNullables.stringd(registro, "Medidor");
                    mJV_aux.Idaprovechamiento = validaNullables.intv(registro, "Idaprovechamiento");
                    mJV_aux.Id_aprovechamiento = validaNullables.stringd(registro, "Id_Aprovechamiento");
                    mJV_aux.Lat = validaNullables.floatv(registro, "Lat");
                    mJV_aux.Lat_grd = validaNullables.intv(registro, "Lat_Grd");
                    mJV_aux.Lat_min = validaNullables.floatv(registro, "Lat_Min");
                    mJV_aux.Lat_seg = validaNullables.floatv(registro, "Lat_Seg");
                    mJV_aux.Lon = validaNullables.floatv(registro, "Long");
                    mJV_aux.Long_grd = validaNullables.intv(registro, "Long_Grd");
                    mJV_aux.Long_min = validaNullables.floatv(registro, "Long_Min");
                    mJV_aux.Long_seg = validaNullables.floatv(registro, "Long_Seg");
                    mJV_aux.Idedo = validaNullables.intv(registro, "Idedo");
                    mJV_aux.Clv_edo = validaNullables.stringd(registro, "Clv_Edo");
                    mJV_aux.Estado = validaNullables.stringd(registro, "Estado");
                    mJV_aux.Idmpio = validaNullables.intv(registro, "Idmpio");
                    mJV_aux.Clv_mpio = validaNullables.stringd(registro, "Clv_Mpio");
                    mJV_aux.Nombre_mun = validaNullables.stringd(registro, "Nombre_Mun");
                    mJV_aux.Idoc = validaNullables.intv(registro, "Idoc");
                    mJV_aux.Clave_oc = validaNullables.stringd(registro, "Clave_Oc");
                    mJV_aux.Nom_oc = validaNullables.stringd(registro, "Nom_Oc");
                    mJV_aux.Id_oc = validaNullables.intv(registro, "Id_Oc");
                    mJV_aux.Idacuifero = validaNullables.intv(registro, "Idacuifero");
                    mJV_aux.Clv_acui = validaNullables.stringd(registro, "Clv_Acui");
                    mJV_aux.Nom_acui = validaNullables.stringd(registro, "Nom_Acui");
                    mJV_aux.Iddl = validaNullables.intv(registro, "Iddl");
                    mJV_aux.Nom_dl = validaNullables.stringd(registro, "Nom_Dl");
                    mJV_aux.Idanexo = validaNullables.intv(registro, "Idanexo");
                    mJV_aux.Det_anexo = validaNullables.stringd(registro, "Det_Anexo");
                    mJV_aux.Usuario = validaNullables.stringd(registro, "Usuario");
                    mJV_aux.Volumen_extraccion = validaNullables.floatv(registro, "Volumen_Extraccion");
                    mJV_aux.Idtitulo = validaNullables.intv(registro, "Idtitulo");
                    mJV_aux.Titulo = validaNullables.stringd(registro, "Titulo");
                    mJV_aux.Titular = validaNullables.stringd(registro, "Titular");
                    mJV_aux.Volumen_titulo = validaNullables.floatv(registro, "Volumen_Titulo");
                    mJV_aux.Nombre = validaNullables.stringd(registro, "Nombre");
                    mJV_aux.No_anexo = validaNullables.stringd(registro, "No_Anexo");
                    mJV_aux.Idprestadora = validaNullables.intv(registro, "Idprestadora");
                    mJV_aux.Uso = validaNullables.stringd(registro, "Uso");

                    listaDevolver.Add(mJV_aux);
                }
                // An empty page gives an empty list, never null.
                return listaDevolver;
            }
            catch
            {
                throw;
            }
            finally
            {
                myConnection.Close();
            }
        }
        /// <summary>
        /// Builds the lookup text for obtenerPorIdUM from the view, the IdUM column and the value.
        /// </summary>
        private string queryObtenerPorIdUM(int IdUM)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[Vw_Padron_Medidores_Anexo]", "IdUM", IdUM);
        }
        /// <summary>
        /// Builds the unfiltered select used by lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[Vw_Padron_Medidores_Anexo]");
        }
        /// <summary>
        /// Builds the filter text for listaPorIdPrestadora on the IdPrestadora column.
        /// </summary>
        private string querySelectAllPorIdPrestadora(int IdPrestadora)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[Vw_Padron_Medidores_Anexo]", "IdPrestadora", IdPrestadora);
        }
        /// <summary>
        /// Builds the same kind of filter as querySelectAllPorIdPrestadora, but on IdUM, for the
        /// one-argument listaPorIdUM.
        /// </summary>
        private string querySelectAllPorIdUM(int IdUM)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[Vw_Padron_Medidores_Anexo]", "IdUM", IdUM);
        }
        /// <summary>
        /// Builds the paging text for the two-argument listaPorIdUM. The IdUM column name is passed
        /// along with the bounds, and no filter value is involved.
        /// </summary>
        private string querySelectAllPaginadoPorIdUM(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            return query.setQuery("[dbo].[Vw_Padron_Medidores_Anexo]", "IdUM", filaInicio, filaFin);
        }
    }
}
