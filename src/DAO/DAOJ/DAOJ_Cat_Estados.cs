/*
 * Reads and writes rows of the [dbo].[Cat_Estados] table as MJ_Cat_Estados objects. Each public
 * method asks a private query method for SQL text built by a CreaQuery helper, gets its own
 * connection from DataAccessManager, and runs that text through SqlCommand or SqlDataAdapter. Row
 * results are mapped property by property through ValidaNullables. The class has no fields, so
 * calls share no state and can be made in any order. Every catch rethrows, so database errors
 * reach the caller, while each finally closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MODELS;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    public class DAOJ_Cat_Estados : IDAOJ_Cat_Estados
    {
        /// <summary>
        /// Inserts one row from every property that queryAgregar writes, including Lat and Longi,
        /// which none of the read methods in this class map back onto the model.
        /// </summary>
        public void agregar(MJ_Cat_Estados mj_cat_estados)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_cat_estados);
            // Any quoted 'null' in the generated text becomes the bare SQL keyword null, so that
            // value is stored as NULL and not as the four-letter string. Only this insert does the
            // replacement; actualizar sends its text unchanged.
            query = query.Replace("'null'", "null");
            try
            {
                SqlCommand com = new SqlCommand(query, conn);
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs after success and after a thrown exception alike, so the connection
                // obtained for this call is closed on every path.
                conn.Close();
            }
        }
        /// <summary>
        /// The SET list and the WHERE both take their key from the same Idedo, so this rewrites the
        /// row that already has that id and cannot move a row to a new id. Lat and Longi are not in
        /// the update, so their stored values stay as they were.
        /// </summary>
        public void actualizar(MJ_Cat_Estados mj_cat_estados)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_cat_estados);
            SqlCommand com = new SqlCommand(query, conn);
            try
            {
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns every row of the table in the order the adapter delivers them. An empty table
        /// yields an empty list, not null.
        /// </summary>
        public List<MJ_Cat_Estados> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Estados> lis = new List<MJ_Cat_Estados>();
            MJ_Cat_Estados mj_cat_estados;
            ValidaNullables vn = new ValidaNullables();
            string query = querySelectAll();
            try
            {
                System.Data.DataTable tabla = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                foreach (System.Data.DataRow row in tabla.Rows)
                {
                    mj_cat_estados = new MJ_Cat_Estados();
                    // Idedo, Clv_edo, Fechainicio, Estado and Usuariocambio go through intd,
                    // stringd and datetimed and are cast to non-nullable or reference types.
                    // Fechafin, Fechacambio and Idcambio go through datetimev and intv and are
                    // cast to nullable types, so those three properties may hold null.
                    mj_cat_estados.Idedo = (int)vn.intd(row, "Idedo");
                    mj_cat_estados.Clv_edo = (string)vn.stringd(row, "Clv_Edo");
                    mj_cat_estados.Fechainicio = (DateTime)vn.datetimed(row, "Fechainicio");
                    mj_cat_estados.Fechafin = (DateTime?)vn.datetimev(row, "Fechafin");
                    mj_cat_estados.Estado = (string)vn.stringd(row, "Estado");
                    mj_cat_estados.Usuariocambio = (string)vn.stringd(row, "Usuariocambio");
                    mj_cat_estados.Fechacambio = (DateTime?)vn.datetimev(row, "Fechacambio");
                    mj_cat_estados.Idcambio = (int?)vn.intv(row, "Idcambio");
                    lis.Add(mj_cat_estados);
                }
                return lis;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns a filled object only when the query yields exactly one row. For example, zero
        /// rows or two rows with the same IdEdo both give null, not an empty object or the first
        /// row. Callers must check for null before use.
        /// </summary>
        public MJ_Cat_Estados obtenerPorIdEdo(int IdEdo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Data.DataTable tabla = new System.Data.DataTable();
            string query = queryObtenerPorIdEdo(IdEdo);
            MJ_Cat_Estados mj_cat_estados = new MJ_Cat_Estados();
            ValidaNullables vn = new ValidaNullables();
            try
            {
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                int conteo = tabla.Rows.Count;
                if (tabla != null && conteo == 1)
                {
                    System.Data.DataRow row = tabla.Rows[0];
                    mj_cat_estados.Idedo = (int)vn.intd(row, "Idedo");
                    mj_cat_estados.Clv_edo = (string)vn.stringd(row, "Clv_Edo");
                    mj_cat_estados.Fechainicio = (DateTime)vn.datetimed(row, "Fechainicio");
                    mj_cat_estados.Fechafin = (DateTime?)vn.datetimev(row, "Fechafin");
                    mj_cat_estados.Estado = (string)vn.stringd(row, "Estado");
                    mj_cat_estados.Usuariocambio = (string)vn.stringd(row, "Usuariocambio");
                    mj_cat_estados.Fechacambio = (DateTime?)vn.datetimev(row, "Fechacambio");
                    mj_cat_estados.Idcambio = (int?)vn.intv(row, "Idcambio");
                }
                else
                if (conteo > 1)
                    return null;
                else
                if (conteo < 1)
                    return null;
                // This point is reached only with a count of exactly 1, because both other counts
                // returned null above.
                return mj_cat_estados;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Deletes by IdEdo and discards the affected-row count, so a missing id completes without
        /// any signal. Both catch clauses rethrow, so SQL and other errors propagate alike.
        /// </summary>
        public void eliminarPorIdEdo(int IdEdo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorIdEdo(IdEdo);
            SqlCommand com = new SqlCommand(query, conn);
            try
            {
                com.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Unlike obtenerPorIdEdo, this returns every row matching the id in a list. Duplicates
        /// therefore come back as several entries, and no match gives an empty list.
        /// </summary>
        public List<MJ_Cat_Estados> listaPorIdEdo(int IdEdo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Estados> lis = new List<MJ_Cat_Estados>();
            MJ_Cat_Estados mj_cat_estados;
            ValidaNullables vn = new ValidaNullables();
            string query = querySelectAllPorIdEdo(IdEdo);
            try
            {
                System.Data.DataTable tabla = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                foreach (System.Data.DataRow row in tabla.Rows)
                {
                    mj_cat_estados = new MJ_Cat_Estados();
                    mj_cat_estados.Idedo = (int)vn.intd(row, "Idedo");
                    mj_cat_estados.Clv_edo = (string)vn.stringd(row, "Clv_Edo");
                    mj_cat_estados.Fechainicio = (DateTime)vn.datetimed(row, "Fechainicio");
                    mj_cat_estados.Fechafin = (DateTime?)vn.datetimev(row, "Fechafin");
                    mj_cat_estados.Estado = (string)vn.stringd(row, "Estado");
                    mj_cat_estados.Usuariocambio = (string)vn.stringd(row, "Usuariocambio");
                    mj_cat_estados.Fechacambio = (DateTime?)vn.datetimev(row, "Fechacambio");
                    mj_cat_estados.Idcambio = (int?)vn.intv(row, "Idcambio");

                    lis.Add(mj_cat_estados);
                }
                return lis;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Despite its name, this overload takes a row range and no id. The two bounds go straight
        /// to CreaQuerySelectPaginado together with "IdEdo" as the column argument, and no check on
        /// the bounds is made here.
        /// </summary>
        public List<MJ_Cat_Estados> listaPorIdEdo(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Estados> lis = new List<MJ_Cat_Estados>();
            MJ_Cat_Estados mj_cat_estados;
            ValidaNullables vn = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdEdo(filaInicio, filaFin);
            try
            {
                System.Data.DataTable tabla = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                foreach (System.Data.DataRow row in tabla.Rows)
                {
                    mj_cat_estados = new MJ_Cat_Estados();
                    mj_cat_estados.Idedo = (int)vn.intd(row, "Idedo");
                    mj_cat_estados.Clv_edo = (string)vn.stringd(row, "Clv_Edo");
                    mj_cat_estados.Fechainicio = (DateTime)vn.datetimed(row, "Fechainicio");
                    mj_cat_estados.Fechafin = (DateTime?)vn.datetimev(row, "Fechafin");
                    mj_cat_estados.Estado = (string)vn.stringd(row, "Estado");
                    mj_cat_estados.Usuariocambio = (string)vn.stringd(row, "Usuariocambio");
                    mj_cat_estados.Fechacambio = (DateTime?)vn.datetimev(row, "Fechacambio");
                    mj_cat_estados.Idcambio = (int?)vn.intv(row, "Idcambio");
                    lis.Add(mj_cat_estados);
                }
                return lis;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// The insert builder receives values without column names, so the order of these Append
        /// calls sets which column each value lands in. Reordering or adding a call shifts every
        /// later value.
        /// </summary>
        private string queryAgregar(MJ_Cat_Estados mj_cat_estados)
        {
            CreaQueryInsert cqi = new CreaQueryInsert();
            StringBuilder sbQry = new StringBuilder();
            sbQry.Append(cqi.SetStart("[dbo].[Cat_Estados]"));
            sbQry.Append(cqi.setInt(mj_cat_estados.Idedo, false, true));
            sbQry.Append(cqi.setString(mj_cat_estados.Clv_edo));
            sbQry.Append(cqi.setDateYMD(mj_cat_estados.Fechainicio));
            sbQry.Append(cqi.setDateYMD(mj_cat_estados.Fechafin));
            sbQry.Append(cqi.setString(mj_cat_estados.Estado));
            sbQry.Append(cqi.setString(mj_cat_estados.Usuariocambio));
            sbQry.Append(cqi.setDateYMD(mj_cat_estados.Fechacambio));
            sbQry.Append(cqi.setInt(mj_cat_estados.Idcambio));
            sbQry.Append(cqi.setFloat(mj_cat_estados.Lat));
            // Longi is the final value. Like the final value call in each query built in this
            // document, it passes a trailing true.
            sbQry.Append(cqi.setFloat(mj_cat_estados.Longi, true));
            sbQry.Append(cqi.setEnd());
            return sbQry.ToString();
        }
        private string queryActualizar(MJ_Cat_Estados mj_cat_estados)
        {
            StringBuilder sbQry = new StringBuilder();
            CreaQueryUpdate cqu = new CreaQueryUpdate();
            sbQry.Append(cqu.setStart("[dbo].[Cat_Estados] "));
            sbQry.Append(cqu.setInt("IdEdo", mj_cat_estados.Idedo, false, true));
            sbQry.Append(cqu.setString("Clv_Edo", mj_cat_estados.Clv_edo));
            sbQry.Append(cqu.setDateYMD("FechaInicio", mj_cat_estados.Fechainicio));
            sbQry.Append(cqu.setDateYMD("FechaFin", mj_cat_estados.Fechafin));
            sbQry.Append(cqu.setString("Estado", mj_cat_estados.Estado));
            sbQry.Append(cqu.setString("UsuarioCambio", mj_cat_estados.Usuariocambio));
            sbQry.Append(cqu.setDateYMD("FechaCambio", mj_cat_estados.Fechacambio));
            sbQry.Append(cqu.setInt("IDCambio", mj_cat_estados.Idcambio, true));
            // The WHERE uses the same Idedo that was written into the SET list above.
            sbQry.Append(cqu.setWhere("IdEdo", mj_cat_estados.Idedo));
            return sbQry.ToString();
        }
        private string queryObtenerPorIdEdo(int IdEdo)
        {
            CreaQueryObtenerPor cqo = new CreaQueryObtenerPor();
            return cqo.setQuery("[dbo].[Cat_Estados]", "IdEdo", IdEdo);
        }
        private string querySelectAll()
        {
            CreaQuerySelect cqs = new CreaQuerySelect();
            return cqs.setQuery("[dbo].[Cat_Estados]");
        }
        private string queryElimnarPorIdEdo(int IdEdo)
        {
            CreaQueryEliminar cqe = new CreaQueryEliminar();
            return cqe.setQuery("[dbo].[Cat_Estados]", "IdEdo", IdEdo);
        }
        private string querySelectAllPorIdEdo(int IdEdo)
        {
            CreaQuerySelectAllWhere cqswhr = new CreaQuerySelectAllWhere();
            return cqswhr.setQuery("[dbo].[Cat_Estados]", "IdEdo", IdEdo);
        }
        /// <summary>
        /// The table name and the "IdEdo" column are fixed here. Only the row bounds vary between
        /// calls.
        /// </summary>
        private string querySelectAllPaginadoPorIdEdo(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado cqsp = new CreaQuerySelectPaginado();
            return cqsp.setQuery("[dbo].[Cat_Estados]", "IdEdo", filaInicio, filaFin);
        }
    }
}
