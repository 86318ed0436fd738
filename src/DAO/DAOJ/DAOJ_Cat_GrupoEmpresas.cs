/*
 * Reads and writes rows of the [dbo].[Cat_GrupoEmpresa] table. Each row has an Id, a Grupo text
 * and a FechaFin date that may be null. Each public method takes a fresh connection from
 * DataAccessManager and asks a private query* method for the SQL text. Writes run that text with
 * SqlCommand, and reads fill a DataTable through SqlDataAdapter and map each row into an
 * MJ_Cat_GrupoEmpresa through ValidaNullables. The connection is closed in a finally block, so a
 * failing statement still releases it. No state is kept between calls; each query is built only
 * from the values passed in.
 */
using System;
using System.Collections.Generic;
using MODELS.ModelosJ;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Clase manejadora de BD hacia la tabla Cat_GrupoEmpresa
    /// </summary>
    public class DAOJ_Cat_GrupoEmpresas : IDAOJ_Cat_GrupoEmpresas
    {
        /// <summary>
        /// Agregar un nuevo registro
        /// </summary>
        /// <param name="mj_cat_grupoempresa">Registro a ser agregado</param>
        public void agregar(MJ_Cat_GrupoEmpresa mj_cat_grupoempresa)
        {
            // Each call gets its own connection and closes it in the finally below, whether the
            // insert succeeds or throws.
            SqlConnection connection = new DataAccessManager().GetConnection1();

            // queryAgregar returns the complete INSERT text, with Id, Grupo and FechaFin supplied
            // in that order.
            string query = queryAgregar(mj_cat_grupoempresa);
            try
            {
                SqlCommand command = new SqlCommand(query, connection);
                // ExecuteNonQuery does not open a closed connection the way SqlDataAdapter.Fill
                // does, so this write depends on GetConnection1 returning a connection that is
                // already open.
                command.ExecuteNonQuery();
            }
            catch
            {
                // Any database error reaches the caller as it is, after the finally has closed the
                // connection.
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Actualizar un registro
        /// </summary>
        /// <param name="mj_cat_grupoempresa">Registro a ser actualizado</param>
        public void actualizar(MJ_Cat_GrupoEmpresa mj_cat_grupoempresa)
        {
            // Rewrites Grupo and FechaFin of the row whose Id matches the record's Id, and writes
            // that same Id back into the Id column.
            SqlConnection connection = new DataAccessManager().GetConnection1();

            string query = queryActualizar(mj_cat_grupoempresa);
            SqlCommand command = new SqlCommand(query, connection);
            try
            {
                // The affected-row count from ExecuteNonQuery is discarded. If no row has that Id,
                // zero rows change and no error is raised here.
                command.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Actualizar un registro
        /// </summary>
        /// <param name="mj_cat_grupoempresa">Registro a ser actualizado</param>
        public void actualizarFechaFin(MJ_Cat_GrupoEmpresa mj_cat_grupoempresa)
        {
            // Narrower than actualizar: only Id and FechaFin are set, so the stored Grupo of the
            // row is left as it was.
            SqlConnection connection = new DataAccessManager().GetConnection1();

            string query = queryActualizarFechaFin(mj_cat_grupoempresa);
            SqlCommand command = new SqlCommand(query, connection);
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
                connection.Close();
            }
        }

        /// <summary>
        /// Obtener los registros con FechaFin nula
        /// </summary>
        /// <returns></returns>
        public List<MJ_Cat_GrupoEmpresa> lista()
        {
            // Builds its list from the text that querySelectAllPorFechaFinIsNull returns. An empty
            // result gives an empty list, never null.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GrupoEmpresa> lista = new List<MJ_Cat_GrupoEmpresa>();
            MJ_Cat_GrupoEmpresa item;
            ValidaNullables valida = new ValidaNullables();
            string query = querySelectAllPorFechaFinIsNull();

            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                // SqlDataAdapter.Fill opens a closed connection itself and returns it to its prior
                // state, so reads work whatever state the connection is in. The Close in the
                // finally still runs.
                adapter.Fill(table);
                foreach (DataRow registro in table.Rows)
                {
                    item = new MJ_Cat_GrupoEmpresa();
                    // Each row becomes a new MJ_Cat_GrupoEmpresa. The three columns are read by
                    // name, so those names must match the ones the query returns.
                    item.Id = valida.intd(registro, "Id");
                    item.Grupo = valida.stringd(registro, "Grupo");
                    item.FechaFin = valida.datetimev(registro, "FechaFin");
                    lista.Add(item);
                }
                // Returning inside the try still runs the finally, so the connection is closed
                // before the caller gets the list. The list is fully built from the DataTable and
                // does not need the connection afterwards.
                return lista;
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
        /// Obtener los registros con FechaFin no nula
        /// </summary>
        /// <returns></returns>
        public List<MJ_Cat_GrupoEmpresa> listaFechaFinNoNula()
        {
            // Same row mapping as lista; the only difference is the query text, which comes from
            // querySelectAllPorFechaFinIsNotNull.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GrupoEmpresa> lista = new List<MJ_Cat_GrupoEmpresa>();
            MJ_Cat_GrupoEmpresa item;
            ValidaNullables valida = new ValidaNullables();
            string query = querySelectAllPorFechaFinIsNotNull();

            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(table);
                foreach (DataRow registro in table.Rows)
                {
                    item = new MJ_Cat_GrupoEmpresa();
                    item.Id = valida.intd(registro, "Id");
                    item.Grupo = valida.stringd(registro, "Grupo");
                    item.FechaFin = valida.datetimev(registro, "FechaFin");
                    lista.Add(item);
                }
                return lista;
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
        /// Obtener un registro basado en el Id
        /// </summary>
        /// <param name="Id">Id del registro</param>
        /// <returns></returns>
        public MJ_Cat_GrupoEmpresa obtenerPorId(int Id)
        {
            // Returns a record only when exactly one row matches. Zero rows or several rows both
            // give null, so callers must check for null.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();

            string query = queryObtenerPorId(Id);
            MJ_Cat_GrupoEmpresa item = new MJ_Cat_GrupoEmpresa();
            ValidaNullables valida = new ValidaNullables();

            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(dt);
                int resultadosEncontrados = dt.Rows.Count;

                // Example: for Id 7 with one matching row, the item gets that row's values. With
                // no row the count is 0 and null is returned. With two rows null is also returned
                // rather than one of them being picked.
                if (dt != null && resultadosEncontrados == 1)
                {
                    DataRow registro = dt.Rows[0];
                    item.Id = valida.intd(registro, "Id");
                    item.Grupo = valida.stringd(registro, "Grupo");
                    item.FechaFin = valida.datetimev(registro, "FechaFin");
                }
                else if (resultadosEncontrados > 1)
                {
                    return null;
                }
                else if (resultadosEncontrados < 1)
                {
                    return null;
                }
                // Reached only in the single-row case, because the two branches above cover every
                // count other than 1.
                return item;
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
        /// Obtener un registro basado en el Grupo
        /// </summary>
        /// <param name="grupo">Grupo de empresas</param>
        /// <returns></returns>
        public MJ_Cat_GrupoEmpresa obtenerPorEmpresas(string grupo)
        {
            // Same lookup shape as obtenerPorId, but keyed on the Grupo text. A Grupo that matches
            // two rows returns null, exactly like one that matches none.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();

            string query = queryObtenerPorGrupo(grupo);
            MJ_Cat_GrupoEmpresa item = new MJ_Cat_GrupoEmpresa();
            ValidaNullables valida = new ValidaNullables();

            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(dt);
                int resultadosEncontrados = dt.Rows.Count;

                if (dt != null && resultadosEncontrados == 1)
                {
                    DataRow registro = dt.Rows[0];
                    item.Id = valida.intd(registro, "Id");
                    item.Grupo = valida.stringd(registro, "Grupo");
                    item.FechaFin = valida.datetimev(registro, "FechaFin");
                }
                else if (resultadosEncontrados > 1)
                {
                    return null;
                }
                else if (resultadosEncontrados < 1)
                {
                    return null;
                }
                return item;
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
        /// Eliminar un registro basado en el Id
        /// </summary>
        /// <param name="Id">Id del registro a eliminar</param>
        public void eliminarPorId(int Id)
        {
            // Deletes by Id. A missing Id affects no rows and raises nothing here.
            SqlConnection connection = new DataAccessManager().GetConnection1();

            string query = queryElimnarPorId(Id);
            SqlCommand command = new SqlCommand(query, connection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqlException Tx)
            {
                // SQL Server errors and all other exceptions both reach the caller, and the
                // connection is still closed by the finally.
                throw Tx;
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
        /// Returns every row whose Id equals the argument, as a list. A missing Id gives an empty
        /// list instead of the null that obtenerPorId returns.
        /// </summary>
        public List<MJ_Cat_GrupoEmpresa> listaPorId(int Id)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GrupoEmpresa> lista = new List<MJ_Cat_GrupoEmpresa>();
            MJ_Cat_GrupoEmpresa item;
            ValidaNullables valida = new ValidaNullables();

            string query = querySelectAllPorId(Id);
            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(table);
                foreach (DataRow registro in table.Rows)
                {
                    item = new MJ_Cat_GrupoEmpresa();
                    item.Id = valida.intd(registro, "Id");
                    item.Grupo = valida.stringd(registro, "Grupo");
                    item.FechaFin = valida.datetimev(registro, "FechaFin");
                    lista.Add(item);
                }
                return lista;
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
        /// Overload that fetches one page of rows. filaInicio and filaFin go unchanged to
        /// CreaQuerySelectPaginado together with Id as the column argument, so that builder decides
        /// how the bounds are applied.
        /// </summary>
        public List<MJ_Cat_GrupoEmpresa> listaPorId(int filaInicio, int filaFin)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_GrupoEmpresa> lista = new List<MJ_Cat_GrupoEmpresa>();
            MJ_Cat_GrupoEmpresa item;
            ValidaNullables valida = new ValidaNullables();

            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);
            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(table);
                foreach (DataRow registro in table.Rows)
                {
                    item = new MJ_Cat_GrupoEmpresa();
                    item.Id = valida.intd(registro, "Id");
                    item.Grupo = valida.stringd(registro, "Grupo");
                    item.FechaFin = valida.datetimev(registro, "FechaFin");
                    lista.Add(item);
                }
                return lista;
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
        /// Query para agregar
        /// </summary>
        /// <param name="mj_cat_grupoempresa">Parametro de registro a insertar</param>
        /// <returns></returns>
        private string queryAgregar(MJ_Cat_GrupoEmpresa mj_cat_grupoempresa)
        {
            // The insert builder takes no column names, so each value is placed only by the order
            // of the Append calls: Id, then Grupo, then FechaFin.
            CreaQueryInsert queryCreator = new CreaQueryInsert();
            StringBuilder query = new StringBuilder();

            query.Append(queryCreator.SetStart("[dbo].[Cat_GrupoEmpresa]"));
            // The two flags follow one pattern in every builder call in these files: (false, true)
            // on the first value, (false, false) on values in between, and (true, false) on the
            // last. Adding or moving a column changes which call is first or last.
            query.Append(queryCreator.setInt(mj_cat_grupoempresa.Id, false, true));
            query.Append(queryCreator.setString(mj_cat_grupoempresa.Grupo, false, false));
            query.Append(queryCreator.setDateYMD(mj_cat_grupoempresa.FechaFin,true, false));

            query.Append(queryCreator.setEnd());

            return query.ToString();
        }

        /// <summary>
        /// Query para actualizar
        /// </summary>
        /// <param name="mj_cat_grupoempresa">Parametro de registro a modificar</param>
        /// <returns>String</returns>
        private string queryActualizar(MJ_Cat_GrupoEmpresa mj_cat_grupoempresa)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate queryCreator = new CreaQueryUpdate();

            // The update names each column explicitly, and setWhere then limits it to the row
            // whose Id equals the record's Id.
            query.Append(queryCreator.setStart("[dbo].[Cat_GrupoEmpresa] ", false));
            query.Append(queryCreator.setInt("Id", mj_cat_grupoempresa.Id, false, true));
            query.Append(queryCreator.setString("Grupo", mj_cat_grupoempresa.Grupo, false, false));
            query.Append(queryCreator.setDateYMD("FechaFin", mj_cat_grupoempresa.FechaFin, true, false));

            // The WHERE uses the same Id that the SET list writes, so this statement can never
            // change a row's Id to a new value.
            query.Append(queryCreator.setWhere("Id", mj_cat_grupoempresa.Id));

            return query.ToString();
        }

        /// <summary>
        /// Query para actualizar
        /// </summary>
        /// <param name="mj_cat_grupoempresa">Parametro de registro a modificar</param>
        /// <returns>String</returns>
        private string queryActualizarFechaFin(MJ_Cat_GrupoEmpresa mj_cat_grupoempresa)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate queryCreator = new CreaQueryUpdate();

            // Only Id and FechaFin go into the SET list. Id takes the first-value flags and
            // FechaFin the last-value flags, the same pattern as in queryActualizar.
            query.Append(queryCreator.setStart("[dbo].[Cat_GrupoEmpresa] ", false));
            query.Append(queryCreator.setInt("Id", mj_cat_grupoempresa.Id, false, true));
            query.Append(queryCreator.setDateYMD("FechaFin", mj_cat_grupoempresa.FechaFin, true, false));

            query.Append(queryCreator.setWhere("Id", mj_cat_grupoempresa.Id));

            return query.ToString();
        }

        /// <summary>
        /// Query basado en ID
        /// </summary>
        /// <param name="Id">ID de mj_cat_grupoempresa</param>
        /// <returns></returns>
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor queryCreator = new CreaQueryObtenerPor();
            // The table, the column Id and the value go to CreaQueryObtenerPor; obtenerPorId then
            // counts the rows this query returns.
            return queryCreator.setQuery("[dbo].[Cat_GrupoEmpresa]", "Id", Id);
        }

        /// <summary>
        /// Query basado en Grupo
        /// </summary>
        /// <param name="grupo">Grupo de cat_grupoempresa</param>
        /// <returns></returns>
        private string queryObtenerPorGrupo(string grupo)
        {
            CreaQueryObtenerPor queryCreator = new CreaQueryObtenerPor();
            return queryCreator.setQuery("[dbo].[Cat_GrupoEmpresa]", "Grupo", grupo);
        }

        private string querySelectAll()
        {
            CreaQuerySelect queryCreator = new CreaQuerySelect();
            return queryCreator.setQuery("[dbo].[Cat_GrupoEmpresa]");
        }

        private string querySelectAllPorFechaFinIsNull()        {

            CreaQuerySelectAllWhere queryCreator = new CreaQuerySelectAllWhere();
            // The two FechaFin queries both use CreaQuerySelectAllWhere, each with the table name
            // and the single column name given in its call.
            return queryCreator.setQueryFechaFinNula("[dbo].[Cat_GrupoEmpresa]", "Grupo");
        }

        private string querySelectAllPorFechaFinIsNotNull()
        {
            CreaQuerySelectAllWhere queryCreator = new CreaQuerySelectAllWhere();
            return queryCreator.setQueryFechaFinNoNula("[dbo].[Cat_GrupoEmpresa]", "FechaFin");
        }

        /// <summary>
        /// Query basado en id
        /// </summary>
        /// <param name="Id">Id del registro a eliminar</param>
        /// <returns></returns>
        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar queryCreator = new CreaQueryEliminar();
            // Builds the delete text for eliminarPorId from the table name, the key column Id and
            // the value.
            return queryCreator.setQuery("[dbo].[Cat_GrupoEmpresa]", "Id", Id);
        }

        /// <summary>
        /// Query basado en Id
        /// </summary>
        /// <param name="Id">Id de Cat_GrupoEmpresa</param>
        /// <returns></returns>
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere queryCreator = new CreaQuerySelectAllWhere();
            // Used by listaPorId(int). It uses the same table and column as queryObtenerPorId but
            // goes through the select-all-where builder.
            return queryCreator.setQuery("[dbo].[Cat_GrupoEmpresa]", "Id", Id);
        }

        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado queryCreator = new CreaQuerySelectPaginado();
            // Id is passed as the column argument, together with both page bounds.
            return queryCreator.setQuery("[dbo].[Cat_GrupoEmpresa]", "Id", filaInicio, filaFin);
        }
    }
}
