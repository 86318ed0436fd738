/*
 * Reads and writes rows of [dbo].[Cat_DirLocal] as MJ_Cat_DirLocal objects, following the same
 * pattern as the aquifer catalog. Each public method takes a new connection from DataAccessManager
 * and runs SQL text produced by a private builder in the region at the end. It maps result rows
 * through ValidaNullables and closes the connection in finally, so calls share no state. The one
 * extra rule is in listaPorIdDl(string), which turns an empty or "null" argument into a query for
 * rows with no IdDl.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields; each call is independent of every other.
    /// </summary>
    public class DAOJ_Cat_DirLocal : IDAOJ_Cat_DirLocal
    {

        /// <summary>
        /// Sends the built statement as it is: unlike the aquifer insert, no quoted 'null' text is
        /// replaced, so whatever queryAgregar emits is what the server receives.
        /// </summary>
        public void agregar(MJ_Cat_DirLocal mj_cat_dirlocal)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            string query = queryAgregar(mj_cat_dirlocal);

            try
            {
                SqlCommand scmd = new SqlCommand(query, cnx);
                scmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing in finally releases the connection whether the insert succeeded or
                // threw.
                cnx.Close();
            }
        }

        /// <summary>
        /// Rewrites the row whose IdDl equals the model's Iddl; an unmatched id runs without error
        /// because the affected count is ignored.
        /// </summary>
        public void actualizar(MJ_Cat_DirLocal mj_cat_dirlocal)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            string query = queryActualizar(mj_cat_dirlocal);
            SqlCommand scmd = new SqlCommand(query, cnx);

            try
            {
                scmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cnx.Close();
            }
        }

        /// <summary>
        /// Returns every row as a model; no ordering column is passed here, unlike the aquifer
        /// lista, and an empty table gives an empty list.
        /// </summary>
        public List<MJ_Cat_DirLocal> lista()
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            List<MJ_Cat_DirLocal> lista = new List<MJ_Cat_DirLocal>();
            MJ_Cat_DirLocal mj_cat_dirlocal;
            ValidaNullables validaN = new ValidaNullables();

            //crea query
            string query = querySelectAll();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_dirlocal = new MJ_Cat_DirLocal();

                    // Both Iddl and Id_Dl are read as integers, while the aquifer code reads
                    // Id_Acuifero as a string; this nine-field mapping is repeated in each read
                    // method.
                    mj_cat_dirlocal.Iddl = validaN.intd(dr, "Iddl");
                    mj_cat_dirlocal.Id_dl = validaN.intd(dr, "Id_Dl");
                    mj_cat_dirlocal.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mj_cat_dirlocal.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mj_cat_dirlocal.Nom_dl = validaN.stringd(dr, "Nom_Dl");
                    mj_cat_dirlocal.Tipo = validaN.stringd(dr, "Tipo");
                    mj_cat_dirlocal.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mj_cat_dirlocal.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mj_cat_dirlocal.Idcambio = validaN.intv(dr, "Idcambio");

                    lista.Add(mj_cat_dirlocal);
                }

                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnx.Close();
            }
        }

        /// <summary>
        /// Exactly one matching row yields a filled model; no row or several rows yield null.
        /// </summary>
        public MJ_Cat_DirLocal obtenerPorIdDl(int IdDl)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            DataTable dt = new DataTable();
            string query = queryObtenerPorIdDl(IdDl);
            MJ_Cat_DirLocal mj_cat_dirlocal = new MJ_Cat_DirLocal(); ;
            ValidaNullables validaN = new ValidaNullables();

            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);

                int numRegistros = dt.Rows.Count;

                //viene de tabla
                if (dt != null && numRegistros == 1)
                {
                    DataRow dr = dt.Rows[0];
                    mj_cat_dirlocal.Iddl = validaN.intd(dr, "Iddl");
                    mj_cat_dirlocal.Id_dl = validaN.intd(dr, "Id_Dl");
                    mj_cat_dirlocal.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mj_cat_dirlocal.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mj_cat_dirlocal.Nom_dl = validaN.stringd(dr, "Nom_Dl");
                    mj_cat_dirlocal.Tipo = validaN.stringd(dr, "Tipo");
                    mj_cat_dirlocal.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mj_cat_dirlocal.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mj_cat_dirlocal.Idcambio = validaN.intv(dr, "Idcambio");
                }
                else if (numRegistros > 1)
                {
                    return null;
                }
                else if (numRegistros < 1)
                {
                    return null;
                }



                return mj_cat_dirlocal;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnx.Close();
            }
        }

        /// <summary>
        /// Deletes by IdDl; a key with no row completes without error, since the affected count is
        /// not read.
        /// </summary>
        public void eliminarPorIdDl(int IdDl)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            string query = queryElimnarPorIdDl(IdDl);
            SqlCommand scmd = new SqlCommand(query, cnx);

            try
            {
                scmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnx.Close();
            }
        }

        /// <summary>
        /// Takes the id as text so that it can also carry the marker for a row with no IdDl.
        /// </summary>
        public List<MJ_Cat_DirLocal> listaPorIdDl(string IdDl)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            List<MJ_Cat_DirLocal> lista = new List<MJ_Cat_DirLocal>();
            MJ_Cat_DirLocal mjdl;
            ValidaNullables validaN = new ValidaNullables();
            string query = "";

            // Example: "null" or "" selects the rows where idDl is null, while "5" goes to
            // querySelectAllPorIdDl("5"). A C# null reference fails both comparisons and takes the
            // else branch.
            if (IdDl == "null" || IdDl == "")
            {
                query = querySelectAll();
                // The clause is appended to querySelectAll's text, which works only while that
                // builder returns a query with no WHERE or trailing clause of its own; the leading
                // space keeps the clause apart from the preceding text.
                query += " where idDl is null";
            }
            else
            {
                query = querySelectAllPorIdDl(IdDl);
            }



            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mjdl = new MJ_Cat_DirLocal();

                    mjdl.Iddl = validaN.intd(dr, "Iddl");
                    mjdl.Id_dl = validaN.intd(dr, "Id_Dl");
                    mjdl.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mjdl.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mjdl.Nom_dl = validaN.stringd(dr, "Nom_Dl");
                    mjdl.Tipo = validaN.stringd(dr, "Tipo");
                    mjdl.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mjdl.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mjdl.Idcambio = validaN.intv(dr, "Idcambio");

                    lista.Add(mjdl);
                }

                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnx.Close();
            }
        }

        /// <summary>
        /// This overload filters by no id: it returns one page bounded by filaInicio and filaFin,
        /// mapped the same way as the other reads.
        /// </summary>
        public List<MJ_Cat_DirLocal> listaPorIdDl(int filaInicio, int filaFin)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            List<MJ_Cat_DirLocal> lista = new List<MJ_Cat_DirLocal>();
            MJ_Cat_DirLocal mjdl;
            ValidaNullables validaN = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdDl(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mjdl = new MJ_Cat_DirLocal();

                    mjdl.Iddl = validaN.intd(dr, "Iddl");
                    mjdl.Id_dl = validaN.intd(dr, "Id_Dl");
                    mjdl.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mjdl.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mjdl.Nom_dl = validaN.stringd(dr, "Nom_Dl");
                    mjdl.Tipo = validaN.stringd(dr, "Tipo");
                    mjdl.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mjdl.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mjdl.Idcambio = validaN.intv(dr, "Idcambio");

                    lista.Add(mjdl);
                }

                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnx.Close();
            }
        }

        #region crea consulta

        /// <summary>
        /// Values are positional, as in the aquifer insert: the first value carries (false, true),
        /// the last one (Idcambio) carries (true, false), and the rest carry (false, false).
        /// </summary>
        private string queryAgregar(MJ_Cat_DirLocal mj_cat_dirlocal)
        {
            CreaQueryInsert insert = new CreaQueryInsert(); ;
            StringBuilder query = new StringBuilder();

            query.Append(insert.SetStart("[dbo].[Cat_DirLocal]"));
            query.Append(insert.setInt(mj_cat_dirlocal.Iddl, false, true));
            query.Append(insert.setInt(mj_cat_dirlocal.Id_dl, false, false));
            query.Append(insert.setDateYMD(mj_cat_dirlocal.Fechainicio, false, false));
            query.Append(insert.setDateYMD(mj_cat_dirlocal.Fechafin, false, false));
            query.Append(insert.setString(mj_cat_dirlocal.Nom_dl, false, false));
            query.Append(insert.setString(mj_cat_dirlocal.Tipo, false, false));
            query.Append(insert.setString(mj_cat_dirlocal.Usuariocambio, false, false));
            query.Append(insert.setDateYMD(mj_cat_dirlocal.Fechacambio, false, false));
            query.Append(insert.setInt(mj_cat_dirlocal.Idcambio, true, false));
            query.Append(insert.setEnd());

            return query.ToString();
        }

        /// <summary>
        /// Sets every mapped column, including IdDl to its own value, and matches the row on Iddl
        /// in the WHERE clause; IDCambio is the last SET item and carries (true, false).
        /// </summary>
        private string queryActualizar(MJ_Cat_DirLocal mj_cat_dirlocal)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate update = new CreaQueryUpdate();

            query.Append(update.setStart("[dbo].[Cat_DirLocal] ", false));
            query.Append(update.setInt("IdDl", mj_cat_dirlocal.Iddl, false, true));
            query.Append(update.setInt("Id_Dl", mj_cat_dirlocal.Id_dl, false, false));
            query.Append(update.setDateYMD("FechaInicio", mj_cat_dirlocal.Fechainicio, false, false));
            query.Append(update.setDateYMD("FechaFin", mj_cat_dirlocal.Fechafin, false, false));
            query.Append(update.setString("Nom_Dl", mj_cat_dirlocal.Nom_dl, false, false));
            query.Append(update.setString("Tipo", mj_cat_dirlocal.Tipo, false, false));
            query.Append(update.setString("UsuarioCambio", mj_cat_dirlocal.Usuariocambio, false, false));
            query.Append(update.setDateYMD("FechaCambio", mj_cat_dirlocal.Fechacambio, false, false));
            query.Append(update.setInt("IDCambio", mj_cat_dirlocal.Idcambio, true, false));
            query.Append(update.setWhere("IdDl", mj_cat_dirlocal.Iddl));

            return query.ToString();
        }

        private string queryObtenerPorIdDl(int IdDl)
        {
            CreaQueryObtenerPor obtnPor = new CreaQueryObtenerPor();

            return obtnPor.setQuery("[dbo].[Cat_DirLocal]", "IdDl", IdDl);
        }

        private string querySelectAll()
        {
            CreaQuerySelect criteria = new CreaQuerySelect();

            // Only the table is passed, so lista's row order is not fixed here. listaPorIdDl
            // depends on this text accepting an appended WHERE clause.
            return criteria.setQuery("[dbo].[Cat_DirLocal]");
        }

        private string queryElimnarPorIdDl(int IdDl)
        {
            CreaQueryEliminar elim = new CreaQueryEliminar();

            return elim.setQuery("[dbo].[Cat_DirLocal]", "IdDl", IdDl);
        }

        private string querySelectAllPorIdDl(string IdDl)
        {
            CreaQuerySelectAllWhere criteria = new CreaQuerySelectAllWhere();

            // IdDl arrives as a string here, so the builder's string overload of setQuery is used
            // rather than the int one used by the lookup and delete.
            return criteria.setQuery("[dbo].[Cat_DirLocal]", "IdDl", IdDl);
        }

        private string querySelectAllPaginadoPorIdDl(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado criteria = new CreaQuerySelectPaginado();

            // IdDl is the column handed to the paging builder along with the two row bounds.
            return criteria.setQuery("[dbo].[Cat_DirLocal]", "IdDl", filaInicio, filaFin);
        }

        #endregion

    }
}
