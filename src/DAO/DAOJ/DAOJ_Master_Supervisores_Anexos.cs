/*
 * Maps rows of the [dbo].[Master_Supervisores_Anexos] table to MJ_Master_Supervisores_Anexos
 * objects and back, using the four integer columns Id, Id_Supervisor, Id_Anexo and Id_Estatus.
 * Each public method creates its own DataAccessManager and connection, gets its SQL text from one
 * of the private query methods, runs it, and closes the connection in a finally block. The private
 * query methods pass the table name, column names and values to the CreaQuery builders. The class
 * has no fields, so calls share no state and can run in any order. Every catch block rethrows, so
 * failures always reach the caller.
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
    /// The public methods read or write the table; the private methods at the end only build SQL
    /// text for them.
    /// </summary>
    public class DAOJ_Master_Supervisores_Anexos : IDAOJ_Master_Supervisores_Anexos
    {
        /// <summary>
        /// Inserts one row built from all four properties. The Id in the model is sent along with
        /// the other three, so the caller sets it.
        /// </summary>
        public void agregar(MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            string queryAdd = queryAgregar(mj_master_supervisores_anexos);
            try
            {
                SqlCommand cmd = new SqlCommand(queryAdd, conn);
                // ExecuteNonQuery needs an open connection, so this relies on GetConnection1
                // returning one that is already open. The affected-row count it returns is
                // ignored.
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // This runs both after success and after the rethrow above, so the connection is
                // closed on either path.
                conn.Close();
            }
        }

        /// <summary>
        /// Rewrites the row chosen by the model's Id with the model's four values. The row count is
        /// not checked, so this method does not report an Id that matches nothing.
        /// </summary>
        public void actualizar(MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            string queryUpdate = queryActualizar(mj_master_supervisores_anexos);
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
        /// Returns one new model for each row the select-all query yields, in DataTable order. An
        /// empty table gives an empty list, never null.
        /// </summary>
        public List<MJ_Master_Supervisores_Anexos> lista()
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            List<MJ_Master_Supervisores_Anexos> list = new List<MJ_Master_Supervisores_Anexos>();
            MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                // Fill opens the connection if it is closed and then puts it back in its prior
                // state. The Close in finally covers a connection that was handed over already
                // open.
                sda.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // A fresh instance is needed for each row. Reusing one object would leave
                    // every list entry pointing at the last row's values.
                    mj_master_supervisores_anexos = new MJ_Master_Supervisores_Anexos();
                    // Columns are read by name, so these strings must match the column names the
                    // select returns.
                    mj_master_supervisores_anexos.Id = validaNullables.intd(dr, "Id");
                    mj_master_supervisores_anexos.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_master_supervisores_anexos.Id_anexo = validaNullables.intd(dr, "Id_Anexo");
                    mj_master_supervisores_anexos.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                    list.Add(mj_master_supervisores_anexos);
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
        /// Returns the single row whose Id matches, or null when the query yields no rows or more
        /// than one. For example, two rows with Id 5 give null, not the first of them.
        /// </summary>
        public MJ_Master_Supervisores_Anexos obtenerPorId(int Id)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            DataTable dt = new DataTable();
            string query = queryObtenerPorId(Id);

            MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos = new MJ_Master_Supervisores_Anexos();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                sda.Fill(dt);

                int rowsDt = dt.Rows.Count;

                // Only a count of exactly one fills the model created above, and only this branch
                // reaches the final return with data in it.
                if (dt != null && rowsDt == 1)
                {
                    DataRow dr = dt.Rows[0];
                    mj_master_supervisores_anexos.Id = validaNullables.intd(dr, "Id");
                    mj_master_supervisores_anexos.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_master_supervisores_anexos.Id_anexo = validaNullables.intd(dr, "Id_Anexo");
                    mj_master_supervisores_anexos.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                }
                else
                {
                    // Both counts other than one end in null, so a caller cannot tell a missing Id
                    // from a duplicated one.
                    if (rowsDt > 1)
                    {
                        return null;
                    }
                    else if (rowsDt < 1)
                    {
                        return null;
                    }
                }
                return mj_master_supervisores_anexos;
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
        /// Deletes by Id. Rows removed are not counted, so an Id that does not exist is not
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
        /// Unlike obtenerPorId, this returns every row the Id filter matches. Zero matches give an
        /// empty list instead of null, and several matches give a longer list.
        /// </summary>
        public List<MJ_Master_Supervisores_Anexos> listaPorId(int Id)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            List<MJ_Master_Supervisores_Anexos> list = new List<MJ_Master_Supervisores_Anexos>();
            MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorId(Id);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                sda.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mj_master_supervisores_anexos = new MJ_Master_Supervisores_Anexos();
                    mj_master_supervisores_anexos.Id = validaNullables.intd(dr, "Id");
                    mj_master_supervisores_anexos.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_master_supervisores_anexos.Id_anexo = validaNullables.intd(dr, "Id_Anexo");
                    mj_master_supervisores_anexos.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                    list.Add(mj_master_supervisores_anexos);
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
        /// The page bounds go unchanged to the paginated builder, together with Id as the column
        /// argument. The builder decides how filaInicio and filaFin are counted. Rows are mapped as
        /// in lista.
        /// </summary>
        public List<MJ_Master_Supervisores_Anexos> listaPorId(int filaInicio, int filaFin)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            SqlConnection conn = dataAccessManager.GetConnection1();

            List<MJ_Master_Supervisores_Anexos> list = new List<MJ_Master_Supervisores_Anexos>();
            MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                sda.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mj_master_supervisores_anexos = new MJ_Master_Supervisores_Anexos();
                    mj_master_supervisores_anexos.Id = validaNullables.intd(dr, "Id");
                    mj_master_supervisores_anexos.Id_supervisor = validaNullables.intd(dr, "Id_Supervisor");
                    mj_master_supervisores_anexos.Id_anexo = validaNullables.intd(dr, "Id_Anexo");
                    mj_master_supervisores_anexos.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                    list.Add(mj_master_supervisores_anexos);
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
        /// Joins the builder pieces between SetStart and setEnd in the fixed order Id,
        /// Id_supervisor, Id_anexo, Id_estatus. The last value passes true as its first flag and
        /// the others pass false.
        /// </summary>
        private string queryAgregar(MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos)
        {
            CreaQueryInsert createQuery = new CreaQueryInsert();
            StringBuilder sbInsertQuery = new StringBuilder();

            sbInsertQuery.Append
                (
                createQuery.SetStart("[dbo].[Master_Supervisores_Anexos]") +
                    createQuery.setInt(mj_master_supervisores_anexos.Id, false, false) +
                    createQuery.setInt(mj_master_supervisores_anexos.Id_supervisor, false, false) +
                    createQuery.setInt(mj_master_supervisores_anexos.Id_anexo, false, false) +
                    createQuery.setInt(mj_master_supervisores_anexos.Id_estatus, true, false) +
                createQuery.setEnd()
                );

            return sbInsertQuery.ToString();
        }

        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor creaQuery = new CreaQueryObtenerPor();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Anexos]", "Id", Id);
        }

        private string querySelectAll()
        {
            CreaQuerySelect creaQuery = new CreaQuerySelect();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Anexos]");
        }

        /// <summary>
        /// The model's Id goes both into the list of columns to set and into setWhere, where it
        /// selects the row. Id_Estatus is again the only value with true as its first flag.
        /// </summary>
        private string queryActualizar(MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos)
        {
            StringBuilder sbUpdateQuery = new StringBuilder();
            CreaQueryUpdate updateQuery = new CreaQueryUpdate();

            sbUpdateQuery.Append
                (
                updateQuery.setStart("[dbo].[Master_Supervisores_Anexos] ", false) +
                updateQuery.setInt("Id", mj_master_supervisores_anexos.Id, false, false) +
                updateQuery.setInt("Id_Supervisor", mj_master_supervisores_anexos.Id_supervisor, false, false) +
                updateQuery.setInt("Id_Anexo", mj_master_supervisores_anexos.Id_anexo, false, false) +
                updateQuery.setInt("Id_Estatus", mj_master_supervisores_anexos.Id_estatus, true, false) +
                updateQuery.setWhere("Id", mj_master_supervisores_anexos.Id)
                );

            return sbUpdateQuery.ToString();
        }

        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar creaQuery = new CreaQueryEliminar();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Anexos]", "Id", Id);
        }

        /// <summary>
        /// This uses CreaQuerySelectAllWhere, while obtenerPorId uses CreaQueryObtenerPor. Both get
        /// the same table, column and Id.
        /// </summary>
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere creaQuery = new CreaQuerySelectAllWhere();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Anexos]", "Id", Id);
        }

        /// <summary>
        /// Only the table, the column name Id and the two bounds are passed; the query shape is
        /// left to CreaQuerySelectPaginado.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado creaQuery = new CreaQuerySelectPaginado();
            return creaQuery.setQuery("[dbo].[Master_Supervisores_Anexos]", "Id", filaInicio, filaFin);
        }
    }
}
