/*
 * Reads and writes rows of the [dbo].[DefinicionUsuarios] table as MJ_DefinicionUsuarios objects.
 * It can insert, update, delete by IDUsuario, look up one row by IDUsuario or by UserName, and
 * list all rows, the rows for one IDUsuario, or a page of rows. Each public method gets its SQL
 * text from a private query method at the bottom, which hands the work to a query-builder helper.
 * The method then runs that text on a connection from a new DataAccessManager and closes the
 * connection in a finally block. The read methods copy the same ten columns into a model through
 * ValidaNullables, so a new table column needs a line in every one of those mappings. No state is
 * kept between calls, so the methods can be called in any order.
 */
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;


namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields: every call makes its own DataAccessManager and connection, so instances can
    /// be shared or thrown away freely.
    /// </summary>
    public class DAOJ_DefinicionUsuarios : IDAOJ_DefinicionUsuarios
    {
        /// <summary>
        /// Inserts one row built by queryAgregar; the model's Idusuario is passed to the insert
        /// builder as the first value, so the caller supplies the ID together with the other
        /// columns.
        /// </summary>
        public void agregar(MJ_DefinicionUsuarios mj_definicionusuarios)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            String query = queryAgregar(mj_definicionusuarios);

            try
            {
                SqlCommand comando = new SqlCommand(query, conexion);
                // ExecuteNonQuery throws InvalidOperationException if the connection is not open,
                // so this call depends on GetConnection1 handing back a usable connection; any
                // exception reaches the caller unchanged after the finally block has closed the
                // connection.
                comando.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the connection is released whichever way the
                // insert ends.
                conexion.Close();
            }
        }

        /// <summary>
        /// Rewrites every column of the row whose IDUsuario equals the model's Idusuario with the
        /// model's values; the affected-row count from ExecuteNonQuery is ignored, so an ID that
        /// matches no row changes nothing and raises no error here.
        /// </summary>
        public void actualizar(MJ_DefinicionUsuarios mj_definicionusuarios)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            String query = queryActualizar(mj_definicionusuarios);
            SqlCommand comando = new SqlCommand(query, conexion);

            try
            {
                comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns every row of the table as a new list; an empty table yields an empty list, not
        /// null.
        /// </summary>
        public List<MJ_DefinicionUsuarios> lista()
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            List<MJ_DefinicionUsuarios> MJ_DefinicionUsuarioss = new List<MJ_DefinicionUsuarios>();
            MJ_DefinicionUsuarios mj_definicionusuarios;
            ValidaNullables validaNullables = new ValidaNullables();

            String query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, conexion);
                // Fill opens the connection itself if it is closed and returns it to its prior
                // state, so the finally Close still matters when the connection arrives already
                // open.
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // A fresh model for each row; reusing one instance would leave every list
                    // entry pointing at the same object holding the last row's values.
                    mj_definicionusuarios = new MJ_DefinicionUsuarios();

                    // The column names in these strings must match the result set; DBNull and type
                    // conversion are left to ValidaNullables, which is called with intd for
                    // Idusuario but intv for Perfil and Perfilv2.
                    mj_definicionusuarios.Idusuario = validaNullables.intd(dr, "Idusuario");
                    mj_definicionusuarios.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_definicionusuarios.Paterno = validaNullables.stringd(dr, "Paterno");
                    mj_definicionusuarios.Materno = validaNullables.stringd(dr, "Materno");
                    mj_definicionusuarios.Mail = validaNullables.stringd(dr, "Mail");
                    mj_definicionusuarios.Permisos = validaNullables.stringd(dr, "Permisos");
                    mj_definicionusuarios.Username = validaNullables.stringd(dr, "Username");
                    mj_definicionusuarios.Perfil = validaNullables.intv(dr, "Perfil");
                    mj_definicionusuarios.U_a = validaNullables.stringd(dr, "U_A");
                    mj_definicionusuarios.Perfilv2 = validaNullables.intv(dr, "Perfilv2");
                    MJ_DefinicionUsuarioss.Add(mj_definicionusuarios);
                }
                return MJ_DefinicionUsuarioss;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }


        /// <summary>
        /// Returns the single row whose IDUsuario equals the argument, or null when the query
        /// returns zero rows or more than one.
        /// </summary>
        public MJ_DefinicionUsuarios obtenerPorIDUsuario(int IDUsuario)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            DataTable dt = new DataTable();
            String query = queryObtenerPorIDUsuario(IDUsuario);
            MJ_DefinicionUsuarios mj_definicionusuarios =  new MJ_DefinicionUsuarios();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query,conexion);
                da.Fill(dt);

                int limite = dt.Rows.Count;
                // Only a count of exactly one fills the model. A row count cannot be negative, so
                // every other count falls into one of the two null returns below, and the final
                // return is reached only with a filled model. For example, 0 rows returns null, 1
                // row returns that user, and 2 rows return null.
                if (dt != null && limite == 1)
                {
	                  DataRow dr = dt.Rows[0];
                    mj_definicionusuarios.Idusuario = validaNullables.intd(dr, "Idusuario");
                    mj_definicionusuarios.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_definicionusuarios.Paterno = validaNullables.stringd(dr, "Paterno");
                    mj_definicionusuarios.Materno = validaNullables.stringd(dr, "Materno");
                    mj_definicionusuarios.Mail = validaNullables.stringd(dr, "Mail");
                    mj_definicionusuarios.Permisos = validaNullables.stringd(dr, "Permisos");
                    mj_definicionusuarios.Username = validaNullables.stringd(dr, "Username");
                    mj_definicionusuarios.Perfil = validaNullables.intv(dr, "Perfil");
                    mj_definicionusuarios.U_a = validaNullables.stringd(dr, "U_A");
                    mj_definicionusuarios.Perfilv2 = validaNullables.intv(dr, "Perfilv2");
                }
                else
                {
                    if (limite > 1)
                    {
                        return null;
                    }
                    else if (limite < 1)
                    {
                        return null;
                    }
                }
                return mj_definicionusuarios;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Also runs after the returns inside try, so the connection is closed on every
                // path out of the method.
                conexion.Close();
            }
        }

      /// <summary>
      /// Same contract as obtenerPorIDUsuario, but matches the UserName column against the given
      /// string; a name shared by two rows yields null rather than either user.
      /// </summary>
      public MJ_DefinicionUsuarios obtenerPorNombreUsuario(string UserName)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            DataTable dt = new DataTable();
            String query = queryObtenerPorNombreUsuario(UserName);
            MJ_DefinicionUsuarios mj_definicionusuarios =  new MJ_DefinicionUsuarios();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query,conexion);
                da.Fill(dt);

                int limite = dt.Rows.Count;
                // Exactly one row returns the filled model; zero rows or several rows go to the
                // else branch and return null.
                if (dt != null && limite == 1)
                {
                    DataRow dr = dt.Rows[0];
                    mj_definicionusuarios.Idusuario = validaNullables.intd(dr, "Idusuario");
                    mj_definicionusuarios.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_definicionusuarios.Paterno = validaNullables.stringd(dr, "Paterno");
                    mj_definicionusuarios.Materno = validaNullables.stringd(dr, "Materno");
                    mj_definicionusuarios.Mail = validaNullables.stringd(dr, "Mail");
                    mj_definicionusuarios.Permisos = validaNullables.stringd(dr, "Permisos");
                    mj_definicionusuarios.Username = validaNullables.stringd(dr, "Username");
                    mj_definicionusuarios.Perfil = validaNullables.intv(dr, "Perfil");
                    mj_definicionusuarios.U_a = validaNullables.stringd(dr, "U_A");
                    mj_definicionusuarios.Perfilv2 = validaNullables.intv(dr, "Perfilv2");
                    return mj_definicionusuarios;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Runs the delete built for IDUsuario equal to the argument; an ID with no row deletes
        /// nothing and does not throw here.
        /// </summary>
        public void eliminarPorIDUsuario(int IDUsuario)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();

            String query = queryElimnarPorIDUsuario(IDUsuario);
            SqlCommand comando = new SqlCommand(query, conexion);
            try
            {
                comando.ExecuteNonQuery();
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
                conexion.Close();
            }
        }

        /// <summary>
        /// Lists every row whose IDUsuario equals the argument, mapped the same way as lista; the
        /// result may be empty but is never null.
        /// </summary>
        public List<MJ_DefinicionUsuarios> listaPorIDUsuario(int IDUsuario)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            List<MJ_DefinicionUsuarios> MJ_DefinicionUsuarioss = new List<MJ_DefinicionUsuarios>();
            MJ_DefinicionUsuarios mj_definicionusuarios;
            ValidaNullables validaNullables = new ValidaNullables();

            String query = querySelectAllPorIDUsuario(IDUsuario);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, conexion);
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mj_definicionusuarios = new MJ_DefinicionUsuarios();

                    mj_definicionusuarios.Idusuario = validaNullables.intd(dr, "Idusuario");
                    mj_definicionusuarios.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_definicionusuarios.Paterno = validaNullables.stringd(dr, "Paterno");
                    mj_definicionusuarios.Materno = validaNullables.stringd(dr, "Materno");
                    mj_definicionusuarios.Mail = validaNullables.stringd(dr, "Mail");
                    mj_definicionusuarios.Permisos = validaNullables.stringd(dr, "Permisos");
                    mj_definicionusuarios.Username = validaNullables.stringd(dr, "Username");
                    mj_definicionusuarios.Perfil = validaNullables.intv(dr, "Perfil");
                    mj_definicionusuarios.U_a = validaNullables.stringd(dr, "U_A");
                    mj_definicionusuarios.Perfilv2 = validaNullables.intv(dr, "Perfilv2");
                    MJ_DefinicionUsuarioss.Add(mj_definicionusuarios);
                }
                return MJ_DefinicionUsuarioss;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// This overload takes row bounds, not an ID, and returns the page of rows that
        /// CreaQuerySelectPaginado selects between filaInicio and filaFin, keyed on IDUsuario.
        /// Calls are resolved by argument count: listaPorIDUsuario(5) filters by ID, while
        /// listaPorIDUsuario(1, 20) asks for a page. Whether the bounds are inclusive, and where
        /// counting starts, is set by the helper.
        /// </summary>
        public List<MJ_DefinicionUsuarios> listaPorIDUsuario(int filaInicio, int filaFin)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            List<MJ_DefinicionUsuarios> MJ_DefinicionUsuarioss = new List<MJ_DefinicionUsuarios>();
            MJ_DefinicionUsuarios mj_definicionusuarios;
            ValidaNullables validaNullables = new ValidaNullables();

            String query = querySelectAllPaginadoPorIDUsuario(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, conexion);
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mj_definicionusuarios = new MJ_DefinicionUsuarios();

                    mj_definicionusuarios.Idusuario = validaNullables.intd(dr, "Idusuario");
                    mj_definicionusuarios.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_definicionusuarios.Paterno = validaNullables.stringd(dr, "Paterno");
                    mj_definicionusuarios.Materno = validaNullables.stringd(dr, "Materno");
                    mj_definicionusuarios.Mail = validaNullables.stringd(dr, "Mail");
                    mj_definicionusuarios.Permisos = validaNullables.stringd(dr, "Permisos");
                    mj_definicionusuarios.Username = validaNullables.stringd(dr, "Username");
                    mj_definicionusuarios.Perfil = validaNullables.intv(dr, "Perfil");
                    mj_definicionusuarios.U_a = validaNullables.stringd(dr, "U_A");
                    mj_definicionusuarios.Perfilv2 = validaNullables.intv(dr, "Perfilv2");
                    MJ_DefinicionUsuarioss.Add(mj_definicionusuarios);
                }
                return MJ_DefinicionUsuarioss;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        // Consultas

        private String queryAgregar(MJ_DefinicionUsuarios mj_definicionusuarios)
        {
          // Builds the insert as a fixed sequence of values with no column names, so the order
          // here must line up with the column order the insert helper produces for the table. In
          // each set call the first flag is true only on the last value and the second flag only
          // on the first value, which marks the ends of the list. Adding a column at the end means
          // moving the true first flag onto the new last call.
          CreaQueryInsert creaQueryInsert = new CreaQueryInsert();
          StringBuilder query = new StringBuilder();
          query.Append(creaQueryInsert.SetStart("[dbo].[DefinicionUsuarios]"));
query.Append(creaQueryInsert.setInt(mj_definicionusuarios.Idusuario, false, true));
query.Append(creaQueryInsert.setString(mj_definicionusuarios.Nombre, false, false));
query.Append(creaQueryInsert.setString(mj_definicionusuarios.Paterno, false, false));
query.Append(creaQueryInsert.setString(mj_definicionusuarios.Materno, false, false));
query.Append(creaQueryInsert.setString(mj_definicionusuarios.Mail, false, false));
query.Append(creaQueryInsert.setString(mj_definicionusuarios.Permisos, false, false));
query.Append(creaQueryInsert.setString(mj_definicionusuarios.Username, false, false));
query.Append(creaQueryInsert.setInt(mj_definicionusuarios.Perfil, false, false));
query.Append(creaQueryInsert.setString(mj_definicionusuarios.U_a, false, false));
query.Append(creaQueryInsert.setInt(mj_definicionusuarios.Perfilv2, true, false));
query.Append(creaQueryInsert.setEnd());
          return query.ToString();
        }

        private String queryActualizar(MJ_DefinicionUsuarios mj_definicionusuarios)
        {
          StringBuilder query =new StringBuilder();
          CreaQueryUpdate updateQuery = new CreaQueryUpdate();

          // Each value is passed together with its column name, so the name decides where the
          // value lands. The same flag pattern as the insert is used: the second flag is true only
          // on the first assignment and the first flag only on the last.
          query.Append(updateQuery.setStart("[dbo].[DefinicionUsuarios] ", false));

// IDUsuario is assigned the same value the WHERE clause filters on, so an update rewrites the key
// column but cannot change it.
query.Append(updateQuery.setInt("IDUsuario",mj_definicionusuarios.Idusuario, false, true));
query.Append(updateQuery.setString("Nombre",mj_definicionusuarios.Nombre, false, false));
query.Append(updateQuery.setString("Paterno",mj_definicionusuarios.Paterno, false, false));
query.Append(updateQuery.setString("Materno",mj_definicionusuarios.Materno, false, false));
query.Append(updateQuery.setString("Mail",mj_definicionusuarios.Mail, false, false));
query.Append(updateQuery.setString("Permisos",mj_definicionusuarios.Permisos, false, false));
query.Append(updateQuery.setString("UserName",mj_definicionusuarios.Username, false, false));
query.Append(updateQuery.setInt("Perfil",mj_definicionusuarios.Perfil, false, false));
query.Append(updateQuery.setString("U_A",mj_definicionusuarios.U_a, false, false));
query.Append(updateQuery.setInt("PerfilV2",mj_definicionusuarios.Perfilv2, true, false));

          // The WHERE clause uses the model's Idusuario, which ties the update to the existing row
          // with that ID.
          query.Append(updateQuery.setWhere("IDUsuario", mj_definicionusuarios.Idusuario));

          return query.ToString();
        }

        private String queryObtenerPorIDUsuario(int IDUsuario)
        {
          CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
          return creaQueryObtenerPor.setQuery("[dbo].[DefinicionUsuarios]", "IDUsuario", IDUsuario);
        }

        private String queryObtenerPorNombreUsuario(string userName)
        {
          CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();

          // The user name is handed to the helper as a string value; how it is placed into the SQL
          // text is decided by CreaQueryObtenerPor.
          return creaQueryObtenerPor.setQuery("[dbo].[DefinicionUsuarios]", "UserName", userName);
        }


        private String querySelectAll()
        {
          CreaQuerySelect creaQuerySelect = new CreaQuerySelect();
          return creaQuerySelect.setQuery("[dbo].[DefinicionUsuarios]");
        }


        private String queryElimnarPorIDUsuario(int IDUsuario)
        {
          CreaQueryEliminar creaQueryEliminar = new CreaQueryEliminar();
          return creaQueryEliminar.setQuery("[dbo].[DefinicionUsuarios]", "IDUsuario", IDUsuario);
        }


        private String querySelectAllPorIDUsuario(int IDUsuario)
        {
          CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
          return creaQuerySelectAllWhere.setQuery("[dbo].[DefinicionUsuarios]", "IDUsuario", IDUsuario);
        }


        private String querySelectAllPaginadoPorIDUsuario(int filaInicio, int filaFin)
        {
          CreaQuerySelectPaginado creaQuerySelectPaginado = new CreaQuerySelectPaginado();
          // IDUsuario is the column the paging helper receives along with the two row bounds.
          return creaQuerySelectPaginado.setQuery("[dbo].[DefinicionUsuarios]", "IDUsuario", filaInicio, filaFin);
        }

    }
}
