/*
 * Reads and writes the Cat_UnidadDeMedicion table as MJ_Cat_UnidadDeMedicion objects: it inserts
 * rows, updates whole rows or only the retirement date, deletes by ID_UM, runs several list
 * queries and finds the highest ID_UM. Each public method takes a fresh connection from
 * DataAccessManager, runs one statement and closes the connection in a finally block. Reads fill a
 * DataTable through a SqlDataAdapter and are mapped column by column with ValidaNullables. Inserts
 * and updates bind model values as named parameters and turn nulls into DBNull.Value through
 * valorParametro. The id-based reads and the delete instead hand the id to query builders. The
 * class keeps no fields, so nothing carries over between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    #region Clase
    public class DAOJ_Cat_UnidadDeMedicion : IDAOJ_Cat_UnidadDeMedicion
    {
        #region Metodos


        /// <summary>
        /// Inserts one row. The six parameters fill the table's columns by position, because the
        /// INSERT in queryAgregar names no columns.
        /// </summary>
        public void agregar(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion)
        {
            
            SqlConnection connection = new DataAccessManager().GetConnection1();
            String query = queryAgregar(mj_cat_unidaddemedicion);
            try
            {
                SqlCommand COMMAND = new SqlCommand(query, connection);
                COMMAND.Parameters.AddWithValue("@Id_um", mj_cat_unidaddemedicion.Id_um);
                COMMAND.Parameters.AddWithValue("@Id_estatus", mj_cat_unidaddemedicion.Id_estatus);
                // Optional values go through valorParametro, so a null field is stored as NULL
                // instead of making the command fail for a parameter that counts as not supplied.
                COMMAND.Parameters.AddWithValue("@Descripcion", valorParametro(mj_cat_unidaddemedicion.Descripcion));
                COMMAND.Parameters.AddWithValue("@Fechainstalacion", valorParametro(mj_cat_unidaddemedicion.Fechainstalacion));
                COMMAND.Parameters.AddWithValue("@Fecharetiro", valorParametro(mj_cat_unidaddemedicion.Fecharetiro));
                COMMAND.Parameters.AddWithValue("@Observaciones", valorParametro(mj_cat_unidaddemedicion.Observaciones));
                COMMAND.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose ID_UM equals the model's Id_um. A null
        /// Fecharetiro or Observaciones clears the stored value rather than keeping it. If no row
        /// has that id, nothing changes and no error is raised, because the affected-row count is
        /// ignored.
        /// </summary>
        public void actualizar(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion)
        {

            SqlConnection connection = new DataAccessManager().GetConnection1();
            String query = queryActualizar(mj_cat_unidaddemedicion);
            SqlCommand COMMAND = new SqlCommand(query, connection);
            COMMAND.Parameters.AddWithValue("@ID_Estatus", mj_cat_unidaddemedicion.Id_estatus);
            COMMAND.Parameters.AddWithValue("@Descripcion", valorParametro(mj_cat_unidaddemedicion.Descripcion));
            COMMAND.Parameters.AddWithValue("@FechaInstalacion", valorParametro(mj_cat_unidaddemedicion.Fechainstalacion));
            COMMAND.Parameters.AddWithValue("@FechaRetiro", valorParametro(mj_cat_unidaddemedicion.Fecharetiro));
            COMMAND.Parameters.AddWithValue("@Observaciones", valorParametro(mj_cat_unidaddemedicion.Observaciones));
            // ID_UM appears only in the WHERE clause, so this update never changes the key itself.
            COMMAND.Parameters.AddWithValue("@ID_UM", mj_cat_unidaddemedicion.Id_um);
            try
            {
                COMMAND.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }


        /// <summary>
        /// Changes only FechaRetiro for the given ID_UM and leaves the other columns as they are. A
        /// model with a null Fecharetiro writes NULL into that column.
        /// </summary>
        public void actualizarSustituciones(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion)
        {

            SqlConnection connection = new DataAccessManager().GetConnection1();
            String query = queryActualizarSustituciones(mj_cat_unidaddemedicion);
            SqlCommand COMMAND = new SqlCommand(query, connection);
            COMMAND.Parameters.AddWithValue("@FechaRetiro", valorParametro(mj_cat_unidaddemedicion.Fecharetiro));
            COMMAND.Parameters.AddWithValue("@ID_UM", mj_cat_unidaddemedicion.Id_um);
            try
            {
                COMMAND.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }


        /// <summary>
        /// Returns one model per row chosen by the query from querySelectAllPorFechaRetiroIsNull.
        /// The filter, and what the Descripcion argument does, are decided inside
        /// CreaQuerySelectAllWhere. An empty result gives an empty list.
        /// </summary>
        public List<MJ_Cat_UnidadDeMedicion> lista()
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_UnidadDeMedicion> mj_cat_unidaddemedicion_lista = new List<MJ_Cat_UnidadDeMedicion>();
            MJ_Cat_UnidadDeMedicion mj_Cat_UnidadDeMedicion;
            ValidaNullables paraNullables = new ValidaNullables();
            String query = querySelectAllPorFechaRetiroIsNull();
            try
            {
                DataTable DT = new DataTable();
                SqlDataAdapter DATA = new SqlDataAdapter(query, connection);
                DATA.Fill(DT);
                foreach (DataRow reader in DT.Rows)
                {
                    mj_Cat_UnidadDeMedicion = new MJ_Cat_UnidadDeMedicion();
                    // These names differ in case from the SQL (Id_Um against ID_UM). DataTable
                    // looks up a column by name and falls back to a case-insensitive match, so
                    // both spellings find the same column.
                    mj_Cat_UnidadDeMedicion.Id_um = paraNullables.intd(reader, "Id_Um");
                    mj_Cat_UnidadDeMedicion.Id_estatus = paraNullables.intd(reader, "Id_Estatus");
                    mj_Cat_UnidadDeMedicion.Descripcion = paraNullables.stringd(reader, "Descripcion");
                    mj_Cat_UnidadDeMedicion.Fechainstalacion = paraNullables.datetimev(reader, "Fechainstalacion");
                    mj_Cat_UnidadDeMedicion.Fecharetiro = paraNullables.datetimev(reader, "Fecharetiro");
                    mj_Cat_UnidadDeMedicion.Observaciones = paraNullables.stringd(reader, "Observaciones");
                    mj_cat_unidaddemedicion_lista.Add(mj_Cat_UnidadDeMedicion);
                }

                return mj_cat_unidaddemedicion_lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }




        /// <summary>
        /// Returns the single row whose ID_UM matches, or null when no row or more than one row is
        /// found. A caller therefore cannot tell a duplicate key from a missing one.
        /// </summary>
        public MJ_Cat_UnidadDeMedicion obtenerPorID_UM(int ID_UM)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable DT = new System.Data.DataTable();
            // No parameter is bound for the id, so the SQL text returned by CreaQueryObtenerPor
            // must carry the value of ID_UM itself.
            String query = queryObtenerPorID_UM(ID_UM);
            MJ_Cat_UnidadDeMedicion mj_Cat_UnidadDeMedicion = new MJ_Cat_UnidadDeMedicion();
            ValidaNullables paraNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter DATA = new SqlDataAdapter(query, connection);
                DATA.Fill(DT);
                int RowCount = DT.Rows.Count;
                // Exactly one row is required. For example, ID_UM 5 with one matching row fills
                // the model, while no match goes to the else branch and returns null.
                if (DT != null && RowCount == 1)
                {
                    DataRow reader = DT.Rows[0];

                    mj_Cat_UnidadDeMedicion.Id_um = paraNullables.intd(reader, "Id_Um");
                    mj_Cat_UnidadDeMedicion.Id_estatus = paraNullables.intd(reader, "Id_Estatus");
                    mj_Cat_UnidadDeMedicion.Descripcion = paraNullables.stringd(reader, "Descripcion");
                    mj_Cat_UnidadDeMedicion.Fechainstalacion = paraNullables.datetimev(reader, "Fechainstalacion");
                    mj_Cat_UnidadDeMedicion.Fecharetiro = paraNullables.datetimev(reader, "Fecharetiro");
                    mj_Cat_UnidadDeMedicion.Observaciones = paraNullables.stringd(reader, "Observaciones");
                }
                else
                {
                    if (RowCount > 1)
                    {
                        return null;
                    }
                    if (RowCount < 1)
                    {
                        return null;
                    }
                }

                return mj_Cat_UnidadDeMedicion;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the rows whose ID_UM equals the argument. As with the lookups, the id goes into
        /// the text built by CreaQueryEliminar rather than into a parameter. Database errors reach
        /// the caller after the connection is closed.
        /// </summary>
        public void eliminarPorID_UM(int ID_UM)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            String query = queryElimnarPorID_UM(ID_UM);
            SqlCommand COMMAND = new SqlCommand(query, connection);
            try
            {
                COMMAND.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Uses the same column mapping as lista, over the rows CreaQuerySelectAllWhere selects for
        /// the given ID_UM. No match gives an empty list, not the null that obtenerPorID_UM
        /// returns.
        /// </summary>
        public List<MJ_Cat_UnidadDeMedicion> listaPorID_UM(int ID_UM)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_UnidadDeMedicion> mj_Cat_UnidadDeMedicion_Lista = new List<MJ_Cat_UnidadDeMedicion>();
            MJ_Cat_UnidadDeMedicion mj_Cat_UnidadDeMedicion;
            ValidaNullables paraNullables = new ValidaNullables();
            String query = querySelectAllPorID_UM(ID_UM);
            try
            {
                DataTable DT = new DataTable();
                SqlDataAdapter DATA = new SqlDataAdapter(query, connection);
                DATA.Fill(DT);
                foreach (DataRow reader in DT.Rows)
                {
                    mj_Cat_UnidadDeMedicion = new MJ_Cat_UnidadDeMedicion();
                    mj_Cat_UnidadDeMedicion.Id_um = paraNullables.intd(reader, "Id_Um");
                    mj_Cat_UnidadDeMedicion.Id_estatus = paraNullables.intd(reader, "Id_Estatus");
                    mj_Cat_UnidadDeMedicion.Descripcion = paraNullables.stringd(reader, "Descripcion");
                    mj_Cat_UnidadDeMedicion.Fechainstalacion = paraNullables.datetimev(reader, "Fechainstalacion");
                    mj_Cat_UnidadDeMedicion.Fecharetiro = paraNullables.datetimev(reader, "Fecharetiro");
                    mj_Cat_UnidadDeMedicion.Observaciones = paraNullables.stringd(reader, "Observaciones");
                    mj_Cat_UnidadDeMedicion_Lista.Add(mj_Cat_UnidadDeMedicion);
                }

                return mj_Cat_UnidadDeMedicion_Lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Shares a name with the id overload but takes a row window instead. filaInicio and
        /// filaFin go to CreaQuerySelectPaginado together with the ID_UM column name. That builder
        /// decides how the bounds are counted.
        /// </summary>
        public List<MJ_Cat_UnidadDeMedicion> listaPorID_UM(int filaInicio, int filaFin)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_UnidadDeMedicion> mj_Cat_UnidadDeMedicion_Lista = new List<MJ_Cat_UnidadDeMedicion>();
            MJ_Cat_UnidadDeMedicion mj_Cat_UnidadDeMedicion;
            ValidaNullables paraNullables = new ValidaNullables();
            String query = querySelectAllPaginadoPorID_UM(filaInicio, filaFin);
            try
            {
                DataTable DT = new DataTable();
                SqlDataAdapter DATA = new SqlDataAdapter(query, connection);
                DATA.Fill(DT);
                foreach (DataRow reader in DT.Rows)
                {
                    mj_Cat_UnidadDeMedicion = new MJ_Cat_UnidadDeMedicion();
                    mj_Cat_UnidadDeMedicion.Id_um = paraNullables.intd(reader, "Id_Um");

                    mj_Cat_UnidadDeMedicion.Id_estatus = paraNullables.intd(reader, "Id_Estatus");

                    mj_Cat_UnidadDeMedicion.Descripcion = paraNullables.stringd(reader, "Descripcion");

                    mj_Cat_UnidadDeMedicion.Fechainstalacion = paraNullables.datetimev(reader, "Fechainstalacion");

                    mj_Cat_UnidadDeMedicion.Fecharetiro = paraNullables.datetimev(reader, "Fecharetiro");

                    mj_Cat_UnidadDeMedicion.Observaciones = paraNullables.stringd(reader, "Observaciones");

                    mj_Cat_UnidadDeMedicion_Lista.Add(mj_Cat_UnidadDeMedicion);
                }

                return mj_Cat_UnidadDeMedicion_Lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Returns the largest ID_UM in the table, or 0 when the table has no rows.
        /// </summary>
        public int ObtenerMaximoCatUnidaddeMedicion()
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable DT = new System.Data.DataTable();
            String query = "select max(ID_UM) as Maximo from Cat_UnidadDeMedicion ";
            int maximo = 0;
            try
            {
                SqlDataAdapter DATA = new SqlDataAdapter(query, connection);
                DATA.Fill(DT);
                int RowCount = DT.Rows.Count;
                // MAX over an empty table still returns one row holding NULL. The DBNull check
                // turns that case into 0 instead of a parse error. For IDs 1, 4 and 9, the single
                // cell holds 9 and the method returns 9.
                if (DT != null && RowCount == 1 && DT.Rows[0][0] != DBNull.Value)
                {
                    maximo = int.Parse(DT.Rows[0].ItemArray[0].ToString());
                }


                return maximo;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }
        #endregion Metodos

        #region Querys
        private String queryAgregar(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion)
        {
            // This positional INSERT only works if the table has these six values in this count
            // and order: Id_um, Id_estatus, Descripcion, Fechainstalacion, Fecharetiro,
            // Observaciones. Otherwise the insert fails or writes values into the wrong columns.
            return "INSERT INTO [dbo].[Cat_UnidadDeMedicion] VALUES (@Id_um, @Id_estatus, @Descripcion, @Fechainstalacion, @Fecharetiro, @Observaciones)";
        }

        private String queryActualizar(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion)
        {
            return "UPDATE [dbo].[Cat_UnidadDeMedicion] SET ID_Estatus = @ID_Estatus, Descripcion = @Descripcion, FechaInstalacion = @FechaInstalacion, FechaRetiro = @FechaRetiro, Observaciones = @Observaciones WHERE ID_UM = @ID_UM";
        }


        private String queryActualizarSustituciones(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion)
        {
            return "UPDATE [dbo].[Cat_UnidadDeMedicion] SET FechaRetiro = @FechaRetiro WHERE ID_UM = @ID_UM";
        }

        /// <summary>
        /// Maps a null value to DBNull.Value and passes anything else through unchanged. For
        /// example, a null Observaciones becomes DBNull.Value, while a set date stays as it is.
        /// </summary>
        private static object valorParametro(object valor)
        {
            return valor ?? DBNull.Value;
        }

        private String queryObtenerPorID_UM(int ID_UM)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[Cat_UnidadDeMedicion]", "ID_UM", ID_UM);
        }

        private String querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[Cat_UnidadDeMedicion]");
        }

        private String querySelectAllPorFechaRetiroIsNull()
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQueryFechaRetiroNula("[dbo].[Cat_UnidadDeMedicion]", "Descripcion");
        }

        private String queryElimnarPorID_UM(int ID_UM)
        {
            CreaQueryEliminar query = new CreaQueryEliminar();
            return query.setQuery("[dbo].[Cat_UnidadDeMedicion]", "ID_UM", ID_UM);
        }

        private String querySelectAllPorID_UM(int ID_UM)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[Cat_UnidadDeMedicion]", "ID_UM", ID_UM);
        }

        private String querySelectAllPaginadoPorID_UM(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            return query.setQuery("[dbo].[Cat_UnidadDeMedicion]", "ID_UM", filaInicio, filaFin);
        }
        #endregion Querys
    }
    #endregion Clase
}
