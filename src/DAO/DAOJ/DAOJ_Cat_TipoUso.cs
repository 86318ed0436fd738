/*
 * Reads and writes rows of the [dbo].[Cat_TipoUso] table for the IDAOJ_Cat_TipoUso interface,
 * following the same steps as the TipoMedidor access class. Each public method takes a fresh
 * connection from DataAccessManager.GetConnection1 and builds its SQL text with a private helper
 * at the bottom of the class. It then either executes that text, or fills a DataTable and maps
 * each row's Id, Uso and FechaFin into an MJ_Cat_TipoUso through ValidaNullables. Besides lookup
 * by Id, rows can also be fetched by their Uso text. Nothing is kept between calls, and each
 * method closes its connection in finally.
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
    /// Has no fields; every helper object and connection is local to a single call.
    /// </summary>
    public class DAOJ_Cat_TipoUso : IDAOJ_Cat_TipoUso
    {
        /// <summary>
        /// Inserts one row whose Id, Uso and FechaFin come from the model, so the caller chooses
        /// the key. Nothing is returned and the affected-row count is ignored.
        /// </summary>
        public void agregar(MJ_Cat_TipoUso mj_cat_tipouso)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            string query = queryAgregar(mj_cat_tipouso);
            try
            {
                SqlCommand command = new SqlCommand(query, c);
                command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closes the connection after success and after failure alike.
                c.Close();
            }
        }

        /// <summary>
        /// Overwrites uso and FechaFin of the row whose Id equals the model's Id. A missing Id
        /// changes zero rows without raising an error.
        /// </summary>
        public void actualizar(MJ_Cat_TipoUso mj_cat_tipouso)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            string query = queryActualizar(mj_cat_tipouso);
            SqlCommand command = new SqlCommand(query, c);

            try
            {
                command.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                c.Close();
            }
        }

        /// <summary>
        /// Updates FechaFin for the row matching the model's Id and writes Id back with the same
        /// value. Uso is not part of this statement and keeps its stored value.
        /// </summary>
        public void actualizarFechaFin(MJ_Cat_TipoUso mj_cat_tipouso)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            string query = queryActualizarFechaFin(mj_cat_tipouso);
            SqlCommand command = new SqlCommand(query, c);

            try
            {
                command.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                c.Close();
            }
        }

        /// <summary>
        /// Returns the rows selected by querySelectAllPorFechaFinIsNull as new models, in fill
        /// order. No matching rows gives an empty list rather than null.
        /// </summary>
        public List<MJ_Cat_TipoUso> lista()
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoUso> li = new List<MJ_Cat_TipoUso>();

            // Reassigned per row, so every list entry is its own instance.
            MJ_Cat_TipoUso mj_cat_tipouso;

            ValidaNullables valNul = new ValidaNullables();

            string query = querySelectAllPorFechaFinIsNull();

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipouso = new MJ_Cat_TipoUso();
                    // Keys must match the table's column names exactly as the query returns them;
                    // Id uses intd and Uso uses stringd, as in every other mapping block in this
                    // class.
                    mj_cat_tipouso.Id = valNul.intd(dr, "Id");
                    mj_cat_tipouso.Uso = valNul.stringd(dr, "Uso");
                    mj_cat_tipouso.FechaFin = valNul.datetimev(dr, "FechaFin");


                    li.Add(mj_cat_tipouso);

                }


                // The finally block still runs after this return, so the connection is closed once
                // the list is built.
                return li;
            }
            catch 
            {
                throw;
            }
            finally
            {
                c.Close();
            }
        }

        /// <summary>
        /// Same mapping as lista, over the rows from querySelectAllPorFechaFinIsNotNull. If a
        /// column is added, every mapping block in this class needs the same line.
        /// </summary>
        public List<MJ_Cat_TipoUso> listaFechaFinNoNula()
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoUso> li = new List<MJ_Cat_TipoUso>();

            MJ_Cat_TipoUso mj_cat_tipouso;

            ValidaNullables valNul = new ValidaNullables();

            string query = querySelectAllPorFechaFinIsNotNull();

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipouso = new MJ_Cat_TipoUso();
                    mj_cat_tipouso.Id = valNul.intd(dr, "Id");
                    mj_cat_tipouso.Uso = valNul.stringd(dr, "Uso");
                    mj_cat_tipouso.FechaFin = valNul.datetimev(dr, "FechaFin");


                    li.Add(mj_cat_tipouso);

                }


                return li;
            }
            catch 
            {
                throw;
            }
            finally
            {
                c.Close();
            }
        }

        /// <summary>
        /// Returns the single row with the given Id, or null when 0 rows or more than 1 row match.
        /// Example: a table holding Id 3 twice gives null for obtenerPorId(3), the same result as
        /// an Id that is absent.
        /// </summary>
        public MJ_Cat_TipoUso obtenerPorId(int Id)
        {

            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            DataTable dt = new DataTable();

            string query = queryObtenerPorId(Id);

            // Only populated in the exactly-one-row branch, which is the only path that returns
            // it.
            MJ_Cat_TipoUso mj_cat_tipouso = new MJ_Cat_TipoUso();
            ValidaNullables valNul = new ValidaNullables();

            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);

                int nRegistros = dt.Rows.Count;


                if (dt != null && nRegistros == 1)
                {
                    DataRow drCatTipoUso = dt.Rows[0];

                    mj_cat_tipouso.Id = valNul.intd(drCatTipoUso, "Id");
                    mj_cat_tipouso.Uso = valNul.stringd(drCatTipoUso, "Uso");
                    mj_cat_tipouso.FechaFin = valNul.datetimev(drCatTipoUso, "FechaFin");
                }
                else if (nRegistros > 1)
                {
                    return null;
                }
                else if (nRegistros < 1)
                {
                    return null; // retornar nulo
                }

                return mj_cat_tipouso;
            }
            catch 
            {
                throw;
            }
            finally
            {
                c.Close();
            }

        }

        /// <summary>
        /// Finds a row by its Uso text instead of by Id, with the same rule as obtenerPorId:
        /// exactly one match gives a model, and 0 or several matches give null. Example: two rows
        /// with the same Uso text give null.
        /// </summary>
        public MJ_Cat_TipoUso obtenerPorUso(string Uso)
        {

            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            DataTable dt = new DataTable();

            // The string is passed to CreaQueryObtenerPor together with the column name Uso.
            string query = queryObtenerPorUso(Uso);

            MJ_Cat_TipoUso mj_cat_tipouso = new MJ_Cat_TipoUso();
            ValidaNullables valNul = new ValidaNullables();

            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);

                int nRegistros = dt.Rows.Count;
                

                // Rows.Count greater than 0 together with nRegistros equal to 1 reduces to exactly
                // one row, so the remaining branches handle the several-row and no-row cases.
                if (dt.Rows.Count > 0 && nRegistros == 1 )
                {


                    DataRow drCatTipoUso = dt.Rows[0];

                    mj_cat_tipouso.Id = valNul.intd(drCatTipoUso, "Id");
                    mj_cat_tipouso.Uso = valNul.stringd(drCatTipoUso, "Uso");
                    mj_cat_tipouso.FechaFin = valNul.datetimev(drCatTipoUso, "FechaFin");
                }
                else if(nRegistros > 1)
                {
                    return null;
                }
                else if (nRegistros < 1)
                {
                    return null; // retornar nulo
                }

                return mj_cat_tipouso;

            }
            catch 
            {
                throw;
            }
            finally
            {
                c.Close();
            }

        }

        /// <summary>
        /// Deletes by Id with the text from queryElimnarPorId, without checking how many rows were
        /// removed. Both catch blocks let the exception propagate after the connection is closed.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            string query = queryElimnarPorId(Id);
            SqlCommand command = new SqlCommand(query, c);

            try
            {
                command.ExecuteNonQuery();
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
                c.Close();
            }
        }

        /// <summary>
        /// Collects every row matching Id into a list. No match gives an empty list, and duplicates
        /// are all kept, unlike obtenerPorId, which returns null in both cases.
        /// </summary>
        public List<MJ_Cat_TipoUso> listaPorId(int Id)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoUso> li = new List<MJ_Cat_TipoUso>();

            MJ_Cat_TipoUso mj_cat_tipouso;

            ValidaNullables valNul = new ValidaNullables();

            string query = querySelectAllPorId(Id);

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipouso = new MJ_Cat_TipoUso();
                    mj_cat_tipouso.Id = valNul.intd(dr, "Id");
                    mj_cat_tipouso.Uso = valNul.stringd(dr, "Uso");
                    mj_cat_tipouso.FechaFin = valNul.datetimev(dr, "FechaFin");
                    li.Add(mj_cat_tipouso);

                }
                return li;
            }
            catch 
            {
                throw;
            }
            finally
            {
                c.Close();
            }
        }

        /// <summary>
        /// Overload that fetches a window of rows. filaInicio and filaFin are passed as received to
        /// CreaQuerySelectPaginado along with the column name Id, then mapped like lista.
        /// </summary>
        public List<MJ_Cat_TipoUso> listaPorId(int filaInicio, int filaFin)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoUso> li = new List<MJ_Cat_TipoUso>();

            MJ_Cat_TipoUso mj_cat_tipouso;

            ValidaNullables valNul = new ValidaNullables();

            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipouso = new MJ_Cat_TipoUso();
                    mj_cat_tipouso.Id = valNul.intd(dr, "Id");

                    mj_cat_tipouso.Uso = valNul.stringd(dr, "Uso");

                    mj_cat_tipouso.FechaFin = valNul.datetimev(dr, "FechaFin");

                    li.Add(mj_cat_tipouso);

                }
                return li;
            }
            catch 
            {
                throw;
            }
            finally
            {
                c.Close();
            }
        }






        /*Queries*/
        private string queryAgregar(MJ_Cat_TipoUso mj_cat_tipouso)
        {
            // Values are appended without column names, so their order (Id, Uso, FechaFin) alone
            // pairs each value with a column. Only the Id call passes true as the last flag, and
            // only FechaFin passes true as the first.
            CreaQueryInsert t = new CreaQueryInsert();
            StringBuilder querySentence = new StringBuilder();
            querySentence.Append(t.SetStart("[dbo].[Cat_TipoUso]"));
            querySentence.Append(t.setInt(mj_cat_tipouso.Id, false, true));
            querySentence.Append(t.setString(mj_cat_tipouso.Uso, false, false));
            querySentence.Append(t.setDateYMD(mj_cat_tipouso.FechaFin, true, false));
            querySentence.Append(t.setEnd());

            return querySentence.ToString();
        }
        private string queryActualizar(MJ_Cat_TipoUso mj_cat_tipouso)
        {
            StringBuilder querySentence = new StringBuilder();
            CreaQueryUpdate t = new CreaQueryUpdate();

            // The column name is given with each setter, so order does not decide which column a
            // value lands in. The setWhere on Id is appended after the assignments.
            querySentence.Append(t.setStart("[dbo].[Cat_TipoUso] ", false));
            querySentence.Append(t.setString("uso", mj_cat_tipouso.Uso, false, false));
            querySentence.Append(t.setDateYMD("FechaFin", mj_cat_tipouso.FechaFin, true, false));

            querySentence.Append(t.setWhere("Id", mj_cat_tipouso.Id));
            return querySentence.ToString();
        }
        private string queryActualizarFechaFin(MJ_Cat_TipoUso mj_cat_tipouso)
        {
            StringBuilder querySentence = new StringBuilder();

            CreaQueryUpdate t = new CreaQueryUpdate();

            querySentence.Append(t.setStart("[dbo].[Cat_TipoUso] ", false));
            // Id is set to the value that setWhere filters on, so the key does not change.
            querySentence.Append(t.setInt("Id", mj_cat_tipouso.Id, false, true));
            querySentence.Append(t.setDateYMD("FechaFin", mj_cat_tipouso.FechaFin, true, false));
            querySentence.Append(t.setWhere("Id", mj_cat_tipouso.Id));

            return querySentence.ToString();
        }
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor t = new CreaQueryObtenerPor();
            return t.setQuery("[dbo].[Cat_TipoUso]", "Id", Id);
        }
        private string queryObtenerPorUso(string uso)
        {
            CreaQueryObtenerPor t = new CreaQueryObtenerPor();
            // Builds the lookup used by obtenerPorUso, matching the Uso column against the
            // supplied string.
            return t.setQuery("[dbo].[Cat_TipoUso]", "Uso", uso);
        }
        private string querySelectAll()
        {
            CreaQuerySelect t = new CreaQuerySelect();
            return t.setQuery("[dbo].[Cat_TipoUso]");
        }
        private string querySelectAllPorFechaFinIsNull()
        {
            CreaQuerySelectAllWhere t = new CreaQuerySelectAllWhere();
            // Passes the table with the column name Uso; the not-null variant below passes
            // FechaFin.
            return t.setQueryFechaFinNula("[dbo].[Cat_TipoUso]", "Uso");
        }
        private string querySelectAllPorFechaFinIsNotNull()
        {
            CreaQuerySelectAllWhere t = new CreaQuerySelectAllWhere();
            return t.setQueryFechaFinNoNula("[dbo].[Cat_TipoUso]", "FechaFin");
        }
        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar t = new CreaQueryEliminar();
            // Used by eliminarPorId.
            return t.setQuery("[dbo].[Cat_TipoUso]", "Id", Id);
        }
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere t = new CreaQuerySelectAllWhere();
            return t.setQuery("[dbo].[Cat_TipoUso]","Id", Id);
        }
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado t = new CreaQuerySelectPaginado();
            // Used by the two-argument listaPorId overload.
            return t.setQuery("[dbo].[Cat_TipoUso]", "Id",filaInicio, filaFin);
        }

    }
}
