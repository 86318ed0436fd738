/*
 * Persists MJ_Cat_TipoAprovechamiento models (Id, Tipo, FechaFin) to
 * [dbo].[Cat_TipoAprovechamiento] over ADO.NET. Every public method gets its own SqlConnection
 * from DataAccessManager.GetConnection1, builds SQL text with a private helper, runs it, and
 * closes the connection in finally whether or not the command threw. Writes bind @Tipo, @FechaFin
 * and @Id inline, with valorONulo mapping null to DBNull.Value. Reads fill a DataTable and copy
 * each row into a new model with ValidaNullables. actualizarFechaFin changes FechaFin alone. lista
 * and listaFechaFinNoNula read through the two CreaQuerySelectAllWhere variants
 * setQueryFechaFinNula and setQueryFechaFinNoNula.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

using MODELS.ModelosJ;

using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// The class has no fields, so instances share nothing and each call stands alone.
    /// </summary>
    public class DAOJ_Cat_TipoAprovechamiento : IDAOJ_Cat_TipoAprovechamiento
    {
        //BEGIN OF THE IMPLEMENTATED METHODS
        public void agregar(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento)
        {
            // No Open call is made before ExecuteNonQuery below, so this path requires the
            // connection from GetConnection1 to arrive already open.
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            string queryAgregar = this.queryAgregar(mj_cat_tipoaprovechamiento);
            
            try
            {
                // Building the command inside the try means a failure while adding parameters
                // still reaches the finally that closes the connection.
                SqlCommand insert = new SqlCommand(queryAgregar, cnn);
                // Tipo and FechaFin are bound here and again in actualizar, not through a shared
                // helper, so a new column must be added in both places.
                insert.Parameters.AddWithValue("@Tipo", this.valorONulo(mj_cat_tipoaprovechamiento.Tipo));
                insert.Parameters.AddWithValue("@FechaFin", this.valorONulo(mj_cat_tipoaprovechamiento.FechaFin));
                insert.ExecuteNonQuery();
            }
            catch
            {
                // Rethrows the original exception unchanged after the finally block has closed the
                // connection.
                throw;
            }
            finally
            {
                cnn.Close();
            }

        }

        /// <summary>
        /// Rewrites both Tipo and FechaFin for the row matching Id. A model whose FechaFin is null
        /// clears that column to NULL, and an Id matching no row changes nothing without error.
        /// </summary>
        public void actualizar(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            string queryActualizar = this.queryActualizar(mj_cat_tipoaprovechamiento);
            SqlCommand comm = new SqlCommand(queryActualizar, cnn);
            comm.Parameters.AddWithValue("@Tipo", this.valorONulo(mj_cat_tipoaprovechamiento.Tipo));
            comm.Parameters.AddWithValue("@FechaFin", this.valorONulo(mj_cat_tipoaprovechamiento.FechaFin));
            comm.Parameters.AddWithValue("@Id", mj_cat_tipoaprovechamiento.Id);
            try
            {
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                
                cnn.Close();
            }
        }

        /// <summary>
        /// Touches FechaFin only and leaves the stored Tipo as it is. A null FechaFin sets the
        /// column to NULL through valorONulo; any other value overwrites it.
        /// </summary>
        public void actualizarFechaFin(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            string queryActualizarFechaFin = this.queryActualizarFechaFin(mj_cat_tipoaprovechamiento);
            SqlCommand comm = new SqlCommand(queryActualizarFechaFin, cnn);
            comm.Parameters.AddWithValue("@FechaFin", this.valorONulo(mj_cat_tipoaprovechamiento.FechaFin));
            comm.Parameters.AddWithValue("@Id", mj_cat_tipoaprovechamiento.Id);
            try
            {
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cnn.Close();
            }
        }

        /// <summary>
        /// Despite the plain name, reads through querySelectAllPorFechaFinIsNull rather than
        /// querySelectAll, so it returns only what setQueryFechaFinNula selects; no matching rows
        /// gives an empty list.
        /// </summary>
        public List<MJ_Cat_TipoAprovechamiento> lista()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_TipoAprovechamiento> mj_cat_tipoaprovechamiento_list = new List<MJ_Cat_TipoAprovechamiento>();

            MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento;
            ValidaNullables validaNullables = new ValidaNullables();
            string querySelectAll = this.querySelectAllPorFechaFinIsNull();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(querySelectAll, cnn);
                // Fill opens a closed connection itself and buffers every row before the loop
                // runs.
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    // One new model per row; reusing an instance would leave all list entries
                    // holding the last row's values.
                    mj_cat_tipoaprovechamiento = new MJ_Cat_TipoAprovechamiento();
                    mj_cat_tipoaprovechamiento.Id = validaNullables.intd(dr, "Id");
                    mj_cat_tipoaprovechamiento.Tipo = validaNullables.stringd(dr, "Tipo");
                    mj_cat_tipoaprovechamiento.FechaFin = validaNullables.datetimev(dr, "FechaFin");
                    mj_cat_tipoaprovechamiento_list.Add(mj_cat_tipoaprovechamiento);
                }
                return mj_cat_tipoaprovechamiento_list;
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
        /// Counterpart of lista built on setQueryFechaFinNoNula; the mapping loop is identical, so
        /// a column change must be made in both.
        /// </summary>
        public List<MJ_Cat_TipoAprovechamiento> listaFechaFinNoNula()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_TipoAprovechamiento> mj_cat_tipoaprovechamiento_list = new List<MJ_Cat_TipoAprovechamiento>();

            MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento;
            ValidaNullables validaNullables = new ValidaNullables();
            string querySelectAll = this.querySelectAllPorFechaFinIsNotNull();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(querySelectAll, cnn);
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipoaprovechamiento = new MJ_Cat_TipoAprovechamiento();
                    mj_cat_tipoaprovechamiento.Id = validaNullables.intd(dr, "Id");
                    mj_cat_tipoaprovechamiento.Tipo = validaNullables.stringd(dr, "Tipo");
                    mj_cat_tipoaprovechamiento.FechaFin = validaNullables.datetimev(dr, "FechaFin");
                    mj_cat_tipoaprovechamiento_list.Add(mj_cat_tipoaprovechamiento);
                }
                return mj_cat_tipoaprovechamiento_list;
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
        /// Returns a model only for exactly one matching row; zero rows or several rows both return
        /// null, so callers must check for null.
        /// </summary>
        public MJ_Cat_TipoAprovechamiento obtenerPorId(int Id)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            DataTable cat_tipoaprovechamiento = new DataTable();

            string queryObtenerPorId = this.queryObtenerPorId(Id);

            MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento = new MJ_Cat_TipoAprovechamiento();

            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(queryObtenerPorId, cnn);

                sda.Fill(cat_tipoaprovechamiento);

                Int32 rowCount = cat_tipoaprovechamiento.Rows.Count;

                if (cat_tipoaprovechamiento != null)
                {
                    if (rowCount == 1)
                    {
                        DataRow dr = cat_tipoaprovechamiento.Rows[0];
                        mj_cat_tipoaprovechamiento.Id = validaNullables.intd(dr, "Id");
                        mj_cat_tipoaprovechamiento.Tipo = validaNullables.stringd(dr, "Tipo");
                        mj_cat_tipoaprovechamiento.FechaFin = validaNullables.datetimev(dr, "FechaFin");
                    }
                    else if (rowCount > 1)
                    {
                        return null;
                    }
                    else if (rowCount < 1)
                    {
                        return null;
                    }
                }

                return mj_cat_tipoaprovechamiento;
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
        /// Exact match on Tipo under the same one-row rule, so duplicate Tipo values return null
        /// like no match. A null tipo is sent as DBNull.Value, and under default ANSI_NULLS Tipo =
        /// NULL matches nothing, so that also returns null.
        /// </summary>
        public MJ_Cat_TipoAprovechamiento obtenerPorTipoAprovechamiento(string tipo)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            DataTable cat_tipoaprovechamiento = new DataTable();

            string queryObtenerPorTipoAprovechamiento = this.queryObtenerPorTipoAprovechamiento(tipo);

            MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento = new MJ_Cat_TipoAprovechamiento();

            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                SqlCommand select = new SqlCommand(queryObtenerPorTipoAprovechamiento, cnn);
                select.Parameters.AddWithValue("@Tipo", this.valorONulo(tipo));
                // The adapter runs this prepared command, so @Tipo carries into the SELECT.
                SqlDataAdapter sda = new SqlDataAdapter(select);

                sda.Fill(cat_tipoaprovechamiento);

                Int32 rowCount = cat_tipoaprovechamiento.Rows.Count;

                if (cat_tipoaprovechamiento != null)
                {
                    if (rowCount == 1)
                    {
                        DataRow dr = cat_tipoaprovechamiento.Rows[0];
                        mj_cat_tipoaprovechamiento.Id = validaNullables.intd(dr, "Id");
                        mj_cat_tipoaprovechamiento.Tipo = validaNullables.stringd(dr, "Tipo");
                        mj_cat_tipoaprovechamiento.FechaFin = validaNullables.datetimev(dr, "FechaFin");
                    }
                    else if (rowCount > 1)
                    {
                        return null;
                    }
                    else if (rowCount < 1)
                    {
                        return null;
                    }
                }

                return mj_cat_tipoaprovechamiento;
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
        /// Deletes through text CreaQueryEliminar builds from the table, "Id" and the value; the
        /// affected-row count is discarded, so an absent Id is silent.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            string queryElimnarPorId = this.queryElimnarPorId(Id);
            SqlCommand delete = new SqlCommand(queryElimnarPorId, cnn);
            try
            {
                delete.ExecuteNonQuery();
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
                cnn.Close();
            }
        }

        /// <summary>
        /// Returns a list of every row the helper selects for the given Id, mapped as in lista; an
        /// unknown Id yields an empty list instead of null.
        /// </summary>
        public List<MJ_Cat_TipoAprovechamiento> listaPorId(int Id)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_TipoAprovechamiento> mj_cat_tipoaprovechamiento_list = new List<MJ_Cat_TipoAprovechamiento>();

            MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento;
            ValidaNullables validaNullables = new ValidaNullables();

            string querySelectAllPorId = this.querySelectAllPorId(Id);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(querySelectAllPorId, cnn);
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipoaprovechamiento = new MJ_Cat_TipoAprovechamiento();
                    mj_cat_tipoaprovechamiento.Id = validaNullables.intd(dr, "Id");
                    mj_cat_tipoaprovechamiento.Tipo = validaNullables.stringd(dr, "Tipo");
                    mj_cat_tipoaprovechamiento.FechaFin = validaNullables.datetimev(dr, "FechaFin");
                    mj_cat_tipoaprovechamiento_list.Add(mj_cat_tipoaprovechamiento);
                }
                return mj_cat_tipoaprovechamiento_list;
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
        /// Overload chosen by argument count: the two ints are the row bounds passed with "Id" to
        /// CreaQuerySelectPaginado, whose returned text decides which rows fall in range.
        /// </summary>
        public List<MJ_Cat_TipoAprovechamiento> listaPorId(int filaInicio, int filaFin)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_TipoAprovechamiento> mj_cat_tipoaprovechamiento_list = new List<MJ_Cat_TipoAprovechamiento>();

            MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento;
            ValidaNullables validaNullables = new ValidaNullables();

            string querySelectAllPaginadoPorId = this.querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(querySelectAllPaginadoPorId, cnn);
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_tipoaprovechamiento = new MJ_Cat_TipoAprovechamiento();
                    mj_cat_tipoaprovechamiento.Id = validaNullables.intd(dr, "Id");
                    mj_cat_tipoaprovechamiento.Tipo = validaNullables.stringd(dr, "Tipo");
                    mj_cat_tipoaprovechamiento.FechaFin = validaNullables.datetimev(dr, "FechaFin");
                    mj_cat_tipoaprovechamiento_list.Add(mj_cat_tipoaprovechamiento);
                }
                return mj_cat_tipoaprovechamiento_list;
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
        //END OF IMPLEMENTATED METHODS








        //BEGIN OF THE QUERYS
        private string queryAgregar(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento)
        {
            // The model argument is not read and Id is absent from the column list; only Tipo and
            // FechaFin are inserted, through their placeholders.
            StringBuilder str = new StringBuilder();
            str.Append("INSERT INTO [dbo].[Cat_TipoAprovechamiento] (Tipo, FechaFin) ");
            str.Append("VALUES (@Tipo, @FechaFin)");
            return str.ToString();
        }

        private string queryActualizar(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento)
        {
            StringBuilder str = new StringBuilder();
            str.Append("UPDATE [dbo].[Cat_TipoAprovechamiento] SET ");
            str.Append("Tipo = @Tipo, FechaFin = @FechaFin ");
            str.Append("WHERE Id = @Id");
            return str.ToString();
        }
        private string queryActualizarFechaFin(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento)
        {
            StringBuilder str = new StringBuilder();
            str.Append("UPDATE [dbo].[Cat_TipoAprovechamiento] SET ");
            str.Append("FechaFin = @FechaFin ");
            str.Append("WHERE Id = @Id");
            return str.ToString();
        }

        /// <summary>
        /// A parameter holding null counts as not supplied and the command fails; DBNull.Value
        /// sends SQL NULL instead. Example: a model with a null FechaFin stores NULL in that
        /// column.
        /// </summary>
        private object valorONulo(object valor)
        {
            return valor ?? DBNull.Value;
        }

        /// <summary>
        /// CreaQueryObtenerPor gets the table, the key column and the Id. obtenerPorId adds no
        /// parameters, so the value travels inside the returned text.
        /// </summary>
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor cqop = new CreaQueryObtenerPor();
            return cqop.setQuery("[dbo].[Cat_TipoAprovechamiento]", "Id", Id);
        }
        private string queryObtenerPorTipoAprovechamiento(string tipo)
        {
            return "SELECT * FROM [dbo].[Cat_TipoAprovechamiento] WHERE Tipo = @Tipo";
        }

        private string querySelectAll()
        {
            CreaQuerySelect cq = new CreaQuerySelect();
            return cq.setQuery("[dbo].[Cat_TipoAprovechamiento]");
        }
        /// <summary>
        /// The table and "Tipo" are handed to setQueryFechaFinNula, which produces the full SELECT
        /// text that lista runs.
        /// </summary>
        private string querySelectAllPorFechaFinIsNull()
        {
            CreaQuerySelectAllWhere cq = new CreaQuerySelectAllWhere();
            return cq.setQueryFechaFinNula("[dbo].[Cat_TipoAprovechamiento]", "Tipo");
        }
        /// <summary>
        /// Mirror of the helper above, routed to setQueryFechaFinNoNula and used by
        /// listaFechaFinNoNula.
        /// </summary>
        private string querySelectAllPorFechaFinIsNotNull()
        {
            CreaQuerySelectAllWhere cq = new CreaQuerySelectAllWhere();
            return cq.setQueryFechaFinNoNula("[dbo].[Cat_TipoAprovechamiento]", "Tipo");
        }

        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar ceo = new CreaQueryEliminar();
            return ceo.setQuery("[dbo].[Cat_TipoAprovechamiento]", "Id", Id);
        }

        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere cqs = new CreaQuerySelectAllWhere();
            return cqs.setQuery("[dbo].[Cat_TipoAprovechamiento]", "Id", Id);
        }

        /// <summary>
        /// The table and "Id" go first, then the start and end row numbers in that order.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado cqsp = new CreaQuerySelectPaginado();
            return cqsp.setQuery("[dbo].[Cat_TipoAprovechamiento]", "Id", filaInicio, filaFin);
        }
        //END OF THE QUERYS            
    }
}
