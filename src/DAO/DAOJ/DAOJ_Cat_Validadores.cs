/*
 * Reads and writes rows of [dbo].[Cat_Validadores] as MJ_Cat_Validadores objects, implementing
 * IDAOJ_Cat_Validadores. Every public method gets its own connection through
 * DataAccessManager.GetConnection1 and takes SQL text from a private builder in the Query region.
 * It runs that text with SqlCommand or SqlDataAdapter and closes the connection in finally, so
 * calls share no state and need no particular order. Rows are mapped to models column by column
 * through ValidaNullables. Single-row lookups return null unless exactly one row matches, list
 * methods return possibly empty lists, and writes return nothing while letting database exceptions
 * reach the caller.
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
    /// Has no fields. Each method builds its own connection, mapper and query builder.
    /// </summary>
    public class DAOJ_Cat_Validadores : IDAOJ_Cat_Validadores
    {
        /// <summary>
        /// Runs the INSERT from queryAgregar, which includes the model's Id among the ten values.
        /// The affected-row count is ignored, and failures propagate after the connection closes.
        /// </summary>
        public void agregar(MJ_Cat_Validadores mj_cat_validadores)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_cat_validadores);
            try
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // A bare throw rethrows the exception unchanged, and the finally block still runs.
                throw;
            }
            finally
            {
                // Closing here covers both the success path and a throwing ExecuteNonQuery.
                conn.Close();
            }
        }

        /// <summary>
        /// Updates the row whose Id equals the model's Id. Unlike the UPDATE built for
        /// Cat_Unidad_Validadora_Administrativa, queryActualizar here leaves Id out of the SET
        /// list, so Id is used only to find the row. Zero matched rows is not an error, because
        /// ExecuteNonQuery's count is discarded.
        /// </summary>
        public void actualizar(MJ_Cat_Validadores mj_cat_validadores)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();

            string query = queryActualizar(mj_cat_validadores);
            SqlCommand cmd = new SqlCommand(query, conn);
            try
            {
                cmd.ExecuteNonQuery();//si no hay Excepcion se pierde el try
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
        /// Loads the whole table and maps each row to a new MJ_Cat_Validadores. The list is empty,
        /// not null, when the table has no rows.
        /// </summary>
        public List<MJ_Cat_Validadores> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Validadores> ListaDatos = new List<MJ_Cat_Validadores>();
            MJ_Cat_Validadores mj_cat_validadores;

            ValidaNullables dtValida = new ValidaNullables();
            string query = querySelectAll();

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, conn);
                // Fill brings back all rows before the loop, so the whole table is held in the
                // DataTable.
                dataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_cat_validadores = new MJ_Cat_Validadores();
                    // Column names passed to intd and stringd must match the result set.
                    // Tel_Representante, Email_Representante and Id_Estatus are capitalized here
                    // although the properties are not.
                    mj_cat_validadores.Id = dtValida.intd(dataRow, "Id");
                    mj_cat_validadores.Nombre = dtValida.stringd(dataRow, "Nombre");
                    mj_cat_validadores.Razonsocial = dtValida.stringd(dataRow, "Razonsocial");
                    mj_cat_validadores.Rfc = dtValida.stringd(dataRow, "Rfc");
                    mj_cat_validadores.Telefono = dtValida.stringd(dataRow, "Telefono");
                    mj_cat_validadores.Direccionfiscal = dtValida.stringd(dataRow, "Direccionfiscal");
                    mj_cat_validadores.Representante = dtValida.stringd(dataRow, "Representante");
                    mj_cat_validadores.Tel_representante = dtValida.stringd(dataRow, "Tel_Representante");
                    mj_cat_validadores.Email_representante = dtValida.stringd(dataRow, "Email_Representante");
                    mj_cat_validadores.Id_estatus = dtValida.intd(dataRow, "Id_Estatus");

                    ListaDatos.Add(mj_cat_validadores);

                }
                // The finally block closes the connection before the list is handed back.
                return ListaDatos;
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
        /// Returns the model only if exactly one row has this Id. Zero matches and several matches
        /// both return null. Example: Id 3 matching two rows gives numRegistros 2, so the else
        /// branch hits the first check and returns null.
        /// </summary>
        public MJ_Cat_Validadores obtenerPorId(int Id)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            string query = queryObtenerPorId(Id);

            // Created up front, but filled and returned only on the single-row path.
            MJ_Cat_Validadores mj_cat_validadores = new MJ_Cat_Validadores();
            ValidaNullables dtValida = new ValidaNullables();

            try
            {
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, conn);
                dataAdapter.Fill(dataTable);
                int numRegistros = dataTable.Rows.Count;

                // Only a count of exactly 1 maps the row.
                if (dataTable != null && numRegistros == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    mj_cat_validadores.Id = dtValida.intd(dataRow, "Id");
                    mj_cat_validadores.Nombre = dtValida.stringd(dataRow, "Nombre");
                    mj_cat_validadores.Razonsocial = dtValida.stringd(dataRow, "Razonsocial");
                    mj_cat_validadores.Rfc = dtValida.stringd(dataRow, "Rfc");
                    mj_cat_validadores.Telefono = dtValida.stringd(dataRow, "Telefono");
                    mj_cat_validadores.Direccionfiscal = dtValida.stringd(dataRow, "Direccionfiscal");
                    mj_cat_validadores.Representante = dtValida.stringd(dataRow, "Representante");
                    mj_cat_validadores.Tel_representante = dtValida.stringd(dataRow, "Tel_Representante");
                    mj_cat_validadores.Email_representante = dtValida.stringd(dataRow, "Email_Representante");
                    mj_cat_validadores.Id_estatus = dtValida.intd(dataRow, "Id_Estatus");

                }
                else
                {
                    //reguistro duplicado con un mismo id
                    if (numRegistros > 1)
                    {

                        return null;
                    }
                    //no hay registros con ese id
                    if (numRegistros < 1)
                    {
                        return null;
                    }

                }

                // Reached only when one row matched, because the else branch returns in both other
                // cases.
                return mj_cat_validadores;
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
        /// Looks up by Nombre and returns the full model with every column mapped, not just Id. It
        /// uses CreaQueryObtenerPor, the same builder as obtenerPorId, and the same exactly-one-row
        /// rule: a name on two rows returns null, as does an unknown name.
        /// </summary>
        public MJ_Cat_Validadores obtenerIdPorNombre(string nombre)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            string query = queryobtenerIdPorNombre(nombre);

            MJ_Cat_Validadores mj_cat_validadores = new MJ_Cat_Validadores();
            ValidaNullables dtValida = new ValidaNullables();

            try
            {
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, conn);
                dataAdapter.Fill(dataTable);
                int numRegistros = dataTable.Rows.Count;

                // As in obtenerPorId, a row is mapped only when the count is exactly 1.
                if (dataTable != null && numRegistros == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    mj_cat_validadores.Id = dtValida.intd(dataRow, "Id");
                    mj_cat_validadores.Nombre = dtValida.stringd(dataRow, "Nombre");
                    mj_cat_validadores.Razonsocial = dtValida.stringd(dataRow, "Razonsocial");
                    mj_cat_validadores.Rfc = dtValida.stringd(dataRow, "Rfc");
                    mj_cat_validadores.Telefono = dtValida.stringd(dataRow, "Telefono");
                    mj_cat_validadores.Direccionfiscal = dtValida.stringd(dataRow, "Direccionfiscal");
                    mj_cat_validadores.Representante = dtValida.stringd(dataRow, "Representante");
                    mj_cat_validadores.Tel_representante = dtValida.stringd(dataRow, "Tel_Representante");
                    mj_cat_validadores.Email_representante = dtValida.stringd(dataRow, "Email_Representante");
                    mj_cat_validadores.Id_estatus = dtValida.intd(dataRow, "Id_Estatus");
                }
                else
                {
                    //reguistro duplicado con un mismo nombre
                    if (numRegistros > 1)
                    {

                        return null;
                    }
                    //no hay registros con ese nombre
                    if (numRegistros < 1)
                    {
                        return null;
                    }

                }

                // Reached only after the single matching row was mapped.
                return mj_cat_validadores;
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
        /// Deletes by Id through queryElimnarPorId. No matching row means nothing is deleted and no
        /// exception is thrown. Both SqlException and any other exception propagate after finally
        /// closes the connection.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();

            string query = queryElimnarPorId(Id);
            SqlCommand cmd = new SqlCommand(query, conn);
            try
            {
                cmd.ExecuteNonQuery();//si no hay Excepcion se pierde el try
            }
            catch (SqlException sql)
            {
                throw sql;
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
        /// Returns every row with this Id as a list, through CreaQuerySelectAllWhere. Unlike
        /// obtenerPorId, it never returns null and keeps every match.
        /// </summary>
        public List<MJ_Cat_Validadores> listaPorId(int Id)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Validadores> ListaDatos = new List<MJ_Cat_Validadores>();
            MJ_Cat_Validadores mj_cat_validadores;

            ValidaNullables dtValida = new ValidaNullables();
            string query = querySelectAllPorId(Id);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, conn);
                dataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_cat_validadores = new MJ_Cat_Validadores();
                    mj_cat_validadores.Id = dtValida.intd(dataRow, "Id");
                    mj_cat_validadores.Nombre = dtValida.stringd(dataRow, "Nombre");
                    mj_cat_validadores.Razonsocial = dtValida.stringd(dataRow, "Razonsocial");
                    mj_cat_validadores.Rfc = dtValida.stringd(dataRow, "Rfc");
                    mj_cat_validadores.Telefono = dtValida.stringd(dataRow, "Telefono");
                    mj_cat_validadores.Direccionfiscal = dtValida.stringd(dataRow, "Direccionfiscal");
                    mj_cat_validadores.Representante = dtValida.stringd(dataRow, "Representante");
                    mj_cat_validadores.Tel_representante = dtValida.stringd(dataRow, "Tel_Representante");
                    mj_cat_validadores.Email_representante = dtValida.stringd(dataRow, "Email_Representante");
                    mj_cat_validadores.Id_estatus = dtValida.intd(dataRow, "Id_Estatus");

                    ListaDatos.Add(mj_cat_validadores);

                }
                return ListaDatos;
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
        /// Overload that returns one page of rows. filaInicio and filaFin go to
        /// CreaQuerySelectPaginado with Id as the column, and each returned row is mapped as in
        /// lista. When the page holds no rows, the list is empty.
        /// </summary>
        public List<MJ_Cat_Validadores> listaPorId(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Validadores> ListaDatos = new List<MJ_Cat_Validadores>();
            MJ_Cat_Validadores mj_cat_validadores;

            ValidaNullables dtValida = new ValidaNullables();
            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, conn);
                dataAdapter.Fill(dataTable);

                // Same per-row mapping as lista and the single-argument listaPorId.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_cat_validadores = new MJ_Cat_Validadores();
                    mj_cat_validadores.Id = dtValida.intd(dataRow, "Id");
                    mj_cat_validadores.Nombre = dtValida.stringd(dataRow, "Nombre");
                    mj_cat_validadores.Razonsocial = dtValida.stringd(dataRow, "Razonsocial");
                    mj_cat_validadores.Rfc = dtValida.stringd(dataRow, "Rfc");
                    mj_cat_validadores.Telefono = dtValida.stringd(dataRow, "Telefono");
                    mj_cat_validadores.Direccionfiscal = dtValida.stringd(dataRow, "Direccionfiscal");
                    mj_cat_validadores.Representante = dtValida.stringd(dataRow, "Representante");
                    mj_cat_validadores.Tel_representante = dtValida.stringd(dataRow, "Tel_Representante");
                    mj_cat_validadores.Email_representante = dtValida.stringd(dataRow, "Email_Representante");
                    mj_cat_validadores.Id_estatus = dtValida.intd(dataRow, "Id_Estatus");

                    ListaDatos.Add(mj_cat_validadores);

                }
                // The connection is closed in finally after this return value is computed.
                return ListaDatos;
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




        #region Query

        /// <summary>
        /// Appends the table name, then ten values in property order starting with Id, then the
        /// closing fragment. The first value passes (false, true), the last passes (true, false)
        /// and the rest pass (false, false).
        /// </summary>
        private String queryAgregar(MJ_Cat_Validadores mj_cat_validadores)
        {
            CreaQueryInsert queryInsert = new CreaQueryInsert();
            StringBuilder bCadena = new StringBuilder();

            bCadena.Append(queryInsert.SetStart("[dbo].[Cat_Validadores]"));
            bCadena.Append(queryInsert.setInt(mj_cat_validadores.Id, false, true));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Nombre, false, false));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Razonsocial, false, false));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Rfc, false, false));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Telefono, false, false));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Direccionfiscal, false, false));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Representante, false, false));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Tel_representante, false, false));
            bCadena.Append(queryInsert.setString(mj_cat_validadores.Email_representante, false, false));
            bCadena.Append(queryInsert.setInt(mj_cat_validadores.Id_estatus, true, false));
            bCadena.Append(queryInsert.setEnd());

            return bCadena.ToString();
        }

        /// <summary>
        /// Builds the UPDATE: the table through setStart, nine column/value pairs for every
        /// property except Id with Id_Estatus last using (true, false), and then setWhere matching
        /// the model's Id.
        /// </summary>
        private string queryActualizar(MJ_Cat_Validadores mj_cat_validadores)
        {
            StringBuilder bCadena = new StringBuilder();
            CreaQueryUpdate creaQueryUpdate = new CreaQueryUpdate();

            bCadena.Append(creaQueryUpdate.setStart("[dbo].[Cat_Validadores] ", false));
            bCadena.Append(creaQueryUpdate.setString("Nombre", mj_cat_validadores.Nombre, false, false));
            bCadena.Append(creaQueryUpdate.setString("RazonSocial", mj_cat_validadores.Razonsocial, false, false));
            bCadena.Append(creaQueryUpdate.setString("RFC", mj_cat_validadores.Rfc, false, false));
            bCadena.Append(creaQueryUpdate.setString("Telefono", mj_cat_validadores.Telefono, false, false));
            bCadena.Append(creaQueryUpdate.setString("DireccionFiscal", mj_cat_validadores.Direccionfiscal, false, false));
            bCadena.Append(creaQueryUpdate.setString("Representante", mj_cat_validadores.Representante, false, false));
            bCadena.Append(creaQueryUpdate.setString("Tel_Representante", mj_cat_validadores.Tel_representante, false, false));
            bCadena.Append(creaQueryUpdate.setString("Email_Representante", mj_cat_validadores.Email_representante, false, false));
            bCadena.Append(creaQueryUpdate.setInt("Id_Estatus", mj_cat_validadores.Id_estatus, true, false));
            bCadena.Append(creaQueryUpdate.setWhere("Id", mj_cat_validadores.Id));

            return bCadena.ToString();
        }

        /// <summary>
        /// SELECT text for obtenerPorId.
        /// </summary>
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Cat_Validadores]", "Id", Id);
        }

        /// <summary>
        /// Uses the same builder as queryObtenerPorId, with the Nombre column and a string value.
        /// Used by obtenerIdPorNombre.
        /// </summary>
        private string queryobtenerIdPorNombre(string nombre)
        {
            CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Cat_Validadores]", "Nombre", nombre);
        }

        /// <summary>
        /// Unfiltered SELECT for lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect creaQuerySelect = new CreaQuerySelect();
            return creaQuerySelect.setQuery("[dbo].[Cat_Validadores]");
        }

        /// <summary>
        /// DELETE text for eliminarPorId.
        /// </summary>
        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar creaQueryEliminar = new CreaQueryEliminar();
            return creaQueryEliminar.setQuery("[dbo].[Cat_Validadores]", "Id", Id);
        }

        /// <summary>
        /// Filtered SELECT for the single-argument listaPorId.
        /// </summary>
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return creaQuerySelectAllWhere.setQuery("[dbo].[Cat_Validadores]", "Id", Id);
        }

        /// <summary>
        /// Paged SELECT for listaPorId(int, int). Passes Id as the column name along with both row
        /// bounds.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado creaQuerySelectPaginado = new CreaQuerySelectPaginado();
            return creaQuerySelectPaginado.setQuery("[dbo].[Cat_Validadores]", "Id", filaInicio, filaFin);
        }
        #endregion
    }
}
