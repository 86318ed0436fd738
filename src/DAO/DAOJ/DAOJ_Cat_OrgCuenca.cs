/*
 * Reads and writes rows of the [dbo].[Cat_OrgCuenca] table as MJ_Cat_OrgCuenca objects. Each
 * public method gets its own connection from a new DataAccessManager and SQL text from one of the
 * private builders at the end, or builds the text inline in listaOrgCuencaporEstado. It runs that
 * text and closes the connection in a finally block, so no state passes between calls. Reads fill
 * a DataTable and copy each row field by field through ValidaNullables. Writes run through
 * ExecuteNonQuery and return nothing. Database exceptions reach the caller with their original
 * type.
 */
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ {
    /// <summary>
    /// Has no fields: every method creates its own connection, query text and ValidaNullables
    /// helper, so calls on one instance do not affect each other.
    /// </summary>
    public class DAOJ_Cat_OrgCuenca : IDAOJ_Cat_OrgCuenca {
        /// <summary>
        /// Inserts one row whose values come from queryAgregar, in the column order that method
        /// appends them.
        /// </summary>
        public void agregar(MJ_Cat_OrgCuenca mj_cat_orgcuenca) {
            // ExecuteNonQuery below needs this connection to be open already, whereas the read
            // methods do not depend on that, because SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again afterwards.
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_cat_orgcuenca);
            // Rewrites every occurrence of the exact text 'null', quotes included, anywhere in the
            // statement into the bare SQL keyword null, so those values reach the table as NULL
            // rather than as a four-letter string.
            query = query.Replace("'null'", "null");
            try {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }
            catch {
                throw;
            }
            finally {
                // Runs whether the insert succeeds or throws, so the connection is closed on both
                // paths before the exception propagates.
                conn.Close();
            }
        }
        /// <summary>
        /// Updates the row whose IdOc equals the model's Idoc, overwriting the ten columns
        /// queryActualizar lists; when no row matches nothing changes and the method still returns
        /// normally, because the affected-row count from ExecuteNonQuery is discarded.
        /// </summary>
        public void actualizar(MJ_Cat_OrgCuenca mj_cat_orgcuenca) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_cat_orgcuenca);
            SqlCommand cmd = new SqlCommand(query, conn);

            try {
                cmd.ExecuteNonQuery();

            }
            catch (System.Exception ex) {
                throw ex;
            }
            finally {
                conn.Close();
            }

        }
        /// <summary>
        /// Returns every row of the table ordered by Nom_Oc, one new model per row; an empty table
        /// gives an empty list, never null.
        /// </summary>
        public List<MJ_Cat_OrgCuenca> lista() {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_OrgCuenca> listaInsertados = new List<MJ_Cat_OrgCuenca>();
            MJ_Cat_OrgCuenca mj_Cat_OrgCuenca;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();


            try {
                DataTable Tabla = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conn);
                adaptador.Fill(Tabla);

                foreach (DataRow fila in Tabla.Rows) {
                    mj_Cat_OrgCuenca = new MJ_Cat_OrgCuenca();
                    // DataRow lookups by name ignore case, so "Idoc" matches the IdOc column used
                    // by the update; Idoc and Id_oc are two different columns. Fechafin,
                    // Fechacambio and Idcambio go through the helpers ending in v, the other
                    // fields through those ending in d.
                    mj_Cat_OrgCuenca.Idoc = validaNullables.intd(fila, "Idoc");
                    mj_Cat_OrgCuenca.Id_oc = validaNullables.intd(fila, "Id_Oc");
                    mj_Cat_OrgCuenca.Fechainicio = validaNullables.datetimed(fila, "Fechainicio");
                    mj_Cat_OrgCuenca.Fechafin = validaNullables.datetimev(fila, "Fechafin");
                    mj_Cat_OrgCuenca.Nom_oc = validaNullables.stringd(fila, "Nom_Oc");
                    mj_Cat_OrgCuenca.Tipo = validaNullables.stringd(fila, "Tipo");
                    mj_Cat_OrgCuenca.Clave = validaNullables.stringd(fila, "Clave");
                    mj_Cat_OrgCuenca.Usuariocambio = validaNullables.stringd(fila, "Usuariocambio");
                    mj_Cat_OrgCuenca.Fechacambio = validaNullables.datetimev(fila, "Fechacambio");
                    mj_Cat_OrgCuenca.Idcambio = validaNullables.intv(fila, "Idcambio");
                    // A fresh model is created per row before being added, so each list entry is a
                    // separate object.
                    listaInsertados.Add(mj_Cat_OrgCuenca);
                }
                return listaInsertados;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the rows whose idOC is in the set chosen by the two-character code IdEdo,
        /// ordered by Nom_Oc; codes must be written with a leading zero, so "5" matches no case
        /// while "05" does.
        /// </summary>
        public List<MJ_Cat_OrgCuenca> listaOrgCuencaporEstado(string IdEdo) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_OrgCuenca> listaInsertados = new List<MJ_Cat_OrgCuenca>();
            MJ_Cat_OrgCuenca mj_Cat_OrgCuenca;
            ValidaNullables validaNullables = new ValidaNullables();

            // Each case below sets filtro to an SQL IN list; several codes share the same list,
            // and "10" and "28" both list all thirteen values from 1 to 13.
            string filtro="";
            switch (IdEdo)
            {
                case "01":
                    // This literal lacks the leading space the others have, which makes no
                    // difference because the " where idOC " text it follows already ends in a
                    // space.
                    filtro = "in (8) ";
                    break;
                case "02":
                    filtro = " in (1) ";
                    break;
                case "03":
                    filtro = " in (1) ";
                    break;
                case "04":
                    filtro = " in (12) ";
                    break;
                case "05":
                    filtro = " in (6,7) ";
                    break;
                case "06":
                    filtro = " in (8) ";
                    break;
                case "07":
                    filtro = " in (11) ";
                    break;
                case "08":
                    filtro = " in (4) ";
                    break;
                case "09":
                    filtro = " in (13) ";
                    break;
                case "10":
                    filtro = " in (1,2,3,4,5,6,7,8,9,10,11,12,13) ";
                    break;
                case "11":
                    filtro = " in (8) ";
                    break;
                case "12":
                    filtro = " in (5) ";
                    break;
                case "13":
                    filtro = " in (13,9) ";
                    break;
                case "14":
                    filtro = " in (8) ";
                    break;
                case "15":
                    filtro = " in (8,13) ";
                    break;
                case "16":
                    filtro = " in (8,4) ";
                    break;
                case "17":
                    filtro = " in (4) ";
                    break;
                case "18":
                    filtro = " in (8) ";
                    break;
                case "19":
                    filtro = " in (6) ";
                    break;
                case "20":
                    filtro = " in (10) ";
                    break;
                case "21":
                    filtro = " in (4) ";
                    break;
                case "22":
                    filtro = " in (8,9) ";
                    break;
                case "23":
                    filtro = " in (12) ";
                    break;
                case "24":
                    filtro = " in (7) ";
                    break;
                case "25":
                    filtro = " in (3) ";
                    break;
                case "26":
                    filtro = " in (2) ";
                    break;
                case "27":
                    filtro = " in (11) ";
                    break;
                case "28":
                    filtro = " in (1,2,3,4,5,6,7,8,9,10,11,12,13) ";
                    break;
                case "29":
                    filtro = " in (4) ";
                    break;
                case "30":
                    filtro = " in (10) ";
                    break;
                case "31":
                    filtro = " in (12) ";
                    break;
                case "32":
                    filtro = " in (7) ";
                    break;
            }
            // Worked example: IdEdo "05" yields Select * From [dbo].[Cat_OrgCuenca]  where idOC
            // in (6,7)   order by Nom_Oc; the extra spaces come from the literals and are ignored
            // by SQL Server.
            string query = "Select * From [dbo].[Cat_OrgCuenca] ";
            query = query + " where idOC "+filtro;
            query += "  order by Nom_Oc";

            try {
                DataTable Tabla = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conn);
                adaptador.Fill(Tabla);

                // Same field mapping as lista, obtenerPorIdOc, obtenerPorId_Oc and both
                // listaPorIdOc overloads; change all six copies together when a column is added or
                // renamed.
                foreach (DataRow fila in Tabla.Rows) {
                    mj_Cat_OrgCuenca = new MJ_Cat_OrgCuenca();
                    mj_Cat_OrgCuenca.Idoc = validaNullables.intd(fila, "Idoc");
                    mj_Cat_OrgCuenca.Id_oc = validaNullables.intd(fila, "Id_Oc");
                    mj_Cat_OrgCuenca.Fechainicio = validaNullables.datetimed(fila, "Fechainicio");
                    mj_Cat_OrgCuenca.Fechafin = validaNullables.datetimev(fila, "Fechafin");
                    mj_Cat_OrgCuenca.Nom_oc = validaNullables.stringd(fila, "Nom_Oc");
                    mj_Cat_OrgCuenca.Tipo = validaNullables.stringd(fila, "Tipo");
                    mj_Cat_OrgCuenca.Clave = validaNullables.stringd(fila, "Clave");
                    mj_Cat_OrgCuenca.Usuariocambio = validaNullables.stringd(fila, "Usuariocambio");
                    mj_Cat_OrgCuenca.Fechacambio = validaNullables.datetimev(fila, "Fechacambio");
                    mj_Cat_OrgCuenca.Idcambio = validaNullables.intv(fila, "Idcambio");
                    listaInsertados.Add(mj_Cat_OrgCuenca);
                }
                return listaInsertados;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }
        /// <summary>
        /// Looks up by the IdOc column and returns a filled model only when exactly one row comes
        /// back; zero rows or duplicates both return null, so callers must check for null.
        /// </summary>
        public MJ_Cat_OrgCuenca obtenerPorIdOc(int IdOc) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            string query = queryObtenerPorIdOc(IdOc);
            MJ_Cat_OrgCuenca mj_Cat_OrgCuenca = new MJ_Cat_OrgCuenca();
            ValidaNullables validaNullables = new ValidaNullables();
            try {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(tabla);
                int query_result = tabla.Rows.Count;

                // Worked cases: 1 row fills the model and falls through to the final return; 0
                // rows returns null from the inner branch; 2 or more rows returns null from the
                // outer else branch. Since a row count is never negative, the final return is
                // reached only with one row.
                if ((tabla != null) && (query_result == 1)) {
                    DataRow fila = tabla.Rows[0];
                    mj_Cat_OrgCuenca.Idoc = validaNullables.intd(fila, "Idoc");
                    mj_Cat_OrgCuenca.Id_oc = validaNullables.intd(fila, "Id_Oc");
                    mj_Cat_OrgCuenca.Fechainicio = validaNullables.datetimed(fila, "Fechainicio");
                    mj_Cat_OrgCuenca.Fechafin = validaNullables.datetimev(fila, "Fechafin");
                    mj_Cat_OrgCuenca.Nom_oc = validaNullables.stringd(fila, "Nom_Oc");
                    mj_Cat_OrgCuenca.Tipo = validaNullables.stringd(fila, "Tipo");
                    mj_Cat_OrgCuenca.Clave = validaNullables.stringd(fila, "Clave");
                    mj_Cat_OrgCuenca.Usuariocambio = validaNullables.stringd(fila, "Usuariocambio");
                    mj_Cat_OrgCuenca.Fechacambio = validaNullables.datetimev(fila, "Fechacambio");
                    mj_Cat_OrgCuenca.Idcambio = validaNullables.intv(fila, "Idcambio");
                }
                else {
                    if (query_result > 1) {
                        return null;
                    }
                    else {
                        if (query_result < 1) {
                            return null;
                        }
                    }
                }
                return mj_Cat_OrgCuenca;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }
        /// <summary>
        /// Same as obtenerPorIdOc, but it filters on the Id_Oc column, which is a different column
        /// from IdOc; the one-row rule and the null results are identical.
        /// </summary>
        public MJ_Cat_OrgCuenca obtenerPorId_Oc(int Id_Oc) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            string query = queryObtenerPorId_Oc(Id_Oc);
            MJ_Cat_OrgCuenca mj_Cat_OrgCuenca = new MJ_Cat_OrgCuenca();
            ValidaNullables validaNullables = new ValidaNullables();
            try {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(tabla);
                int query_result = tabla.Rows.Count;

                if ((tabla != null) && (query_result == 1)) {
                    DataRow fila = tabla.Rows[0];
                    mj_Cat_OrgCuenca.Idoc = validaNullables.intd(fila, "Idoc");
                    mj_Cat_OrgCuenca.Id_oc = validaNullables.intd(fila, "Id_Oc");
                    mj_Cat_OrgCuenca.Fechainicio = validaNullables.datetimed(fila, "Fechainicio");
                    mj_Cat_OrgCuenca.Fechafin = validaNullables.datetimev(fila, "Fechafin");
                    mj_Cat_OrgCuenca.Nom_oc = validaNullables.stringd(fila, "Nom_Oc");
                    mj_Cat_OrgCuenca.Tipo = validaNullables.stringd(fila, "Tipo");
                    mj_Cat_OrgCuenca.Clave = validaNullables.stringd(fila, "Clave");
                    mj_Cat_OrgCuenca.Usuariocambio = validaNullables.stringd(fila, "Usuariocambio");
                    mj_Cat_OrgCuenca.Fechacambio = validaNullables.datetimev(fila, "Fechacambio");
                    mj_Cat_OrgCuenca.Idcambio = validaNullables.intv(fila, "Idcambio");
                }
                else {
                    if (query_result > 1) {
                        return null;
                    }
                    else {
                        if (query_result < 1) {
                            return null;
                        }
                    }
                }
                return mj_Cat_OrgCuenca;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }
        /// <summary>
        /// Deletes by IdOc; a missing id is not reported, because the affected-row count is
        /// dropped, and like agregar it needs an already open connection.
        /// </summary>
        public void eliminarPorIdOc(int IdOc) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorIdOc(IdOc);
            SqlCommand cmd = new SqlCommand(query, conn);

            try {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException err) {
                throw err;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns every row whose IdOc equals the argument, keeping duplicates that obtenerPorIdOc
        /// would turn into null; no match gives an empty list.
        /// </summary>
        public List<MJ_Cat_OrgCuenca> listaPorIdOc(int IdOc) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_OrgCuenca> listaInsertados = new List<MJ_Cat_OrgCuenca>();
            MJ_Cat_OrgCuenca mj_Cat_OrgCuenca;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdOc(IdOc);

            try {
                DataTable Tabla = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conn);
                adaptador.Fill(Tabla);

                foreach (DataRow fila in Tabla.Rows) {
                    mj_Cat_OrgCuenca = new MJ_Cat_OrgCuenca();
                    mj_Cat_OrgCuenca.Idoc = validaNullables.intd(fila, "Idoc");
                    mj_Cat_OrgCuenca.Id_oc = validaNullables.intd(fila, "Id_Oc");
                    mj_Cat_OrgCuenca.Fechainicio = validaNullables.datetimed(fila, "Fechainicio");
                    mj_Cat_OrgCuenca.Fechafin = validaNullables.datetimev(fila, "Fechafin");
                    mj_Cat_OrgCuenca.Nom_oc = validaNullables.stringd(fila, "Nom_Oc");
                    mj_Cat_OrgCuenca.Tipo = validaNullables.stringd(fila, "Tipo");
                    mj_Cat_OrgCuenca.Clave = validaNullables.stringd(fila, "Clave");
                    mj_Cat_OrgCuenca.Usuariocambio = validaNullables.stringd(fila, "Usuariocambio");
                    mj_Cat_OrgCuenca.Fechacambio = validaNullables.datetimev(fila, "Fechacambio");
                    mj_Cat_OrgCuenca.Idcambio = validaNullables.intv(fila, "Idcambio");
                    listaInsertados.Add(mj_Cat_OrgCuenca);
                }
                return listaInsertados;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }
        /// <summary>
        /// Overload that takes a row range instead of an id: the string "IdOc" goes to
        /// CreaQuerySelectPaginado as a column name beside the two bounds, not as an id value.
        /// </summary>
        public List<MJ_Cat_OrgCuenca> listaPorIdOc(int filaInicio, int filaFin) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_OrgCuenca> listaInsertados = new List<MJ_Cat_OrgCuenca>();
            MJ_Cat_OrgCuenca mj_Cat_OrgCuenca;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdOc(filaInicio, filaFin);

            try {
                DataTable Tabla = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conn);
                adaptador.Fill(Tabla);

                foreach (DataRow fila in Tabla.Rows) {
                    mj_Cat_OrgCuenca = new MJ_Cat_OrgCuenca();
                    mj_Cat_OrgCuenca.Idoc = validaNullables.intd(fila, "Idoc");
                    mj_Cat_OrgCuenca.Id_oc = validaNullables.intd(fila, "Id_Oc");
                    mj_Cat_OrgCuenca.Fechainicio = validaNullables.datetimed(fila, "Fechainicio");
                    mj_Cat_OrgCuenca.Fechafin = validaNullables.datetimev(fila, "Fechafin");
                    mj_Cat_OrgCuenca.Nom_oc = validaNullables.stringd(fila, "Nom_Oc");
                    mj_Cat_OrgCuenca.Tipo = validaNullables.stringd(fila, "Tipo");
                    mj_Cat_OrgCuenca.Clave = validaNullables.stringd(fila, "Clave");
                    mj_Cat_OrgCuenca.Usuariocambio = validaNullables.stringd(fila, "Usuariocambio");
                    mj_Cat_OrgCuenca.Fechacambio = validaNullables.datetimev(fila, "Fechacambio");
                    mj_Cat_OrgCuenca.Idcambio = validaNullables.intv(fila, "Idcambio");
                    listaInsertados.Add(mj_Cat_OrgCuenca);
                }
                return listaInsertados;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }


        /// <summary>
        /// Builds the INSERT text by appending fragments: SetStart, one setter per property, then
        /// setEnd. The call order fixes the value order; the first call carries esIdentidad and the
        /// call just before setEnd carries ultimaLinea.
        /// </summary>
        private string queryAgregar(MJ_Cat_OrgCuenca mj_cat_orgcuenca) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryInsert creaQueryInsert = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryInsert();
            StringBuilder query = new StringBuilder();
            query.Append(creaQueryInsert.SetStart("[dbo].[Cat_OrgCuenca]"));
            query.Append(creaQueryInsert.setInt(mj_cat_orgcuenca.Idoc, esIdentidad: true));
            query.Append(creaQueryInsert.setInt(mj_cat_orgcuenca.Id_oc));
            query.Append(creaQueryInsert.setDateYMD(mj_cat_orgcuenca.Fechainicio));
            query.Append(creaQueryInsert.setDateYMD(mj_cat_orgcuenca.Fechafin));
            query.Append(creaQueryInsert.setString(mj_cat_orgcuenca.Nom_oc));
            query.Append(creaQueryInsert.setString(mj_cat_orgcuenca.Tipo));
            query.Append(creaQueryInsert.setString(mj_cat_orgcuenca.Clave));
            query.Append(creaQueryInsert.setString(mj_cat_orgcuenca.Usuariocambio));
            query.Append(creaQueryInsert.setDateYMD(mj_cat_orgcuenca.Fechacambio));
            query.Append(creaQueryInsert.setInt(mj_cat_orgcuenca.Idcambio));
            // Lat and Longi are written only here; no read method or update in this class sets or
            // reads them, so an inserted position stays as stored.
            query.Append(creaQueryInsert.setFloat(mj_cat_orgcuenca.Lat));
            query.Append(creaQueryInsert.setFloat(mj_cat_orgcuenca.Longi, ultimaLinea: true));
            query.Append(creaQueryInsert.setEnd());
            return query.ToString();
        }

        /// <summary>
        /// Builds the UPDATE text from setStart, one named column per property and a closing
        /// setWhere keyed on IdOc with the model's Idoc; Lat and Longi have no setter here, so an
        /// update leaves them as stored.
        /// </summary>
        private string queryActualizar(MJ_Cat_OrgCuenca mj_cat_orgcuenca) {
            StringBuilder query = new StringBuilder();
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate creaQueryUpdate = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate();


            query.Append(creaQueryUpdate.setStart("[dbo].[Cat_OrgCuenca] "));
            query.Append(creaQueryUpdate.setInt("IdOc", mj_cat_orgcuenca.Idoc, esIdentidad: true));
            query.Append(creaQueryUpdate.setInt("Id_Oc", mj_cat_orgcuenca.Id_oc));
            query.Append(creaQueryUpdate.setDateYMD("FechaInicio", mj_cat_orgcuenca.Fechainicio));
            query.Append(creaQueryUpdate.setDateYMD("FechaFin", mj_cat_orgcuenca.Fechafin));
            query.Append(creaQueryUpdate.setString("Nom_Oc", mj_cat_orgcuenca.Nom_oc));
            query.Append(creaQueryUpdate.setString("Tipo", mj_cat_orgcuenca.Tipo));
            query.Append(creaQueryUpdate.setString("Clave", mj_cat_orgcuenca.Clave));
            query.Append(creaQueryUpdate.setString("UsuarioCambio", mj_cat_orgcuenca.Usuariocambio));
            query.Append(creaQueryUpdate.setDateYMD("FechaCambio", mj_cat_orgcuenca.Fechacambio));
            query.Append(creaQueryUpdate.setInt("IDCambio", mj_cat_orgcuenca.Idcambio, ultimaLinea: true));
            query.Append(creaQueryUpdate.setWhere("IdOc", mj_cat_orgcuenca.Idoc));

            return query.ToString();
        }

        /// <summary>
        /// Text for the single-row lookup on IdOc; obtenerPorIdOc decides what to return from the
        /// row count.
        /// </summary>
        private string queryObtenerPorIdOc(int IdOc) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor creaQueryObtenerPor = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Cat_OrgCuenca]", "IdOc", IdOc);
        }

        /// <summary>
        /// Same lookup builder, keyed on the Id_Oc column instead of IdOc.
        /// </summary>
        private string queryObtenerPorId_Oc(int Id_Oc) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor creaQueryObtenerPor = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Cat_OrgCuenca]", "Id_Oc", Id_Oc);
        }

        /// <summary>
        /// Selects the whole table ordered by Nom_Oc, which is the order lista returns.
        /// </summary>
        private string querySelectAll() {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect();
            return creaQuerySelect.setQueryOrden("[dbo].[Cat_OrgCuenca]","Nom_Oc");
        }

        /// <summary>
        /// Delete text keyed on IdOc, used by eliminarPorIdOc.
        /// </summary>
        private string queryElimnarPorIdOc(int IdOc) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryEliminar creaQueryEliminar = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryEliminar();
            return creaQueryEliminar.setQuery("[dbo].[Cat_OrgCuenca]", "IdOc", IdOc);
        }

        /// <summary>
        /// Where-filtered select on IdOc, used by the id-based listaPorIdOc overload.
        /// </summary>
        private string querySelectAllPorIdOc(int IdOc) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere creaQuerySelectAllWhere = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            return creaQuerySelectAllWhere.setQuery("[dbo].[Cat_OrgCuenca]", "IdOc", IdOc);
        }

        /// <summary>
        /// Passes the column name and both row bounds straight through; this method does not check
        /// that filaInicio comes before filaFin.
        /// </summary>
        private string querySelectAllPaginadoPorIdOc(int filaInicio, int filaFin) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado creaQuerySelectPaginado = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
            return creaQuerySelectPaginado.setQuery("[dbo].[Cat_OrgCuenca]", "IdOc", filaInicio, filaFin);
        }
    }
}
