/*
 * Reads and writes rows of the [dbo].[Cat_Acuiferos] table as MJ_Cat_Acuiferos objects. Each
 * public method takes a new connection from DataAccessManager and gets SQL text from a private
 * builder in the region at the end. It runs that text through SqlCommand or SqlDataAdapter and
 * closes the connection in a finally block, so calls share no connection or other state. Read
 * methods fill a DataTable and copy each row into a new model through ValidaNullables. Write
 * methods build the whole statement from the model's properties, and errors go back to the caller.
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
    /// Holds no fields, so one instance can serve any number of calls; every method works only from
    /// its arguments and a connection of its own.
    /// </summary>
    public class DAOJ_Cat_Acuiferos : IDAOJ_Cat_Acuiferos
    {
        /// <summary>
        /// Inserts one row built from each property queryAgregar reads, including Lat and Longi,
        /// which none of the read methods here map back into a model.
        /// </summary>
        public void agregar(MJ_Cat_Acuiferos mj_cat_acuiferos)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            string query = queryAgregar(mj_cat_acuiferos);
            // Turns each quoted 'null' in the built text into a bare SQL null, so any value the
            // builders wrote as the text 'null' reaches the table as NULL rather than as a
            // four-letter string; the DirLocal insert does no such replacement.
            query = query.Replace("'null'", "null");

            try
            {
                SqlCommand scmd = new SqlCommand(query, cnx);
                scmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Running in finally, the close happens whether the insert succeeded or threw, so
                // a failed statement does not leave this connection open.
                cnx.Close();
            }
        }

        /// <summary>
        /// Rewrites the row whose IdAcuifero equals the model's Idacuifero with all mapped columns;
        /// the affected row count from ExecuteNonQuery is not read, so an id matching no row
        /// completes without error.
        /// </summary>
        public void actualizar(MJ_Cat_Acuiferos mj_cat_acuiferos)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            string query = queryActualizar(mj_cat_acuiferos);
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
        /// Returns every row of the table as a model, in the order querySelectAll asks for by
        /// Nom_Acui; an empty table gives an empty list, not null.
        /// </summary>
        public List<MJ_Cat_Acuiferos> lista()
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Acuiferos> lista = new List<MJ_Cat_Acuiferos>();
            MJ_Cat_Acuiferos mj_cat_acuiferos;
            ValidaNullables validaN = new ValidaNullables();

            //crea query
            string query = querySelectAll();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                // Fill opens the connection itself if it finds it closed and closes it again
                // afterwards; the finally block closes it in every case.
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_acuiferos = new MJ_Cat_Acuiferos();

                    // Columns are read by name through ValidaNullables: Fechafin, Fechacambio and
                    // Idcambio go through the helpers ending in v and the rest through those
                    // ending in d. The same eight-field mapping is repeated in every read method,
                    // so a column change must be made in each of them.
                    mj_cat_acuiferos.Idacuifero = validaN.intd(dr, "Idacuifero");
                    mj_cat_acuiferos.Id_acuifero = validaN.stringd(dr, "Id_Acuifero");
                    mj_cat_acuiferos.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mj_cat_acuiferos.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mj_cat_acuiferos.Nom_acui = validaN.stringd(dr, "Nom_Acui");
                    mj_cat_acuiferos.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mj_cat_acuiferos.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mj_cat_acuiferos.Idcambio = validaN.intv(dr, "Idcambio");

                    lista.Add(mj_cat_acuiferos);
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
        /// Returns the rows whose Id_Acuifero matches IdEdo through the builder's LIKE query (see
        /// querySelectWhereLike), mapped the same way as in lista.
        /// </summary>
        public List<MJ_Cat_Acuiferos> listaAcuiferoPorCveEdo(string IdEdo)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Acuiferos> lista = new List<MJ_Cat_Acuiferos>();
            MJ_Cat_Acuiferos mj_cat_acuiferos;
            ValidaNullables validaN = new ValidaNullables();

            //crea query
            string query = querySelectWhereLike(IdEdo);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_acuiferos = new MJ_Cat_Acuiferos();

                    mj_cat_acuiferos.Idacuifero = validaN.intd(dr, "Idacuifero");
                    mj_cat_acuiferos.Id_acuifero = validaN.stringd(dr, "Id_Acuifero");
                    mj_cat_acuiferos.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mj_cat_acuiferos.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mj_cat_acuiferos.Nom_acui = validaN.stringd(dr, "Nom_Acui");
                    mj_cat_acuiferos.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mj_cat_acuiferos.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mj_cat_acuiferos.Idcambio = validaN.intv(dr, "Idcambio");

                    lista.Add(mj_cat_acuiferos);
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
        /// Looks up one row by the integer IdAcuifero. Exactly one match gives a filled model; zero
        /// rows and more than one row both give null, so a caller cannot tell a missing key from a
        /// duplicated one.
        /// </summary>
        public MJ_Cat_Acuiferos obtenerPorIdAcuifero(int IdAcuifero)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            DataTable dt = new DataTable();
            string query = queryObtenerPorIdAcuifero(IdAcuifero);
            MJ_Cat_Acuiferos mj_cat_acuiferos = new MJ_Cat_Acuiferos(); ;
            ValidaNullables validaN = new ValidaNullables();

            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);
                int numRegistros = dt.Rows.Count;

                // Example: a key that matches two rows makes numRegistros 2, skips this block and
                // returns null from the branch below instead of picking either row.
                if (dt != null && numRegistros == 1)
                {
                    DataRow dr = dt.Rows[0];
                    mj_cat_acuiferos.Idacuifero = validaN.intd(dr, "Idacuifero");
                    mj_cat_acuiferos.Id_acuifero = validaN.stringd(dr, "Id_Acuifero");
                    mj_cat_acuiferos.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mj_cat_acuiferos.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mj_cat_acuiferos.Nom_acui = validaN.stringd(dr, "Nom_Acui");
                    mj_cat_acuiferos.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mj_cat_acuiferos.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mj_cat_acuiferos.Idcambio = validaN.intv(dr, "Idcambio");
                }
                else if (numRegistros > 1)
                {
                    return null;
                }
                else if (numRegistros < 1)
                {
                    return null;
                }



                return mj_cat_acuiferos;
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
        /// Same lookup as obtenerPorIdAcuifero but keyed on the string column Id_Acuifero, with the
        /// same null result for zero or several matches.
        /// </summary>
        public MJ_Cat_Acuiferos obtenerPorId_Acuifero(string Id_Acuifero)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            DataTable dt = new DataTable();
            string query = queryObtenerPorId_Acuifero(Id_Acuifero);
            MJ_Cat_Acuiferos mj_cat_acuiferos = new MJ_Cat_Acuiferos(); ;
            ValidaNullables validaN = new ValidaNullables();

            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);
                int numRegistros = dt.Rows.Count;

                if (dt != null && numRegistros == 1)
                {
                    DataRow dr = dt.Rows[0];
                    mj_cat_acuiferos.Idacuifero = validaN.intd(dr, "Idacuifero");
                    mj_cat_acuiferos.Id_acuifero = validaN.stringd(dr, "Id_Acuifero");
                    mj_cat_acuiferos.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mj_cat_acuiferos.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mj_cat_acuiferos.Nom_acui = validaN.stringd(dr, "Nom_Acui");
                    mj_cat_acuiferos.Usuariocambio = validaN.stringd(dr, "Usuariocambio");
                    mj_cat_acuiferos.Fechacambio = validaN.datetimev(dr, "Fechacambio");
                    mj_cat_acuiferos.Idcambio = validaN.intv(dr, "Idcambio");
                }
                else if (numRegistros > 1)
                {
                    return null;
                }
                else if (numRegistros < 1)
                {
                    return null;
                }



                return mj_cat_acuiferos;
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
        /// Deletes by IdAcuifero; a key matching no row runs without error, since the affected
        /// count is not read.
        /// </summary>
        public void eliminarPorIdAcuifero(int IdAcuifero)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            string query = queryElimnarPorIdAcuifero(IdAcuifero);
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
        /// Returns every row whose IdAcuifero equals the argument as a list, so a caller can see
        /// duplicates that obtenerPorIdAcuifero would turn into null.
        /// </summary>
        public List<MJ_Cat_Acuiferos> listaPorIdAcuifero(int IdAcuifero)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Acuiferos> lista = new List<MJ_Cat_Acuiferos>();
            MJ_Cat_Acuiferos mjdl;
            ValidaNullables validaN = new ValidaNullables();
            string query = querySelectAllPorIdAcuifero(IdAcuifero);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mjdl = new MJ_Cat_Acuiferos();

                    mjdl.Idacuifero = validaN.intd(dr, "Idacuifero");
                    mjdl.Id_acuifero = validaN.stringd(dr, "Id_Acuifero");
                    mjdl.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mjdl.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mjdl.Nom_acui = validaN.stringd(dr, "Nom_Acui");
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
        /// This overload filters by no id: it returns one page of the table, passing filaInicio and
        /// filaFin to CreaQuerySelectPaginado with IdAcuifero as the column name.
        /// </summary>
        public List<MJ_Cat_Acuiferos> listaPorIdAcuifero(int filaInicio, int filaFin)
        {
            SqlConnection cnx = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Acuiferos> lista = new List<MJ_Cat_Acuiferos>();
            MJ_Cat_Acuiferos mjdl;
            ValidaNullables validaN = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdAcuifero(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cnx);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mjdl = new MJ_Cat_Acuiferos();

                    mjdl.Idacuifero = validaN.intd(dr, "Idacuifero");
                    mjdl.Id_acuifero = validaN.stringd(dr, "Id_Acuifero");
                    mjdl.Fechainicio = validaN.datetimed(dr, "Fechainicio");
                    mjdl.Fechafin = validaN.datetimev(dr, "Fechafin");
                    mjdl.Nom_acui = validaN.stringd(dr, "Nom_Acui");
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
        /// No column names are passed, so a value's place in this sequence is what ties it to a
        /// column. The flag pairs run (false, true) on the first value, (true, false) on the last
        /// one (Longi) and (false, false) in between; a column that is added or moved must keep
        /// that pattern.
        /// </summary>
        private string queryAgregar(MJ_Cat_Acuiferos mj_cat_acuiferos)
        {
            CreaQueryInsert insert = new CreaQueryInsert(); ;
            StringBuilder query = new StringBuilder();

            query.Append(insert.SetStart("[dbo].[Cat_Acuiferos]"));
            query.Append(insert.setInt(mj_cat_acuiferos.Idacuifero, false, true));
            query.Append(insert.setString(mj_cat_acuiferos.Id_acuifero, false, false));
            query.Append(insert.setDateYMD(mj_cat_acuiferos.Fechainicio, false, false));
            query.Append(insert.setDateYMD(mj_cat_acuiferos.Fechafin, false, false));
            query.Append(insert.setString(mj_cat_acuiferos.Nom_acui, false, false));
            query.Append(insert.setString(mj_cat_acuiferos.Usuariocambio, false, false));
            query.Append(insert.setDateYMD(mj_cat_acuiferos.Fechacambio, false, false));
            query.Append(insert.setInt(mj_cat_acuiferos.Idcambio, false, false));
            query.Append(insert.setFloat(mj_cat_acuiferos.Lat, false, false));
            query.Append(insert.setFloat(mj_cat_acuiferos.Longi, true, false));
            query.Append(insert.setEnd());

            return query.ToString();
        }

        private string queryObtenerPorId_Acuifero(string Id_Acuifero)
        {
            CreaQueryObtenerPor obtnPor = new CreaQueryObtenerPor();

            return obtnPor.setQuery("[dbo].[Cat_Acuiferos]", "Id_Acuifero", Id_Acuifero);
        }

        private string queryObtenerPorIdAcuifero(int IdAcuifero)
        {
            CreaQueryObtenerPor obtnPor = new CreaQueryObtenerPor();

            return obtnPor.setQuery("[dbo].[Cat_Acuiferos]", "IdAcuifero", IdAcuifero);
        }

        private string querySelectAll()
        {
            CreaQuerySelect criteria = new CreaQuerySelect();

            // Nom_Acui is passed as the ordering column, which is what sets the order of lista's
            // results.
            return criteria.setQueryOrden("[dbo].[Cat_Acuiferos]", "Nom_Acui");
        }

        private string querySelectWhereLike(string idEdo)
        {
            CreaQuerySelectAllWhere criteria = new CreaQuerySelectAllWhere();

            // Id_Acuifero is the matched column, idEdo the value, and Nom_Acui the last argument,
            // the same column lista orders by.
            return criteria.setQueryLike("[dbo].[Cat_Acuiferos]", "Id_Acuifero", idEdo, "Nom_Acui");
        }

        /// <summary>
        /// Unlike the insert, each value is named with its column. Idacuifero is both set and used
        /// in the WHERE clause, so this update writes the key back unchanged and cannot move a row
        /// to a new key. IDCambio carries the (true, false) flags as the last SET item, and Lat and
        /// Longi are left out.
        /// </summary>
        private string queryActualizar(MJ_Cat_Acuiferos mj_cat_acuiferos)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate update = new CreaQueryUpdate();

            query.Append(update.setStart("[dbo].[Cat_Acuiferos] ", false));
            query.Append(update.setInt("IdAcuifero", mj_cat_acuiferos.Idacuifero, false, true));
            query.Append(update.setString("Id_Acuifero", mj_cat_acuiferos.Id_acuifero, false, false));
            query.Append(update.setDateYMD("FechaInicio", mj_cat_acuiferos.Fechainicio, false, false));
            query.Append(update.setDateYMD("FechaFin", mj_cat_acuiferos.Fechafin, false, false));
            query.Append(update.setString("Nom_Acui", mj_cat_acuiferos.Nom_acui, false, false));
            query.Append(update.setString("UsuarioCambio", mj_cat_acuiferos.Usuariocambio, false, false));
            query.Append(update.setDateYMD("FechaCambio", mj_cat_acuiferos.Fechacambio, false, false));
            query.Append(update.setInt("IDCambio", mj_cat_acuiferos.Idcambio, true, false));
            query.Append(update.setWhere("IdAcuifero", mj_cat_acuiferos.Idacuifero));

            return query.ToString();
        }

        private string queryElimnarPorIdAcuifero(int IdAcuifero)
        {
            CreaQueryEliminar elim = new CreaQueryEliminar();

            return elim.setQuery("[dbo].[Cat_Acuiferos]", "IdAcuifero", IdAcuifero);
        }

        private string querySelectAllPorIdAcuifero(int IdAcuifero)
        {
            CreaQuerySelectAllWhere criteria = new CreaQuerySelectAllWhere();

            return criteria.setQuery("[dbo].[Cat_Acuiferos]", "IdAcuifero", IdAcuifero);
        }

        private string querySelectAllPaginadoPorIdAcuifero(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado criteria = new CreaQuerySelectPaginado();

            // IdAcuifero is the column handed to the paging builder along with the two row bounds.
            return criteria.setQuery("[dbo].[Cat_Acuiferos]", "IdAcuifero", filaInicio, filaFin);
        }

        #endregion
    }
}
