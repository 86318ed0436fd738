/*
 * Reads and writes rows of the [dbo].[Cat_Perfiles] table as MJ_Cat_Perfiles objects holding two
 * integer ids and a Descripcion string. Every public method gets a new connection from
 * DataAccessManager and builds its SQL through a private builder at the end of the class. It runs
 * that SQL and closes the connection in finally, so calls share no state. Reads fill a DataTable
 * and copy rows through ValidaNullables, while writes use ExecuteNonQuery and return nothing.
 */
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO.DAOJ {
    /// <summary>
    /// Has no fields; each call creates its own connection, query text and helper objects.
    /// </summary>
    public class DAOJ_Cat_Perfiles : IDAOJ_Cat_Perfiles {
        /// <summary>
        /// Inserts idPerfil, idPerfilV2 and Descripcion. Unlike DAOJ_Cat_OrgCuenca.agregar, it
        /// sends the text without the 'null' rewrite, and ExecuteNonQuery needs the connection to
        /// be open already.
        /// </summary>
        public void agregar(MJ_Cat_Perfiles mj_cat_perfiles) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_cat_perfiles);
            try {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }
            catch {
                throw;
            }
            finally {
                // Closes the connection on success and on failure alike.
                conn.Close();
            }
        }
        /// <summary>
        /// Updates the row whose idPerfil equals the model's Idperfil, setting idPerfilV2 and
        /// Descripcion; when no row matches nothing changes and no error is raised.
        /// </summary>
        public void actualizar(MJ_Cat_Perfiles mj_cat_perfiles) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_cat_perfiles);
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
        /// Returns every row with no ordering requested, since querySelectAll passes no order
        /// column; an empty table gives an empty list.
        /// </summary>
        public List<MJ_Cat_Perfiles> lista() {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Perfiles> listaInsertados = new List<MJ_Cat_Perfiles>();
            MJ_Cat_Perfiles mj_Cat_Perfiles;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables validaNullables = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAll();

            try {
                DataTable Tabla = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conn);
                adaptador.Fill(Tabla);

                foreach (DataRow fila in Tabla.Rows) {
                    mj_Cat_Perfiles = new MJ_Cat_Perfiles();
                    // DataRow name lookups ignore case, so "Idperfilv2" matches the idPerfilV2
                    // column the update writes; Idperfil and Idperfilv2 are separate columns.
                    mj_Cat_Perfiles.Idperfil = validaNullables.intd(fila, "Idperfil");
                    mj_Cat_Perfiles.Idperfilv2 = validaNullables.intd(fila, "Idperfilv2");
                    mj_Cat_Perfiles.Descripcion = validaNullables.stringd(fila, "Descripcion");
                    listaInsertados.Add(mj_Cat_Perfiles);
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
        /// Returns the profile whose idPerfil matches, but only when exactly one row comes back;
        /// zero rows or duplicates both give null.
        /// </summary>
        public MJ_Cat_Perfiles obtenerPoridPerfil(int idPerfil) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            string query = queryObtenerPoridPerfil(idPerfil);
            MJ_Cat_Perfiles mj_Cat_Perfiles = new MJ_Cat_Perfiles();
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables validaNullables = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            try {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                adapter.Fill(tabla);
                int query_result = tabla.Rows.Count;

                // With 1 row the model is filled and returned at the end; with 0 rows, or 2 or
                // more, the else branch returns null first.
                if ((tabla != null) && (query_result == 1)) {
                    DataRow fila = tabla.Rows[0];
                    mj_Cat_Perfiles.Idperfil = validaNullables.intd(fila, "Idperfil");
                    mj_Cat_Perfiles.Idperfilv2 = validaNullables.intd(fila, "Idperfilv2");
                    mj_Cat_Perfiles.Descripcion = validaNullables.stringd(fila, "Descripcion");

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
                return mj_Cat_Perfiles;
            }
            catch {
                throw;
            }
            finally {
                conn.Close();
            }
        }
        /// <summary>
        /// Deletes by idPerfil; a missing id completes silently because the affected-row count is
        /// dropped.
        /// </summary>
        public void eliminarPoridPerfil(int idPerfil) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPoridPerfil(idPerfil);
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
        /// List form of obtenerPoridPerfil: every matching row is kept, and no match gives an empty
        /// list rather than null.
        /// </summary>
        public List<MJ_Cat_Perfiles> listaPoridPerfil(int idPerfil) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Perfiles> listaInsertados = new List<MJ_Cat_Perfiles>();
            MJ_Cat_Perfiles mj_Cat_Perfiles;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables validaNullables = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPoridPerfil(idPerfil);

            try {
                DataTable Tabla = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conn);
                adaptador.Fill(Tabla);

                // Same mapping as lista, obtenerPoridPerfil and the paged overload; update all
                // four copies together when a column changes.
                foreach (DataRow fila in Tabla.Rows) {
                    mj_Cat_Perfiles = new MJ_Cat_Perfiles();
                    mj_Cat_Perfiles.Idperfil = validaNullables.intd(fila, "Idperfil");
                    mj_Cat_Perfiles.Idperfilv2 = validaNullables.intd(fila, "Idperfilv2");
                    mj_Cat_Perfiles.Descripcion = validaNullables.stringd(fila, "Descripcion");
                    listaInsertados.Add(mj_Cat_Perfiles);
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
        /// Overload taking a row range; the string "idPerfil" goes to CreaQuerySelectPaginado as a
        /// column name, not as an id value.
        /// </summary>
        public List<MJ_Cat_Perfiles> listaPoridPerfil(int filaInicio, int filaFin) {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Perfiles> listaInsertados = new List<MJ_Cat_Perfiles>();
            MJ_Cat_Perfiles mj_Cat_Perfiles;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables validaNullables = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPaginadoPoridPerfil(filaInicio, filaFin);

            try {
                DataTable Tabla = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conn);
                adaptador.Fill(Tabla);

                foreach (DataRow fila in Tabla.Rows) {
                    mj_Cat_Perfiles = new MJ_Cat_Perfiles();
                    mj_Cat_Perfiles.Idperfil = validaNullables.intd(fila, "Idperfil");
                    mj_Cat_Perfiles.Idperfilv2 = validaNullables.intd(fila, "Idperfilv2");
                    mj_Cat_Perfiles.Descripcion = validaNullables.stringd(fila, "Descripcion");
                    listaInsertados.Add(mj_Cat_Perfiles);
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
        /// Appends SetStart, then the three values in column order with esIdentidad on the first
        /// and ultimaLinea on the last, then setEnd.
        /// </summary>
        private string queryAgregar(MJ_Cat_Perfiles mj_cat_perfiles) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryInsert creaQueryInsert = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryInsert();
            StringBuilder query = new StringBuilder();
            query.Append(creaQueryInsert.SetStart("[dbo].[Cat_Perfiles]"));
            query.Append(creaQueryInsert.setInt(mj_cat_perfiles.Idperfil, esIdentidad: true));
            query.Append(creaQueryInsert.setInt(mj_cat_perfiles.Idperfilv2));
            query.Append(creaQueryInsert.setString(mj_cat_perfiles.Descripcion, ultimaLinea: true));
            query.Append(creaQueryInsert.setEnd());
            return query.ToString();
        }

        /// <summary>
        /// A SET list of three named columns, then setWhere on idPerfil using the same Idperfil
        /// value that the first setInt marks with esIdentidad.
        /// </summary>
        private string queryActualizar(MJ_Cat_Perfiles mj_cat_perfiles) {
            StringBuilder query = new StringBuilder();
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate creaQueryUpdate = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate();


            query.Append(creaQueryUpdate.setStart("[dbo].[Cat_Perfiles] "));
            query.Append(creaQueryUpdate.setInt("idPerfil", mj_cat_perfiles.Idperfil, esIdentidad: true));
            query.Append(creaQueryUpdate.setInt("idPerfilV2", mj_cat_perfiles.Idperfilv2));
            query.Append(creaQueryUpdate.setString("Descripcion", mj_cat_perfiles.Descripcion, ultimaLinea: true));
            query.Append(creaQueryUpdate.setWhere("idPerfil", mj_cat_perfiles.Idperfil));

            return query.ToString();
        }

        private string queryObtenerPoridPerfil(int idPerfil) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor creaQueryObtenerPor = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Cat_Perfiles]", "idPerfil", idPerfil);
        }

        private string querySelectAll() {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect();
            // Plain select with no order column, unlike the Nom_Oc ordering in DAOJ_Cat_OrgCuenca.
            return creaQuerySelect.setQuery("[dbo].[Cat_Perfiles]");
        }

        /// <summary>
        /// Delete text keyed on idPerfil, used by eliminarPoridPerfil.
        /// </summary>
        private string queryElimnarPoridPerfil(int idPerfil) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryEliminar creaQueryEliminar = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryEliminar();
            return creaQueryEliminar.setQuery("[dbo].[Cat_Perfiles]", "idPerfil", idPerfil);
        }

        private string querySelectAllPoridPerfil(int idPerfil) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere creaQuerySelectAllWhere = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            return creaQuerySelectAllWhere.setQuery("[dbo].[Cat_Perfiles]", "idPerfil", idPerfil);
        }

        /// <summary>
        /// This method makes no check that filaInicio comes before filaFin.
        /// </summary>
        private string querySelectAllPaginadoPoridPerfil(int filaInicio, int filaFin) {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado creaQuerySelectPaginado = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
            return creaQuerySelectPaginado.setQuery("[dbo].[Cat_Perfiles]", "idPerfil", filaInicio, filaFin);
        }
    }
}
