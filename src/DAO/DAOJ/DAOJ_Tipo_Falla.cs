/*
 * Maps the [dbo].[Tipo_Falla] table to MJ_Tipo_Falla objects with insert, update, single-row
 * lookup, delete, filtered list and paged list operations. Each public method gets its own
 * connection from DataAccessManager, builds its SQL through a private helper, runs it and closes
 * the connection in a finally block, so calls share no connection or state. Insert and update both
 * bind their three values through agregarParametros. The lookup, delete and list queries come from
 * the CreaQuery* builders. The read paths fill a DataTable and copy Id_Falla, Descripcion and Tipo
 * into a new model for each row.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields: each call creates its own connection, query builder and ValidaNullables, so
    /// nothing carries over from one call to the next.
    /// </summary>
    public class DAOJ_Tipo_Falla : IDAOJ_Tipo_Falla
    {
        public void agregar(MJ_Tipo_Falla mj_tipo_falla)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            string cmdQuery = queryAgregar(mj_tipo_falla);
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdQuery, cnn);
                agregarParametros(cmd, mj_tipo_falla);
                // ExecuteNonQuery needs an open connection and this method never calls Open, so it
                // depends on GetConnection1 returning one that is already open.
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs after success and after failure alike, so the connection is closed even
                // when the insert throws, and the exception still reaches the caller.
                cnn.Close();
            }
        }
        public void actualizar(MJ_Tipo_Falla mj_tipo_falla)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            string cmdQuery = queryActualizar(mj_tipo_falla);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdQuery, cnn);
            agregarParametros(cmd, mj_tipo_falla);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Returns every row of the table as a new model; an empty table gives an empty list, not
        /// null.
        /// </summary>
        public System.Collections.Generic.List<MJ_Tipo_Falla> lista()
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Tipo_Falla> lista_tipo_falla = new System.Collections.Generic.List<MJ_Tipo_Falla>();
            MJ_Tipo_Falla o;
            ValidaNullables valida = new ValidaNullables();
            string cmdQuery = querySelectAll();
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                // Fill opens a closed connection itself and loads every row into memory before the
                // loop starts.
                da.Fill(dt);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    o = new MJ_Tipo_Falla();
                    o.Id_falla = valida.intd(dr, "Id_Falla");
                    o.Descripcion = valida.stringd(dr, "Descripcion");
                    o.Tipo = valida.stringd(dr, "Tipo");
                    lista_tipo_falla.Add(o);
                }
                return lista_tipo_falla;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Fills a model only when exactly one row has the id. Zero rows and several rows both
        /// return null, so callers cannot tell the two cases apart. For example, two rows with
        /// Id_Falla 7 give null, while a single row gives a filled model.
        /// </summary>
        public MJ_Tipo_Falla obtenerPorId_Falla(int Id_Falla)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Data.DataTable dt = new System.Data.DataTable();
            string cmdQuery = queryObtenerPorId_Falla(Id_Falla);
            MJ_Tipo_Falla mj_tipo_falla = new MJ_Tipo_Falla();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                da.Fill(dt);
                int cuantos = dt.Rows.Count;
                if (dt != null && cuantos == 1)
                {
                    System.Data.DataRow dr = dt.Rows[0]; //obtiene renglon unico
                    mj_tipo_falla.Id_falla = valida.intd(dr, "Id_Falla");
                    mj_tipo_falla.Descripcion = valida.stringd(dr, "Descripcion");
                    mj_tipo_falla.Tipo = valida.stringd(dr, "Tipo");
                }
                else if (cuantos > 1)
                {
                    //Many records
                    return null;
                }
                else if (cuantos < 1)
                {
                    //there is no record
                    return null;
                }
                return mj_tipo_falla;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Deletes by Id_Falla using the statement from CreaQueryEliminar. The affected-row count
        /// is discarded, so deleting an id that does not exist finishes without error.
        /// </summary>
        public void eliminarPorId_Falla(int Id_Falla)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            string cmdQuery = queryElimnarPorId_Falla(Id_Falla);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdQuery, cnn);
            try
            {
                cmd.ExecuteNonQuery();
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
                cnn.Close();
            }
        }
        /// <summary>
        /// Unlike obtenerPorId_Falla, returns every row that matches the id, so duplicates show up
        /// as several entries rather than null; no match gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<MJ_Tipo_Falla> listaPorId_Falla(int Id_Falla)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Tipo_Falla> lista_tipo_falla = new System.Collections.Generic.List<MJ_Tipo_Falla>();
            MJ_Tipo_Falla o;
            ValidaNullables valida = new ValidaNullables();
            string cmdQuery = querySelectAllPorId_Falla(Id_Falla);
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                da.Fill(dt);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    o = new MJ_Tipo_Falla();
                    o.Id_falla = valida.intd(dr, "Id_Falla");
                    o.Descripcion = valida.stringd(dr, "Descripcion");
                    o.Tipo = valida.stringd(dr, "Tipo");
                    lista_tipo_falla.Add(o);
                }
                return lista_tipo_falla;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Despite its name, this overload does not filter by id. Its two ints are row bounds
        /// passed to CreaQuerySelectPaginado along with Id_Falla as the column name, and rows are
        /// mapped as in lista.
        /// </summary>
        public System.Collections.Generic.List<MJ_Tipo_Falla> listaPorId_Falla(int filaInicio, int filaFin)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Tipo_Falla> lista_tipo_falla = new System.Collections.Generic.List<MJ_Tipo_Falla>();
            MJ_Tipo_Falla o;
            ValidaNullables valida = new ValidaNullables();
            string cmdQuery = querySelectAllPaginadoPorId_Falla(filaInicio, filaFin);
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                da.Fill(dt);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    o = new MJ_Tipo_Falla();
                    o.Id_falla = valida.intd(dr, "Id_Falla");
                    o.Descripcion = valida.stringd(dr, "Descripcion");
                    o.Tipo = valida.stringd(dr, "Tipo");
                    lista_tipo_falla.Add(o);
                }
                return lista_tipo_falla;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// The model argument is never read; values arrive only through agregarParametros, which
        /// must add a parameter for each placeholder named here.
        /// </summary>
        private string queryAgregar(MJ_Tipo_Falla mj_tipo_falla)
        {
            System.Text.StringBuilder sb_query = new System.Text.StringBuilder();
            sb_query.Append("INSERT INTO [dbo].[Tipo_Falla] VALUES (");
            sb_query.Append("@Id_Falla, @Descripcion, @Tipo");
            sb_query.Append(")");
            return sb_query.ToString();
        }
        private void agregarParametros(System.Data.SqlClient.SqlCommand cmd, MJ_Tipo_Falla mj_tipo_falla)
        {
            // A null property is sent as DBNull.Value, because AddWithValue with a plain null
            // leaves the parameter without a value.
            cmd.Parameters.AddWithValue("@Id_Falla", (object)mj_tipo_falla.Id_falla ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@Descripcion", (object)mj_tipo_falla.Descripcion ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@Tipo", (object)mj_tipo_falla.Tipo ?? System.DBNull.Value);
        }
        /// <summary>
        /// The lookup, delete and filtered-list helpers all pass the same table and key column, so
        /// renaming either means editing each helper.
        /// </summary>
        private string queryObtenerPorId_Falla(int Id_Falla)
        {
            CreaQueryObtenerPor crea = new CreaQueryObtenerPor();
            return crea.setQuery("[dbo].[Tipo_Falla]", "Id_Falla", Id_Falla);
        }
        private string querySelectAll()
        {
            CreaQuerySelect crea = new CreaQuerySelect();
            return crea.setQuery("[dbo].[Tipo_Falla]");
        }
        private string queryActualizar(MJ_Tipo_Falla mj_tipo_falla)
        {
            System.Text.StringBuilder stbQuery = new System.Text.StringBuilder();
            stbQuery.Append("UPDATE [dbo].[Tipo_Falla] SET ");
            stbQuery.Append("Id_Falla = @Id_Falla, ");
            stbQuery.Append("Descripcion = @Descripcion, ");
            stbQuery.Append("Tipo = @Tipo");
            stbQuery.Append(" WHERE Id_Falla = @Id_Falla");
            return stbQuery.ToString();
        }
        private string queryElimnarPorId_Falla(int Id_Falla)
        {
            CreaQueryEliminar crea = new CreaQueryEliminar();
            return crea.setQuery("[dbo].[Tipo_Falla]", "Id_Falla", Id_Falla);
        }
        private string querySelectAllPorId_Falla(int Id_Falla)
        {
            CreaQuerySelectAllWhere crea = new CreaQuerySelectAllWhere();
            return crea.setQuery("[dbo].[Tipo_Falla]", "Id_Falla", Id_Falla);
        }
        private string querySelectAllPaginadoPorId_Falla(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado crea = new CreaQuerySelectPaginado();
            return crea.setQuery("[dbo].[Tipo_Falla]", "Id_Falla", filaInicio, filaFin);
        }
    }
}
