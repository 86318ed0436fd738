/*
 * Reads and writes rows of the [dbo].[Cat_TipoMedidor] table for the IDAOJ_Cat_TipoMedidor
 * interface. Every public method follows the same path: it creates a DataAccessManager, takes a
 * connection from GetConnection1, and builds the SQL text with one of the private query helpers at
 * the bottom of the class. It then either runs that text with ExecuteNonQuery, or fills a
 * DataTable through SqlDataAdapter and maps each row to an MJ_Cat_TipoMedidor with
 * ValidaNullables. No state survives between calls: each method gets its own connection and closes
 * it in a finally block, whether it returns normally, returns early or throws.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO.DAOJ
{
    /// <summary>
    /// Holds no fields; every call creates its own DataAccessManager, connection, query builder and
    /// ValidaNullables, so one call never sees objects left by another.
    /// </summary>
    public class DAOJ_Cat_TipoMedidor : IDAOJ_Cat_TipoMedidor
    {
        /// <summary>
        /// Inserts one row built by queryAgregar, including a value for the model's Id, so the
        /// caller supplies the key. Nothing is read back or returned, and the affected-row count is
        /// ignored.
        /// </summary>
        public void agregar(MJ_Cat_TipoMedidor mj_cat_tipomedidor)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            string query = queryAgregar(mj_cat_tipomedidor);

            try
            {
                // The command is created inside try, so a failure while constructing it still
                // reaches the finally that closes c.
                SqlCommand command = new SqlCommand(query, c);
                command.ExecuteNonQuery();
            }
            catch 
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the connection taken from GetConnection1 is
                // closed whichever way the method exits.
                c.Close();
            }

        }

        /// <summary>
        /// Overwrites Tipo_Medidor, Marca, Modelo, Diametro and FechaFin of the row whose Id equals
        /// the model's Id, and Id is used only in the WHERE part. If no row matches, zero rows
        /// change and the method still returns normally because the count from ExecuteNonQuery is
        /// not inspected.
        /// </summary>
        public void actualizar(MJ_Cat_TipoMedidor mj_cat_tipomedidor)
        {

            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            string query = queryActualizar(mj_cat_tipomedidor);
            // Here the command is built before the try, so only ExecuteNonQuery is covered by the
            // catch and the finally.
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
        /// Changes FechaFin of the row matching the model's Id and also sets Id to its own value.
        /// Tipo_Medidor, Marca, Modelo and Diametro are not part of this statement and keep their
        /// stored values.
        /// </summary>
        public void actualizarFechaFin(MJ_Cat_TipoMedidor mj_cat_tipomedidor)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            string query = queryActualizarFechaFin(mj_cat_tipomedidor);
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
        /// Returns the rows chosen by querySelectAllPorFechaFinIsNull, one new model per DataRow,
        /// in the order Fill loaded them. No match gives an empty list, not null.
        /// </summary>
        public List<MJ_Cat_TipoMedidor> lista()
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoMedidor> li = new List<MJ_Cat_TipoMedidor>();

            // Declared once but reassigned to a fresh instance for each row, so every list entry
            // is a distinct object.
            MJ_Cat_TipoMedidor mj_cat_tipomedidor;

            ValidaNullables valNul = new ValidaNullables();

            string querySelect = querySelectAllPorFechaFinIsNull();

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(querySelect, c);

                // Fill loads the whole result into memory before any mapping starts.
                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipomedidor = new MJ_Cat_TipoMedidor();
                    // The string keys must match the table's column names; note the column
                    // Tipo_Medidor feeds the property Tipo_medidor. Id is read with intd and
                    // Diametro with intv, the same pairing used in every mapping block of this
                    // class.
                    mj_cat_tipomedidor.Id = valNul.intd(dr, "Id");
                    mj_cat_tipomedidor.Tipo_medidor = valNul.stringd(dr, "Tipo_Medidor");
                    mj_cat_tipomedidor.Marca = valNul.stringd(dr, "Marca");
                    mj_cat_tipomedidor.Modelo = valNul.stringd(dr, "Modelo");
                    mj_cat_tipomedidor.Diametro = valNul.intv(dr, "Diametro");
                    mj_cat_tipomedidor.FechaFin = valNul.datetimev(dr, "FechaFin");


                    li.Add(mj_cat_tipomedidor);

                }


                // Returning inside try still runs the finally, so the connection is closed after
                // the list is produced.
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
        /// Same mapping as lista, but over the rows chosen by querySelectAllPorFechaFinIsNotNull.
        /// When a column is added, the mapping blocks in lista, listaFechaFinNoNula, obtenerPorId
        /// and both listaPorId overloads all need the same change.
        /// </summary>
        public List<MJ_Cat_TipoMedidor> listaFechaFinNoNula()
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoMedidor> li = new List<MJ_Cat_TipoMedidor>();

            MJ_Cat_TipoMedidor mj_cat_tipomedidor;

            ValidaNullables valNul = new ValidaNullables();

            string querySelect = querySelectAllPorFechaFinIsNotNull();

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(querySelect, c);

                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipomedidor = new MJ_Cat_TipoMedidor();
                    mj_cat_tipomedidor.Id = valNul.intd(dr, "Id");
                    mj_cat_tipomedidor.Tipo_medidor = valNul.stringd(dr, "Tipo_Medidor");
                    mj_cat_tipomedidor.Marca = valNul.stringd(dr, "Marca");
                    mj_cat_tipomedidor.Modelo = valNul.stringd(dr, "Modelo");
                    mj_cat_tipomedidor.Diametro = valNul.intv(dr, "Diametro");
                    mj_cat_tipomedidor.FechaFin = valNul.datetimev(dr, "FechaFin");


                    li.Add(mj_cat_tipomedidor);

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
        /// Looks up one row by Id and returns a model only when exactly one row comes back.
        /// Example: if Id 7 matches 1 row, the result is a populated model; if it matches 0 or 2
        /// rows, the result is null, so a caller cannot tell a missing Id from a duplicated one.
        /// </summary>
        public MJ_Cat_TipoMedidor obtenerPorId(int Id)
        {

            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();
            DataTable dt = new DataTable();

            string query = queryObtenerPorId(Id);

            // Filled only in the single-row branch; the two null branches return before it is
            // used.
            MJ_Cat_TipoMedidor mj_cat_tipomedidor = new MJ_Cat_TipoMedidor();
            ValidaNullables valNul = new ValidaNullables();

            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);

                int nRegistros = dt.Rows.Count;


                // dt was assigned a new DataTable above, so in practice the row count alone picks
                // the branch.
                if (dt != null && nRegistros == 1)
                {
                    DataRow drCatTipoUso = dt.Rows[0];

                    mj_cat_tipomedidor.Id = valNul.intd(drCatTipoUso, "Id");
                    mj_cat_tipomedidor.Tipo_medidor = valNul.stringd(drCatTipoUso, "Tipo_Medidor");
                    mj_cat_tipomedidor.Marca = valNul.stringd(drCatTipoUso, "Marca");
                    mj_cat_tipomedidor.Modelo = valNul.stringd(drCatTipoUso, "Modelo");
                    mj_cat_tipomedidor.Diametro = valNul.intv(drCatTipoUso, "Diametro");
                    mj_cat_tipomedidor.FechaFin = valNul.datetimev(drCatTipoUso, "FechaFin");
                }
                else if (nRegistros > 1)
                {
                    return null;
                }
                else if (nRegistros < 1)
                {
                    return null; // retornar nulo
                }

                return mj_cat_tipomedidor;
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
        /// Deletes by Id with the text from queryElimnarPorId. The affected-row count is not
        /// checked, so deleting an Id that does not exist returns normally. A SqlException and any
        /// other exception both propagate after the finally closes c.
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
        /// Returns every row that the Id filter selects, as a list. Unlike obtenerPorId, no match
        /// gives an empty list, and a duplicated Id keeps all of its rows instead of returning
        /// null.
        /// </summary>
        public List<MJ_Cat_TipoMedidor> listaPorId(int Id)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoMedidor> li = new List<MJ_Cat_TipoMedidor>();

            MJ_Cat_TipoMedidor mj_cat_tipomedidor;

            ValidaNullables valNul = new ValidaNullables();

            string querySelect = querySelectAllPorId(Id);

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(querySelect, c);

                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipomedidor = new MJ_Cat_TipoMedidor();
                    mj_cat_tipomedidor.Id = valNul.intd(dr, "Id");
                    mj_cat_tipomedidor.Tipo_medidor = valNul.stringd(dr, "Tipo_Medidor");
                    mj_cat_tipomedidor.Marca = valNul.stringd(dr, "Marca");
                    mj_cat_tipomedidor.Modelo = valNul.stringd(dr, "Modelo");
                    mj_cat_tipomedidor.Diametro = valNul.intv(dr, "Diametro");
                    mj_cat_tipomedidor.FechaFin = valNul.datetimev(dr, "FechaFin");

                    li.Add(mj_cat_tipomedidor);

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
        /// Overload that takes a row window instead of an Id. filaInicio and filaFin are passed
        /// unchanged to CreaQuerySelectPaginado together with the column name Id, and the rows are
        /// mapped as in lista.
        /// </summary>
        public List<MJ_Cat_TipoMedidor> listaPorId(int filaInicio, int filaFin)
        {
            DataAccessManager dam = new DataAccessManager();
            SqlConnection c = dam.GetConnection1();

            List<MJ_Cat_TipoMedidor> li = new List<MJ_Cat_TipoMedidor>();

            MJ_Cat_TipoMedidor mj_cat_tipomedidor;

            ValidaNullables valNul = new ValidaNullables();

            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sda = new SqlDataAdapter(query, c);

                sda.Fill(dt);


                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipomedidor = new MJ_Cat_TipoMedidor();
                    mj_cat_tipomedidor.Id = valNul.intd(dr, "Id");
                    mj_cat_tipomedidor.Tipo_medidor = valNul.stringd(dr, "Tipo_Medidor");
                    mj_cat_tipomedidor.Marca = valNul.stringd(dr, "Marca");
                    mj_cat_tipomedidor.Modelo = valNul.stringd(dr, "Modelo");
                    mj_cat_tipomedidor.Diametro = valNul.intv(dr, "Diametro");
                    mj_cat_tipomedidor.FechaFin = valNul.datetimev(dr, "FechaFin");

                    li.Add(mj_cat_tipomedidor);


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
        private string queryAgregar(MJ_Cat_TipoMedidor mj_cat_tipomedidor)
        {
            // Values are appended without column names, so their order alone pairs each value with
            // a column: Id, Tipo_medidor, Marca, Modelo, Diametro, then FechaFin. Only the Id call
            // passes true as the last flag, and only the FechaFin call passes true as the first
            // flag.
            CreaQueryInsert t = new CreaQueryInsert();
            StringBuilder querySentence = new StringBuilder();
            querySentence.Append(t.SetStart("[dbo].[Cat_TipoMedidor]"));
            querySentence.Append(t.setInt(mj_cat_tipomedidor.Id, false, true));
            querySentence.Append(t.setString(mj_cat_tipomedidor.Tipo_medidor, false, false));
            querySentence.Append(t.setString(mj_cat_tipomedidor.Marca, false, false));
            querySentence.Append(t.setString(mj_cat_tipomedidor.Modelo, false, false));
            querySentence.Append(t.setInt(mj_cat_tipomedidor.Diametro, false, false));
            querySentence.Append(t.setDateYMD(mj_cat_tipomedidor.FechaFin, true, false));
            querySentence.Append(t.setEnd());

            return querySentence.ToString();
        }
        private string queryActualizar(MJ_Cat_TipoMedidor mj_cat_tipomedidor)
        {

            StringBuilder querySentence = new StringBuilder();

            CreaQueryUpdate t = new CreaQueryUpdate();


            // Each update call carries its own column name, so order does not decide which column
            // a value lands in. setWhere is appended last so that the Id condition follows the
            // assignments.
            querySentence.Append(t.setStart("[dbo].[Cat_TipoMedidor] ", false));
            querySentence.Append(t.setString("Tipo_Medidor", mj_cat_tipomedidor.Tipo_medidor, false, false));
            querySentence.Append(t.setString("Marca", mj_cat_tipomedidor.Marca, false, false));
            querySentence.Append(t.setString("Modelo", mj_cat_tipomedidor.Modelo, false, false));
            querySentence.Append(t.setInt("Diametro", mj_cat_tipomedidor.Diametro, false, false));
            querySentence.Append(t.setDateYMD("FechaFin", mj_cat_tipomedidor.FechaFin, true, false));

            querySentence.Append(t.setWhere("Id", mj_cat_tipomedidor.Id));
            return querySentence.ToString();
        }
        private string queryActualizarFechaFin(MJ_Cat_TipoMedidor mj_cat_tipomedidor)
        {

            StringBuilder querySentence = new StringBuilder();

            CreaQueryUpdate t = new CreaQueryUpdate();

            querySentence.Append(t.setStart("[dbo].[Cat_TipoMedidor] ", false));
            // Id is assigned the same value that setWhere filters on, so the row's key stays
            // unchanged.
            querySentence.Append(t.setInt("Id", mj_cat_tipomedidor.Id, false, true));
            querySentence.Append(t.setDateYMD("FechaFin", mj_cat_tipomedidor.FechaFin, true, false));
            querySentence.Append(t.setWhere("Id", mj_cat_tipomedidor.Id));

            return querySentence.ToString();
        }
        private string querySelectAllPorFechaFinIsNull()
        {
            CreaQuerySelectAllWhere t = new CreaQuerySelectAllWhere();
            // Passes the table together with the column name Tipo_Medidor; the not-null variant
            // below passes FechaFin instead.
            return t.setQueryFechaFinNula("[dbo].[Cat_TipoMedidor]", "Tipo_Medidor");
        }
        private string querySelectAllPorFechaFinIsNotNull()
        {
            CreaQuerySelectAllWhere t = new CreaQuerySelectAllWhere();
            return t.setQueryFechaFinNoNula("[dbo].[Cat_TipoMedidor]", "FechaFin");
        }
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor t = new CreaQueryObtenerPor();
            // Builds the single-row lookup used by obtenerPorId, comparing the Id column with the
            // given value.
            return t.setQuery("[dbo].[Cat_TipoMedidor]", "Id", Id);
        }
        private string querySelectAll()
        {
            CreaQuerySelect t = new CreaQuerySelect();
            return t.setQuery("[dbo].[Cat_TipoMedidor]");
        }
        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar t = new CreaQueryEliminar();
            // Used by eliminarPorId; the table, the column name Id and the value go to
            // CreaQueryEliminar.
            return t.setQuery("[dbo].[Cat_TipoMedidor]", "Id", Id);
        }
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere t = new CreaQuerySelectAllWhere();
            return t.setQuery("[dbo].[Cat_TipoMedidor]", "Id", Id);
        }
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado t = new CreaQuerySelectPaginado();
            // Used by the two-argument listaPorId overload; the window bounds are forwarded as
            // received.
            return t.setQuery("[dbo].[Cat_TipoMedidor]", "Id", filaInicio, filaFin);
        }
    }
}
