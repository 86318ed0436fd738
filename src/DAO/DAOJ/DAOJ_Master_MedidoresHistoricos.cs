/*
 * Reads and writes rows of the [dbo].[Master_MedidoresHistoricos] table through ADO.NET on SQL
 * Server. Each public method gets its own connection from DataAccessManager, builds its SQL text
 * with a private query method, runs it, and closes the connection in a finally block, so the
 * connection is released whether the call succeeds or throws. Inserts and updates share
 * agregarParametros, which binds the model's ten fields to named parameters. Reads fill a
 * DataTable and map each row back to a model through ValidaNullables. The text for selects and
 * deletes comes from the Crea* builders, which receive the table name, the key column and either a
 * key or a row range.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO.DAOJ
{
    public class DAOJ_Master_MedidoresHistoricos : IDAOJ_Master_MedidoresHistoricos
    {
        /// <summary>
        /// Inserts one row. The INSERT text holds only placeholders and agregarParametros supplies
        /// the values, so the model's strings never become part of the SQL text. A failure is
        /// rethrown after finally has closed the connection.
        /// </summary>
        public void agregar(MODELS.ModelosJ.MJ_Master_MedidoresHistoricos mj_master_medidoreshistoricos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string sql = queryAgregar(mj_master_medidoreshistoricos);
            try
            {
                SqlCommand cmd = new SqlCommand(sql, cnn);
                agregarParametros(cmd, mj_master_medidoreshistoricos);
                // This call relies on GetConnection1 returning an open connection, because
                // ExecuteNonQuery throws on a closed one and nothing in this method opens it.
                cmd.ExecuteNonQuery();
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
		/// Updates the row whose ID_Medidor equals the model's Id_medidor, with the same parameters
		/// as the insert. The affected-row count is ignored, so if no row matches, nothing changes
		/// and no error is raised.
		/// </summary>
		public void actualizar(MODELS.ModelosJ.MJ_Master_MedidoresHistoricos mj_master_medidoreshistoricos)
		{
            SqlConnection cnn = new DataAccessManager().GetConnection1();
			string sql = queryActualizar(mj_master_medidoreshistoricos);
            SqlCommand cmd = new SqlCommand(sql, cnn);
            agregarParametros(cmd, mj_master_medidoreshistoricos);
            try
            {
                cmd.ExecuteNonQuery();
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
		/// Returns every row of the table as new model objects, in the order the builder's SELECT
		/// yields them. An empty table gives an empty list, not null.
		/// </summary>
		public List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos> lista()
		{
		    SqlConnection cnn = new DataAccessManager().GetConnection1();
		    List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos> lista = new List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos>();
		    MODELS.ModelosJ.MJ_Master_MedidoresHistoricos item;
		    ValidaNullables validanulos = new ValidaNullables();
		    string query = querySelectAll();
		    try
		    {
		        DataTable dt = new DataTable();
		        SqlDataAdapter adaptador = new SqlDataAdapter(query, cnn);
		        adaptador.Fill(dt);
		        foreach (DataRow row in dt.Rows)
		        {
		            item = new MODELS.ModelosJ.MJ_Master_MedidoresHistoricos();
		            // Columns are read by name, so these names must match what the SELECT returns.
		            // The same ten-field mapping is repeated in obtenerPorID_Medidor and in both
		            // listaPorID_Medidor overloads, so a column change has to be made in all four
		            // places.
		            item.Id_medidor = validanulos.intd(row, "Id_Medidor");
		            item.Id_estatus = validanulos.intd(row, "Id_Estatus");
		            item.Serie_medidor = validanulos.stringd(row, "Serie_Medidor");
		            item.Fechainstalacion = validanulos.datetimev(row, "Fechainstalacion");
		            item.Fecharetiro = validanulos.datetimev(row, "Fecharetiro");
		            item.Fechainiciooperaciones = validanulos.datetimed(row, "Fechainiciooperaciones");
		            item.Fechaterminooperaciones = validanulos.datetimev(row, "Fechaterminooperaciones");
		            item.Fecharegistro = validanulos.datetimed(row, "Fecharegistro");
		            item.Idtipomedidor = validanulos.intv(row, "Idtipomedidor");
		            item.Diametromedidor = validanulos.stringd(row, "Diametromedidor");
		            lista.Add(item);
		        }
		        // The list is fixed as the return value before finally runs, so closing the
		        // connection afterwards does not affect it.
		        return lista;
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
		/// Returns the single row whose ID_Medidor matches, or null when the query yields no row or
		/// more than one. For example, ID 5 with two matching rows gives null rather than either
		/// row, so callers must check for null.
		/// </summary>
		public MODELS.ModelosJ.MJ_Master_MedidoresHistoricos obtenerPorID_Medidor(int ID_Medidor)
		{
		    SqlConnection cnn = new DataAccessManager().GetConnection1();
		    DataTable dt = new DataTable();
		    string query = queryObtenerPorID_Medidor(ID_Medidor);
		    MODELS.ModelosJ.MJ_Master_MedidoresHistoricos item = new MODELS.ModelosJ.MJ_Master_MedidoresHistoricos();
		    ValidaNullables validaNulables = new ValidaNullables();
		    try
		    {
		        SqlDataAdapter adaptador = new SqlDataAdapter(query, cnn);
		        adaptador.Fill(dt);
		        // The row count alone decides the outcome: 1 maps the row, 0 or any higher count
		        // returns null.
		        int filas = dt.Rows.Count;
		        if (dt != null && filas == 1)
		        {
		            DataRow row = dt.Rows[0];
		            item.Id_medidor = validaNulables.intd(row, "Id_Medidor");
		            item.Id_estatus = validaNulables.intd(row, "Id_Estatus");
		            item.Serie_medidor = validaNulables.stringd(row, "Serie_Medidor");
		            item.Fechainstalacion = validaNulables.datetimev(row, "Fechainstalacion");
		            item.Fecharetiro = validaNulables.datetimev(row, "Fecharetiro");
		            item.Fechainiciooperaciones = validaNulables.datetimed(row, "Fechainiciooperaciones");
		            item.Fechaterminooperaciones = validaNulables.datetimev(row, "Fechaterminooperaciones");
		            item.Fecharegistro = validaNulables.datetimed(row, "Fecharegistro");
		            item.Idtipomedidor = validaNulables.intv(row, "Idtipomedidor");
		            item.Diametromedidor = validaNulables.stringd(row, "Diametromedidor");
		        }
		        else if (filas > 1)
		        {
		            return null;
		        }
		        else if (filas < 1)
		        {
		            return null;
		        }
		        // Reached with a filled item only when exactly one row was mapped.
		        return item;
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
		/// Deletes by ID_Medidor using the text from queryElimnarPorID_Medidor. The affected-row
		/// count is discarded, so deleting an ID that is not present finishes without any signal.
		/// </summary>
		public void eliminarPorID_Medidor(int ID_Medidor)
		{
            SqlConnection cnn = new DataAccessManager().GetConnection1();
		    string sql = queryElimnarPorID_Medidor(ID_Medidor);
		    SqlCommand cmd = new SqlCommand(sql, cnn);
		    try
		    {
		        cmd.ExecuteNonQuery();
		    }
		    catch (SqlException ex)
		    {
		        // SqlException and all other exceptions both leave the method, each after finally
		        // has closed the connection.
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
		/// Returns every row for one ID_Medidor. Unlike obtenerPorID_Medidor, several matches are
		/// all kept, and no match gives an empty list instead of null.
		/// </summary>
		public List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos> listaPorID_Medidor(int ID_Medidor)
		{
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos> lista = new List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos>();
            MODELS.ModelosJ.MJ_Master_MedidoresHistoricos item;
            ValidaNullables validanulos = new ValidaNullables();
            string query = querySelectAllPorID_Medidor(ID_Medidor);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, cnn);
                adaptador.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    item = new MODELS.ModelosJ.MJ_Master_MedidoresHistoricos();
                    item.Id_medidor = validanulos.intd(row, "Id_Medidor");
                    item.Id_estatus = validanulos.intd(row, "Id_Estatus");
                    item.Serie_medidor = validanulos.stringd(row, "Serie_Medidor");
                    item.Fechainstalacion = validanulos.datetimev(row, "Fechainstalacion");
                    item.Fecharetiro = validanulos.datetimev(row, "Fecharetiro");
                    item.Fechainiciooperaciones = validanulos.datetimed(row, "Fechainiciooperaciones");
                    item.Fechaterminooperaciones = validanulos.datetimev(row, "Fechaterminooperaciones");
                    item.Fecharegistro = validanulos.datetimed(row, "Fecharegistro");
                    item.Idtipomedidor = validanulos.intv(row, "Idtipomedidor");
                    item.Diametromedidor = validanulos.stringd(row, "Diametromedidor");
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
                cnn.Close();
            }
        }
		/// <summary>
		/// This overload takes a row range, not an ID, and returns one page of the table. A call
		/// with two int arguments resolves here, and one int resolves to the ID overload.
		/// filaInicio and filaFin pass unchanged to CreaQuerySelectPaginado, with ID_Medidor as the
		/// ordering column.
		/// </summary>
		public List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos> listaPorID_Medidor(int filaInicio, int filaFin)
		{
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos> lista = new List<MODELS.ModelosJ.MJ_Master_MedidoresHistoricos>();
            MODELS.ModelosJ.MJ_Master_MedidoresHistoricos item;
            ValidaNullables validanulos = new ValidaNullables();
            string query = querySelectAllPaginadoPorID_Medidor(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, cnn);
                adaptador.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    item = new MODELS.ModelosJ.MJ_Master_MedidoresHistoricos();
                    item.Id_medidor = validanulos.intd(row, "Id_Medidor");
                    item.Id_estatus = validanulos.intd(row, "Id_Estatus");
                    item.Serie_medidor = validanulos.stringd(row, "Serie_Medidor");
                    item.Fechainstalacion = validanulos.datetimev(row, "Fechainstalacion");
                    item.Fecharetiro = validanulos.datetimev(row, "Fecharetiro");
                    item.Fechainiciooperaciones = validanulos.datetimed(row, "Fechainiciooperaciones");
                    item.Fechaterminooperaciones = validanulos.datetimev(row, "Fechaterminooperaciones");
                    item.Fecharegistro = validanulos.datetimed(row, "Fecharegistro");
                    item.Idtipomedidor = validanulos.intv(row, "Idtipomedidor");
                    item.Diametromedidor = validanulos.stringd(row, "Diametromedidor");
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
                cnn.Close();
            }
        }

		/// <summary>
		/// Dinamica de query para insertar un registro
		/// </summary>
		/// <param name="mj_master_medidoreshistoricos">Objeto MJ_Master_MedidoresHistoricos</param>
		/// <returns>Cadena del query INSERT</returns>
		private string queryAgregar(MODELS.ModelosJ.MJ_Master_MedidoresHistoricos mj_master_medidoreshistoricos)
		{
		    StringBuilder sql = new StringBuilder();
		    // No column list is given, so the ten placeholders bind by position. The table must
		    // have exactly these columns in this order, or the INSERT is rejected or puts values
		    // into the wrong columns.
		    sql.Append("INSERT INTO [dbo].[Master_MedidoresHistoricos] VALUES (");
		    sql.Append("@Id_Medidor, @Id_Estatus, @Serie_Medidor, @FechaInstalacion, @FechaRetiro, ");
		    sql.Append("@FechaInicioOperaciones, @FechaTerminoOperaciones, @FechaRegistro, @IdTipoMedidor, @DiametroMedidor)");
		    return sql.ToString();
		}

		/// <summary>
		/// Binds the same ten parameters for both INSERT and UPDATE, so every placeholder used by
		/// queryAgregar and queryActualizar must be added here with the same name. AddWithValue
		/// infers each SQL type from the runtime value, and DBNull.Value is sent as SQL NULL.
		/// </summary>
		private static void agregarParametros(SqlCommand cmd, MODELS.ModelosJ.MJ_Master_MedidoresHistoricos m)
		{
		    cmd.Parameters.AddWithValue("@Id_Medidor", valorParametro(m.Id_medidor));
		    cmd.Parameters.AddWithValue("@Id_Estatus", valorParametro(m.Id_estatus));
		    cmd.Parameters.AddWithValue("@Serie_Medidor", valorParametro(m.Serie_medidor));
		    cmd.Parameters.AddWithValue("@FechaInstalacion", valorFecha(m.Fechainstalacion));
		    cmd.Parameters.AddWithValue("@FechaRetiro", valorFecha(m.Fecharetiro));
		    cmd.Parameters.AddWithValue("@FechaInicioOperaciones", valorFecha(m.Fechainiciooperaciones));
		    cmd.Parameters.AddWithValue("@FechaTerminoOperaciones", valorFecha(m.Fechaterminooperaciones));
		    cmd.Parameters.AddWithValue("@FechaRegistro", valorFecha(m.Fecharegistro));
		    cmd.Parameters.AddWithValue("@IdTipoMedidor", valorParametro(m.Idtipomedidor));
		    cmd.Parameters.AddWithValue("@DiametroMedidor", valorParametro(m.Diametromedidor));
		}

		/// <summary>
		/// Turns a null reference into DBNull.Value, because a parameter whose Value is null counts
		/// as not supplied and the command fails. Non-null values pass through unchanged.
		/// </summary>
		private static object valorParametro(object valor)
		{
		    return valor ?? DBNull.Value;
		}

		/// <summary>
		/// Drops the time of day before sending. A value of 14:30 on some day goes out as midnight
		/// of that same day, and a missing value becomes SQL NULL. All five date columns written
		/// through here lose their time part, registration date included.
		/// </summary>
		private static object valorFecha(DateTime? fecha)
		{
		    return fecha.HasValue ? (object)fecha.Value.Date : DBNull.Value;
		}

		/// <summary>
		/// Dinamica del query para obtener objeto por llave primaria
		/// </summary>
		/// <param name="ID_Medidor">ID_Medidor de tipo Int</param>
		/// <returns>Cadena de query SELECT</returns>
		private string queryObtenerPorID_Medidor(int ID_Medidor)
		{
		    CreaQueryObtenerPor creaQuerySelect = new CreaQueryObtenerPor();
		    // The key column named here is the same one the UPDATE's WHERE uses, so a read and an
		    // update for one ID address the same rows.
		    return creaQuerySelect.setQuery("[dbo].[Master_MedidoresHistoricos]", "ID_Medidor", ID_Medidor);
		}

		/// <summary>
		/// Dinamica de query para obtener todos los registros de la tabla
		/// </summary>
		/// <returns>Cadena del query SELECT</returns>
		private string querySelectAll()
		{
		    CreaQuerySelect creaQuerySelect = new CreaQuerySelect();
		    // Only the table name is given, so the builder's query has no filter and returns every
		    // row.
		    return creaQuerySelect.setQuery("[dbo].[Master_MedidoresHistoricos]");
		}

		/// <summary>
		/// Dinamica de query para actualizar un registro
		/// </summary>
		/// <param name="mj_master_medidoreshistoricos">Objeto MJ_Master_MedidoresHistoricos</param>
		/// <returns>Cadena del query UPDATE</returns>
		private string queryActualizar(MODELS.ModelosJ.MJ_Master_MedidoresHistoricos mj_master_medidoreshistoricos)
		{
		    StringBuilder sql = new StringBuilder();
		    sql.Append("UPDATE [dbo].[Master_MedidoresHistoricos] SET ");
                // ID_Medidor is set to the same parameter the WHERE matches on, so the key keeps
                // its value while every column is still listed in SET.
                sql.Append("ID_Medidor = @Id_Medidor, ");
                sql.Append("ID_Estatus = @Id_Estatus, ");
                sql.Append("Serie_Medidor = @Serie_Medidor, ");
                sql.Append("FechaInstalacion = @FechaInstalacion, ");
                sql.Append("FechaRetiro = @FechaRetiro, ");
                sql.Append("FechaInicioOperaciones = @FechaInicioOperaciones, ");
                sql.Append("FechaTerminoOperaciones = @FechaTerminoOperaciones, ");
                sql.Append("FechaRegistro = @FechaRegistro, ");
                sql.Append("IdTipoMedidor = @IdTipoMedidor, ");
                sql.Append("DiametroMedidor = @DiametroMedidor");
                // The WHERE reuses @Id_Medidor, so one bound parameter serves both places. With
                // Id_medidor 7, the statement rewrites the row whose ID_Medidor is 7.
                sql.Append(" WHERE ID_Medidor = @Id_Medidor");
		    return sql.ToString();
		}

		/// <summary>
		/// Dinamica de query para eliminar registros por llave primaria
		/// </summary>
		/// <param name="ID_Medidor">ID_Medidor de tipo Int</param>
		/// <returns>Cadena del query DELETE</returns>
		private string queryElimnarPorID_Medidor(int ID_Medidor)
		{
		    CreaQueryEliminar creaQueryEliminar = new CreaQueryEliminar();
		    // The delete uses the same table and key column as the lookup, so a deleted ID no
		    // longer appears in obtenerPorID_Medidor or listaPorID_Medidor.
		    return creaQueryEliminar.setQuery("[dbo].[Master_MedidoresHistoricos]", "ID_Medidor", ID_Medidor);
		}

		/// <summary>
		/// Dinamica de query para obtener todos los registros que pertenecen a la llave primaria
		/// </summary>
		/// <param name="ID_Medidor">ID_Medidor de tipo Int</param>
		/// <returns>Cadena del query SELECT</returns>
		private string querySelectAllPorID_Medidor(int ID_Medidor)
		{
		    CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
		    // This builder gets the same table, column and key as the single-row lookup, but its
		    // result is read as a list, so multiple matches are allowed.
		    return creaQuerySelectAllWhere.setQuery("[dbo].[Master_MedidoresHistoricos]", "ID_Medidor", ID_Medidor);
		}

		/// <summary>
		/// Dinamica de query que obtiene un rango de registros ordenados por la llave primaria
		/// </summary>
		/// <param name="filaInicio">Fila de inicio del rango de registros</param>
		/// <param name="filaFin">Fila final del rango de registros</param>
		/// <returns>Cadena del query SELECT</returns>
		private string querySelectAllPaginadoPorID_Medidor(int filaInicio, int filaFin)
		{
		    CreaQuerySelectPaginado creaQuerySelectPaginado = new CreaQuerySelectPaginado();
		    // The range bounds go to the builder exactly as the caller passed them, with
		    // ID_Medidor named as the ordering column, so the pages follow the key order.
		    return creaQuerySelectPaginado.setQuery("[dbo].[Master_MedidoresHistoricos]", "ID_Medidor", filaInicio, filaFin);
		}
	}
}
