/*
 * Maps rows of the [dbo].[Master_Supervisores_Titulo] table to MJ_Master_Supervisores_Titulo
 * objects and back, using the integer columns Id, Id_Supervisor, Id_Titulo and Id_Estatus. Each
 * public method creates its own DataAccessManager and connection, gets SQL text from a private
 * query method that calls a CreaQuery builder, executes it, and closes the connection in finally.
 * The class has no fields, so no state carries over between calls and no call order is required.
 * Every catch block rethrows, so failures always surface to the caller.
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
    /// The public methods run commands against the table; the private methods at the bottom only
    /// produce the SQL strings they run.
    /// </summary>
    public class DAOJ_Master_Supervisores_Titulo : IDAOJ_Master_Supervisores_Titulo
    {
        /// <summary>
        /// Inserts one row from the model's four properties. The Id value is included, so it must
        /// be set before calling.
        /// </summary>
        public void agregar(MJ_Master_Supervisores_Titulo mj_master_supervisores_titulo)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            string queryAdd = queryAgregar(mj_master_supervisores_titulo);
            try
            {
                SqlCommand cmd = new SqlCommand(queryAdd, conn);
                // ExecuteNonQuery needs an open connection, so this depends on GetConnection1
                // handing one back open. The returned row count is not used.
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // This runs after a normal finish and after a rethrow alike, so the connection is
                // closed either way.
                conn.Close();
            }
        }

        /// <summary>
        /// Overwrites the row selected by the model's Id with all four model values. The
        /// affected-row count is ignored, so an Id with no row is not reported here.
        /// </summary>
        public void actualizar(MJ_Master_Supervisores_Titulo mj_master_supervisores_titulo)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            string queryUpdate = queryActualizar(mj_master_supervisores_titulo);
            SqlCommand command = new SqlCommand(queryUpdate, conn);

            try
            {
                command.ExecuteNonQuery();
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
        /// Builds a list with one new model for each row of the select-all result. If no rows come
        /// back, the list is empty rather than null.
        /// </summary>
        public List<MJ_Master_Supervisores_Titulo> lista()
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            List<MJ_Master_Supervisores_Titulo> list = new List<MJ_Master_Supervisores_Titulo>();
            MJ_Master_Supervisores_Titulo mj_Master_Supervisores_Titulo;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                // Fill opens a closed connection and then restores its earlier state. The finally
                // Close handles a connection that was already open.
                sda.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row needs its own instance. A single reused object would make all list
                    // entries show the last row.
                    mj_Master_Supervisores_Titulo = new MJ_Master_Supervisores_Titulo();
                    // Column lookups are by name, so these strings must match the names in the
                    // select result.
                    mj_Master_Supervisores_Titulo.Id = validaNullables.intd(dr, "Id");
                    mj_Master_Supervisores_Titulo.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_Master_Supervisores_Titulo.Id_titulo = validaNullables.intd(dr, "Id_Titulo");
                    mj_Master_Supervisores_Titulo.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                    list.Add(mj_Master_Supervisores_Titulo);
                }
                return list;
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
        /// Gives the one row with this Id, or null when zero rows or several rows come back. For
        /// instance, if Id 7 appears three times, the result is null.
        /// </summary>
        public MJ_Master_Supervisores_Titulo obtenerPorId(int Id)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            DataTable dt = new DataTable();
            string query = queryObtenerPorId(Id);

            MJ_Master_Supervisores_Titulo mj_Master_Supervisores_Titulo = new MJ_Master_Supervisores_Titulo();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                sda.Fill(dt);

                int rowsDt = dt.Rows.Count;

                // The model is filled only when exactly one row came back. That is the only path
                // that returns a populated object.
                if (dt != null && rowsDt == 1)
                {
                    DataRow dr = dt.Rows[0];
                    mj_Master_Supervisores_Titulo.Id = validaNullables.intd(dr, "Id");
                    mj_Master_Supervisores_Titulo.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_Master_Supervisores_Titulo.Id_titulo = validaNullables.intd(dr, "Id_Titulo");
                    mj_Master_Supervisores_Titulo.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                }
                else
                {
                    // Both other counts return null, so null covers both a missing Id and a
                    // duplicated one.
                    if (rowsDt > 1)
                    {
                        return null;
                    }
                    else if (rowsDt < 1)
                    {
                        return null;
                    }
                }
                return mj_Master_Supervisores_Titulo;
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
        /// Removes rows by Id. The count of deleted rows is not checked, so a nonexistent Id is not
        /// reported by this method.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            string queryDelete = queryElimnarPorId(Id);
            SqlCommand cmd = new SqlCommand(queryDelete, conn);

            try
            {
                cmd.ExecuteNonQuery();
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
                conn.Close();
            }
        }

        /// <summary>
        /// Where obtenerPorId returns null, this returns an empty list for no matches and one entry
        /// for each row when several rows match.
        /// </summary>
        public List<MJ_Master_Supervisores_Titulo> listaPorId(int Id)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            List<MJ_Master_Supervisores_Titulo> list = new List<MJ_Master_Supervisores_Titulo>();
            MJ_Master_Supervisores_Titulo mj_Master_Supervisores_Titulo;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorId(Id);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                sda.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mj_Master_Supervisores_Titulo = new MJ_Master_Supervisores_Titulo();
                    mj_Master_Supervisores_Titulo.Id = validaNullables.intd(dr, "Id");
                    mj_Master_Supervisores_Titulo.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_Master_Supervisores_Titulo.Id_titulo = validaNullables.intd(dr, "Id_Titulo");
                    mj_Master_Supervisores_Titulo.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                    list.Add(mj_Master_Supervisores_Titulo);
                }
                return list;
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
        /// filaInicio and filaFin pass unchanged to the paginated builder, with Id as the column
        /// argument. How the bounds are counted is decided there. Mapping matches lista.
        /// </summary>
        public List<MJ_Master_Supervisores_Titulo> listaPorId(int filaInicio, int filaFin)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            List<MJ_Master_Supervisores_Titulo> list = new List<MJ_Master_Supervisores_Titulo>();
            MJ_Master_Supervisores_Titulo mj_Master_Supervisores_Titulo;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                sda.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mj_Master_Supervisores_Titulo = new MJ_Master_Supervisores_Titulo();
                    mj_Master_Supervisores_Titulo.Id = validaNullables.intd(dr, "Id");
                    mj_Master_Supervisores_Titulo.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_Master_Supervisores_Titulo.Id_titulo = validaNullables.intd(dr, "Id_Titulo");
                    mj_Master_Supervisores_Titulo.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                    list.Add(mj_Master_Supervisores_Titulo);
                }
                return list;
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
        /// Appends the values in the fixed order Id, Id_supervisor, Id_titulo, Id_estatus between
        /// SetStart and setEnd. The last one passes true as its first flag and the earlier ones
        /// pass false.
        /// </summary>
        private string queryAgregar(MJ_Master_Supervisores_Titulo mj_master_supervisores_titulo)
        {
            CreaQueryInsert createQuery = new CreaQueryInsert();
            StringBuilder sbInsertQuery = new StringBuilder();

            sbInsertQuery.Append
                (
                createQuery.SetStart("[dbo].[Master_Supervisores_Titulo]") +
                    createQuery.setInt(mj_master_supervisores_titulo.Id, false, false) +
                    createQuery.setInt(mj_master_supervisores_titulo.Id_supervisor, false, false) +
                    createQuery.setInt(mj_master_supervisores_titulo.Id_titulo, false, false) +
                    createQuery.setInt(mj_master_supervisores_titulo.Id_estatus, true, false) +
                createQuery.setEnd()
                );

            return sbInsertQuery.ToString();
        }

        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor creaQuery = new CreaQueryObtenerPor();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Titulo]", "Id", Id);
        }

        private string querySelectAll()
        {
            CreaQuerySelect creaQuery = new CreaQuerySelect();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Titulo]");
        }

        /// <summary>
        /// The model's Id is both a column value to set and the setWhere filter that picks the row.
        /// Id_Estatus is the only value with true as its first flag.
        /// </summary>
        private string queryActualizar(MJ_Master_Supervisores_Titulo mj_master_supervisores_titulo)
        {
            StringBuilder sbUpdateQuery = new StringBuilder();
            CreaQueryUpdate updateQuery = new CreaQueryUpdate();

            sbUpdateQuery.Append
                (
                updateQuery.setStart("[dbo].[Master_Supervisores_Titulo] ", false) +
                updateQuery.setInt("Id", mj_master_supervisores_titulo.Id, false, false) +
                updateQuery.setInt("Id_Supervisor", mj_master_supervisores_titulo.Id_supervisor, false, false) +
                updateQuery.setInt("Id_Titulo", mj_master_supervisores_titulo.Id_titulo, false, false) +
                updateQuery.setInt("Id_Estatus", mj_master_supervisores_titulo.Id_estatus, true, false) +
                updateQuery.setWhere("Id", mj_master_supervisores_titulo.Id)
                );

            return sbUpdateQuery.ToString();
        }

        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar creaQuery = new CreaQueryEliminar();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Titulo]", "Id", Id);
        }

        /// <summary>
        /// This uses CreaQuerySelectAllWhere, while obtenerPorId uses CreaQueryObtenerPor. Both
        /// receive the same table, column and Id.
        /// </summary>
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere creaQuery = new CreaQuerySelectAllWhere();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Titulo]", "Id", Id);
        }

        /// <summary>
        /// Only the table, the column name Id and the two bounds are given; CreaQuerySelectPaginado
        /// decides the query shape.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado creaQuery = new CreaQuerySelectPaginado();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Titulo]", "Id", filaInicio, filaFin);
        }
    }
}
