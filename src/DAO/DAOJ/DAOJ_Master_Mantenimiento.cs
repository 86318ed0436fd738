/*
 * Reads and writes rows of the Master_Mantenimiento table in SQL Server and maps them to
 * MJ_Master_Mantenimiento models, or to MJ_Master_MantenimientoDatosGrales for one joined report.
 * Every method that touches the database takes a fresh connection from
 * DataAccessManager.GetConnection1, builds its SQL (mostly through the query methods in the region
 * at the bottom), runs it, and closes the connection in a finally block, so no state lives between
 * calls. Writes go through ExecuteNonQuery, and the insert and both updates are bound by
 * agregarParametros. Reads fill a DataTable with SqlDataAdapter and copy each row column by column
 * through ValidaNullables. Errors are rethrown to the caller after the connection is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DAO;
using System.Windows;
using DAO.DAOJ;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
	/// <summary>
	/// Implements IDAOJ_Master_Mantenimiento and has no fields. Calls therefore do not depend on
	/// one another or on call order, and each method works only with its own local connection,
	/// command and table.
	/// </summary>
	public class DAOJ_Master_Mantenimiento : IDAOJ_Master_Mantenimiento
	{
		
		/// <summary>
		/// Inserts one row holding all ten model values. The SQL text from queryAgregar carries
		/// only @-placeholders, and agregarParametros fills each of them from the model. The column
		/// list there and the parameter names here must stay in step: a placeholder with no
		/// matching parameter makes the server reject the command.
		/// </summary>
		public void agregar(MJ_Master_Mantenimiento mj_master_mantenimiento)
		{
			// The connection is local to this call and is closed in the finally block whether the
			// insert succeeds or throws.
			SqlConnection cnn = new DataAccessManager().GetConnection1();
            String query = queryAgregar(mj_master_mantenimiento);
            try
            {
                SqlCommand myCommand = new SqlCommand(query, cnn);
                agregarParametros(myCommand, mj_master_mantenimiento);
                myCommand.ExecuteNonQuery();
            }
            catch
            {
                // The catch adds no handling. The exception, for example a constraint violation
                // reported by the server, reaches the caller unchanged after finally has closed
                // the connection.
                throw;
            }
            finally
            {
                cnn.Close();
            }
		}

        /// <summary>
        /// Overwrites every column of the rows whose IdUM equals the model's Idum. The WHERE clause
        /// filters only on IdUM, so if the table holds several maintenance rows for one IdUM, all
        /// of them receive the same values, including the same FechaMantenimiento.
        /// actualizarPorIdumFecha narrows the match to one date. IdUM is set to the value it is
        /// matched on, so it cannot change here.
        /// </summary>
        public void actualizar(MJ_Master_Mantenimiento mj_master_mantenimiento)
		{
			SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_master_mantenimiento);
            SqlCommand myCommand = new SqlCommand(query, cnn);
            agregarParametros(myCommand, mj_master_mantenimiento);
            try
            {
                myCommand.ExecuteNonQuery();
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
        /// Returns every row of the table, with no filter and no ordering given here. An empty
        /// table yields an empty list, never null. Each row becomes a new model instance, so
        /// editing one element does not affect another.
        /// </summary>
        public List<MJ_Master_Mantenimiento> lista()
		{
			var cnn = new DataAccessManager().GetConnection1();
			List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
			MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            // Cells are read by column name through these helpers. How a DBNull cell becomes a
            // model value is decided inside ValidaNullables, not in this class.
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAll();
			try
			{
				DataTable dT = new DataTable();
				// Fill opens and closes the connection itself only when it finds it closed. Either
				// way, the whole result set is loaded into memory before mapping starts, so a
				// large table costs one DataTable of that size.
				SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
				dA.Fill(dT);
				foreach (DataRow row in dT.Rows)
				{
					modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    // The same ten columns are copied with the same helpers in every list method
                    // and in both single-row lookups. A new column must therefore be added to each
                    // mapping block, to agregarParametros, and to the insert and update texts.
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    // The table column is spelled Tpo_Evento while the property is Tipo_evento.
                    // The read must use the column spelling, as it does in every mapping block of
                    // this class.
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
				}
				// Returning inside try still runs finally, so the connection is closed after the
				// list has been built.
				return listaMaster_Mantenimiento;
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
        /// Returns all rows whose Idprestadora column equals idPrestadora, using the text from
        /// querySelectAllPorIdPrestadora. An id with no rows gives an empty list, not null.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorIdPrestadora(int idPrestadora)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAllPorIdPrestadora(idPrestadora);
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Returns all rows with the given Tpo_Evento value. The report query further down labels 2
        /// and 3 as card changes and any other value as a meter change, which shows the values this
        /// column takes there.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorTipoEvento(int tipoEvento)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAllPorTipoEvento(tipoEvento);
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Filters on Tpo_Evento and FechaMantenimiento through CreaQueryListaPorDosVariables.
        /// Whether the date is compared with its time part or by whole day is set by that builder.
        /// The DatosGenerales report below casts to date explicitly instead.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorTipoEventoyFechaMantenimiento(int tipoEvento, DateTime fechaMantenimiento)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAllPorTipoEventoyFechaMantenimiento(tipoEvento, fechaMantenimiento);
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Combines three filters by appending to the Idprestadora query. The text from
        /// querySelectAllPorIdPrestadora must therefore end in a condition that accepts further AND
        /// clauses. Only the year of fechaMantenimiento is used, so any date in year Y returns that
        /// provider's events of that type for all of Y. For example, tipoEvento 2 and IdPrestadora
        /// 7 end the query with AND Tpo_Evento= 2 AND YEAR(FechaMantenimiento)= Y.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorTipoEventoIdPrestadorayFechaMantenimiento(int tipoEvento, int IdPrestadora, DateTime fechaMantenimiento)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            // Month, day and time of the argument are dropped here; the filter below works on the
            // calendar year only.
            int year = fechaMantenimiento.Year;
            string query = querySelectAllPorIdPrestadora(IdPrestadora);
            // Both values are integers, written into the SQL text as plain digits without quotes.
            // A change to this line therefore changes the query that the finally-protected block
            // runs.
            query += " AND Tpo_Evento= " + tipoEvento.ToString() + " AND YEAR(FechaMantenimiento)= " + year;
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Fetches rows for two event types on one maintenance date.
        /// querySelectAllPorCambiodeTarjetayFechaMantenimiento passes Tpo_Evento twice to the
        /// three-variable builder, and that builder decides how the two conditions are joined. The
        /// DatosGenerales variant below states the same request in its own SQL, with an explicit
        /// OR.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorCambiodeTarjetayFechaMantenimiento(int tipoEvento1, int tipoEvento2, DateTime fechaMantenimiento)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAllPorCambiodeTarjetayFechaMantenimiento(tipoEvento1, tipoEvento2, fechaMantenimiento);
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Builds its SQL inline instead of through the query region. It joins the maintenance row
        /// to VW_DATOSGENERALES_ACTIVOSconPrestadora on IdUM for the meter serial number, and to
        /// Cat_Estatus for the status description. Both are inner joins, so a row whose IdUM is
        /// absent from the view, or whose ID_Estatus is absent from the catalog, is left out rather
        /// than returned with blank text.
        /// </summary>
        public List<MJ_Master_MantenimientoDatosGrales> listaPorCambiodeTarjetayFechaMantenimientoDatosGenerales(int tipoEvento1, int tipoEvento2, DateTime fechaMantenimiento)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_MantenimientoDatosGrales> listaMaster_MantenimientoDatosGrales = new List<MJ_Master_MantenimientoDatosGrales>();
            MJ_Master_MantenimientoDatosGrales modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            // The CASE column, aliased Tipo_Evento, turns the numeric Tpo_Evento into a label. 2
            // gives 'Cambio de Tarjeta', 3 gives 'Cambio de Tarjeta de Unidad de Transmisión', and
            // every other value, NULL included, falls to 'Cambio de Medidor'. The alias differs
            // from Tpo_Evento by one letter, and both are read below for different properties.
            string query = "Select MM.IdUM,MM.FechaMantenimiento,MM.Tpo_Evento, MM.FechaRegistro,MM.UsuarioCambio,MM.Fechacambio, CASE WHEN MM.Tpo_Evento= 2 THEN 'Cambio de Tarjeta' WHEN MM.Tpo_Evento= 3 THEN 'Cambio de Tarjeta de Unidad de Transmisión' ELSE 'Cambio de Medidor' END Tipo_Evento,MM.Lectura_Inicial, MM.Lectura_Final ,MM.ID_Estatus, CE.Descripcion,MM.Idprestadora,VWD.Serie_Medidor " +
                " from [dbo].[Master_Mantenimiento]  MM inner join VW_DATOSGENERALES_ACTIVOSconPrestadora  VwD on MM.IdUM= vwd.IdUM inner join Cat_Estatus ce on ce.ID_Estatus= mm.ID_Estatus ";
            // The parentheses keep the OR apart from the date condition appended next. With
            // tipoEvento1 2 and tipoEvento2 3 the clause reads where (Tpo_Evento = 2 or Tpo_Evento
            // = 3). Passing the same value twice simply selects one event type.
            query += " where (Tpo_Evento  = " + tipoEvento1 + " or Tpo_Evento  =" + tipoEvento2 + ") ";
            // Casting FechaMantenimiento to date drops its time part, so every event on that
            // calendar day matches whatever its hour. The argument is written as a quoted
            // yyyy-MM-dd literal, so its own time part is ignored too.
            query += " and cast(FechaMantenimiento as date) = '" + fechaMantenimiento.ToString("yyyy-MM-dd") + "' ";
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_MantenimientoDatosGrales();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    // Three extra fields come from the joined columns: Serie_Medidor from the
                    // view, the CASE alias Tipo_Evento as the event label, and Descripcion from
                    // Cat_Estatus.
                    modeloMaster_Mantenimiento.NoSerie = validaNuloSuccees.stringd(row, "Serie_Medidor");
                    modeloMaster_Mantenimiento.DescripcionEvento = validaNuloSuccees.stringd(row, "Tipo_Evento");
                    modeloMaster_Mantenimiento.DescripcionEstatus = validaNuloSuccees.stringd(row, "Descripcion");
                    listaMaster_MantenimientoDatosGrales.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_MantenimientoDatosGrales;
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
        /// Same request as listaPorCambiodeTarjetayFechaMantenimiento with an Idprestadora filter
        /// added. It is built by the four-variable builder with Tpo_Evento given twice, and returns
        /// plain models without the joined text.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorCambiodeTarjetayFechaMantenimientoIdPrestadora(int tipoEvento1, int tipoEvento2, DateTime fechaMantenimiento, int idPrestadora)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAllPorCambiodeTarjetayFechaMantenimientoIdPrestadora(tipoEvento1, tipoEvento2, fechaMantenimiento, idPrestadora);
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Returns one model only when exactly one row has this IdUM. Zero rows and several rows
        /// both return null, so a caller cannot tell a missing IdUM from one with many dates. For
        /// an IdUM with several maintenance dates, obtenrPorIdUmFecha or listaPorIdUM give a usable
        /// answer.
        /// </summary>
        public MJ_Master_Mantenimiento obtenerPorIdUM(Int32 IdUM)
		{
			var cnn = new DataAccessManager().GetConnection1();
			DataTable dT = new DataTable();
            string query = queryObtenerPorIdUM(IdUM);
			MJ_Master_Mantenimiento mj_master_mantenimiento = new MJ_Master_Mantenimiento();
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            try
			{
				SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
				dA.Fill(dT);
				int contarRegistros = dT.Rows.Count;

				// dT was created above and cannot be null here, so the test comes down to
				// contarRegistros == 1. With one row the model is filled. Otherwise one of the
				// branches below returns null, so the final return is reached only with a filled
				// model.
				if (dT != null && contarRegistros == 1)
				{
					DataRow row = dT.Rows[0];
                    mj_master_mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    mj_master_mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    mj_master_mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    mj_master_mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    mj_master_mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    mj_master_mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    mj_master_mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    mj_master_mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    mj_master_mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    mj_master_mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
				}
				else
				{
					if (contarRegistros > 1)
					{
						return null;
					}
					else if (contarRegistros < 1)
					{
						return null;
					}
				}
				return mj_master_mantenimiento;               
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
        /// Deletes through the statement from queryElimnarPorIdUM, which is built on the IdUM
        /// column alone. The row count from ExecuteNonQuery is not checked, so an IdUM with no rows
        /// deletes nothing and raises no error.
        /// </summary>
        public void eliminarPorIdUM(Int32 IdUM)
		{
			var cnn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorIdUM(IdUM);
            SqlCommand myCommand = new SqlCommand(query, cnn);
			try
			{
				myCommand.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{

                // A SqlException, such as a foreign-key conflict, is caught first and rethrown.
                // Any other exception goes to the general catch below and is rethrown as is. Both
                // paths close the connection in finally.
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
        /// Returns every maintenance row for one IdUM. It is the list form of obtenerPorIdUM and
        /// does not reject the case of several rows.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorIdUM(Int32 IdUM)
        {
			var cnn = new DataAccessManager().GetConnection1();
			List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
			MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAllPorIdUM(IdUM);
			try
			{
				DataTable dT = new DataTable();
				SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
				dA.Fill(dT);
				foreach (DataRow row in dT.Rows)
				{
					modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
				}
				return listaMaster_Mantenimiento;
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
        /// Overload that takes a row window rather than an IdUM. filaInicio and filaFin go to
        /// CreaQuerySelectPaginado together with IdUM as the column name, and that builder decides
        /// whether the bounds are inclusive and how rows are ordered.
        /// </summary>
        public List<MJ_Master_Mantenimiento> listaPorIdUM(Int32 filaInicio, Int32 filaFin)
        {
			var cnn = new DataAccessManager().GetConnection1();
			List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
			MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdUM(filaInicio, filaFin);
			try
			{
				DataTable dT = new DataTable();
				SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
				dA.Fill(dT);
				foreach (DataRow row in dT.Rows)
				{
					modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
					modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row,"Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row,"Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row,"Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row,"Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row,"Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row,"Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row,"Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row,"Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row,"Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
				}
				return listaMaster_Mantenimiento;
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
        /// Looks up the row matching both IdUM and FechaMantenimiento, with the same rule as
        /// obtenerPorIdUM. Exactly one row gives a filled model; none or several give null. The
        /// text comes from queryObtenerPorIdUMFecha.
        /// </summary>
        public MJ_Master_Mantenimiento obtenrPorIdUmFecha(int idUm, DateTime fecha)
        {
            var cnn = new DataAccessManager().GetConnection1();
            DataTable dT = new DataTable();
            string query = queryObtenerPorIdUMFecha(idUm, fecha);
            MJ_Master_Mantenimiento mj_master_mantenimiento = new MJ_Master_Mantenimiento();
            ValidaNullables validaNuloSuccees = new ValidaNullables();


            try
            {
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                int contarRegistros = dT.Rows.Count;

                if (dT != null && contarRegistros == 1)
                {
                    DataRow row = dT.Rows[0];
                    mj_master_mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    mj_master_mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    mj_master_mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    mj_master_mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    mj_master_mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    mj_master_mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    mj_master_mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    mj_master_mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    mj_master_mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    mj_master_mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                }
                else
                {
                    if (contarRegistros > 1)
                    {
                        return null;
                    }
                    else if (contarRegistros < 1)
                    {
                        return null;
                    }
                }
                return mj_master_mantenimiento;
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
        /// Updates the row identified by IdUM and FechaMantenimiento. Both key values come from the
        /// same model that supplies the new values, so this method cannot move a record to another
        /// IdUM or date. Changing Fechamantenimiento on the model makes the WHERE look for the new
        /// date. Zero matched rows are not reported, since the count from ExecuteNonQuery is
        /// discarded.
        /// </summary>
        public void actualizarPorIdumFecha(MJ_Master_Mantenimiento mj_master_mantenimiento)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizarPorIdUmFecha(mj_master_mantenimiento);
            SqlCommand myCommand = new SqlCommand(query, cnn);
            agregarParametros(myCommand, mj_master_mantenimiento);
            try
            {
                myCommand.ExecuteNonQuery();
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
        /// Removes the rows matching both IdUM and FechaMantenimiento, using the statement from
        /// CreaQueryEliminarLista. As in eliminarPorIdUM, both exception kinds are rethrown after
        /// the connection is closed, and an unmatched key deletes nothing without error.
        /// </summary>
        public void eliminarPorIdUMFecha(int idum, DateTime fecha)
        {
            var cnn = new DataAccessManager().GetConnection1();
            string query = queryEliminarPorIdumFecha(idum, fecha);
            SqlCommand myCommand = new SqlCommand(query, cnn);
            try
            {
                myCommand.ExecuteNonQuery();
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
        /// Returns one IdUM's rows whose FechaMantenimiento falls in the given year and month. Both
        /// are passed as plain integers to CreaQueryPorVariableMes. No check on anio or mes happens
        /// here, so an out-of-range month reaches the builder unchanged.
        /// </summary>
        public List<MJ_Master_Mantenimiento> manteniminetosDelMesPorIdUM(int idum, int anio, int mes)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();

            string query = queryMantenimientosPorMes(idum,anio,mes);

            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Returns one IdUM's rows with FechaMantenimiento between fechaInicial and fechaFinal.
        /// CreaQueryPorValiableEntreDosFechas defines whether the ends are inclusive. Dates passed
        /// in reverse order are not swapped here.
        /// </summary>
        public List<MJ_Master_Mantenimiento> mantenimientosPorIdUmEntreFechas(int idum, DateTime fechaInicial, DateTime fechaFinal)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();

            string query = queryPorIdUMEntreFechas(idum, fechaInicial, fechaFinal);

            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
        /// Returns the rows of every IdUM whose FechaMantenimiento equals fecha. The comparison
        /// comes from CreaQuerySelectAllWhere with the full DateTime, not from a date cast like the
        /// report method above, so the result depends on how that builder renders the time part.
        /// </summary>
        public List<MJ_Master_Mantenimiento> mantenimientosPorDia(DateTime fecha)
        {
            var cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Mantenimiento> listaMaster_Mantenimiento = new List<MJ_Master_Mantenimiento>();
            MJ_Master_Mantenimiento modeloMaster_Mantenimiento;
            ValidaNullables validaNuloSuccees = new ValidaNullables();
            string query = queryListaPorFecha(fecha);
            try
            {
                DataTable dT = new DataTable();
                SqlDataAdapter dA = new SqlDataAdapter(query, cnn);
                dA.Fill(dT);
                foreach (DataRow row in dT.Rows)
                {
                    modeloMaster_Mantenimiento = new MJ_Master_Mantenimiento();
                    modeloMaster_Mantenimiento.Idum = validaNuloSuccees.intd(row, "Idum");
                    modeloMaster_Mantenimiento.Fechamantenimiento = validaNuloSuccees.datetimed(row, "Fechamantenimiento");
                    modeloMaster_Mantenimiento.Tipo_evento = validaNuloSuccees.intd(row, "Tpo_Evento");
                    modeloMaster_Mantenimiento.Lectura_inicial = validaNuloSuccees.intv(row, "Lectura_Inicial");
                    modeloMaster_Mantenimiento.Lectura_final = validaNuloSuccees.intv(row, "Lectura_Final");
                    modeloMaster_Mantenimiento.Fecharegistro = validaNuloSuccees.datetimed(row, "Fecharegistro");
                    modeloMaster_Mantenimiento.Usuariocambio = validaNuloSuccees.stringd(row, "Usuariocambio");
                    modeloMaster_Mantenimiento.Fechacambio = validaNuloSuccees.datetimev(row, "Fechacambio");
                    modeloMaster_Mantenimiento.Id_estatus = validaNuloSuccees.intv(row, "Id_Estatus");
                    modeloMaster_Mantenimiento.Idprestadora = validaNuloSuccees.intv(row, "Idprestadora");
                    listaMaster_Mantenimiento.Add(modeloMaster_Mantenimiento);
                }
                return listaMaster_Mantenimiento;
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
      
	#region querys (Metodo que genera las consultas a ejecutar)
		/// <summary>
		/// Produces a fixed text with no values in it. The model argument is not read, because
		/// every value arrives later through agregarParametros. The column list and the VALUES list
		/// must keep the same order and count, ten each.
		/// </summary>
		private String queryAgregar(MJ_Master_Mantenimiento mj_master_mantenimiento)
		{
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append("INSERT INTO [dbo].[Master_Mantenimiento] ");
            sBuilder.Append("(IdUM, FechaMantenimiento, Tpo_Evento, Lectura_Inicial, Lectura_Final, FechaRegistro, UsuarioCambio, FechaCambio, ID_Estatus, IdPrestadora) ");
            sBuilder.Append("VALUES (@IdUM, @FechaMantenimiento, @Tpo_Evento, @Lectura_Inicial, @Lectura_Final, @FechaRegistro, @UsuarioCambio, @FechaCambio, @ID_Estatus, @IdPrestadora)");
            return sBuilder.ToString();
		}

        /// <summary>
        /// Binds the ten placeholders used by queryAgregar, queryActualizar and
        /// queryActualizarPorIdUmFecha. Each value is boxed to object and replaced with
        /// DBNull.Value when that gives null. ADO.NET does not send a parameter whose Value is
        /// null, so without the replacement the server would report it as not supplied.
        /// AddWithValue infers the SQL type from the runtime type of each value.
        /// </summary>
        private void agregarParametros(SqlCommand command, MJ_Master_Mantenimiento mj_master_mantenimiento)
        {
            // A property of non-nullable value type never boxes to null. The ?? branch therefore
            // takes effect only for a null string or a nullable without a value.
            command.Parameters.AddWithValue("@IdUM", (object)mj_master_mantenimiento.Idum ?? DBNull.Value);
            command.Parameters.AddWithValue("@FechaMantenimiento", (object)mj_master_mantenimiento.Fechamantenimiento ?? DBNull.Value);
            command.Parameters.AddWithValue("@Tpo_Evento", (object)mj_master_mantenimiento.Tipo_evento ?? DBNull.Value);
            command.Parameters.AddWithValue("@Lectura_Inicial", (object)mj_master_mantenimiento.Lectura_inicial ?? DBNull.Value);
            command.Parameters.AddWithValue("@Lectura_Final", (object)mj_master_mantenimiento.Lectura_final ?? DBNull.Value);
            command.Parameters.AddWithValue("@FechaRegistro", (object)mj_master_mantenimiento.Fecharegistro ?? DBNull.Value);
            command.Parameters.AddWithValue("@UsuarioCambio", (object)mj_master_mantenimiento.Usuariocambio ?? DBNull.Value);
            command.Parameters.AddWithValue("@FechaCambio", (object)mj_master_mantenimiento.Fechacambio ?? DBNull.Value);
            command.Parameters.AddWithValue("@ID_Estatus", (object)mj_master_mantenimiento.Id_estatus ?? DBNull.Value);
            command.Parameters.AddWithValue("@IdPrestadora", (object)mj_master_mantenimiento.Idprestadora ?? DBNull.Value);
        }
        
        /// <summary>
        /// Builds the single-row lookup by passing the table name, the key column IdUM and the
        /// value to CreaQueryObtenerPor.
        /// </summary>
        private String queryObtenerPorIdUM(Int32 IdUM)
		{
            CreaQueryObtenerPor qObtener = new CreaQueryObtenerPor();
            return qObtener.setQuery("[dbo].[Master_Mantenimiento]", "IdUM", IdUM);
        }
		
		/// <summary>
		/// Unfiltered select of the whole table, used by lista.
		/// </summary>
		private String querySelectAll()
		{
            CreaQuerySelect qSelect = new CreaQuerySelect();
            return qSelect.setQuery("[dbo].[Master_Mantenimiento]");
		}
		
		private String queryActualizar(MJ_Master_Mantenimiento mj_master_mantenimiento)
		{
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append("UPDATE [dbo].[Master_Mantenimiento] SET ");
            sBuilder.Append("IdUM = @IdUM, FechaMantenimiento = @FechaMantenimiento, Tpo_Evento = @Tpo_Evento, Lectura_Inicial = @Lectura_Inicial, Lectura_Final = @Lectura_Final, ");
            sBuilder.Append("FechaRegistro = @FechaRegistro, UsuarioCambio = @UsuarioCambio, FechaCambio = @FechaCambio, ID_Estatus = @ID_Estatus, IdPrestadora = @IdPrestadora ");
            sBuilder.Append("WHERE IdUM = @IdUM");
            return sBuilder.ToString();
		}
		
		/// <summary>
		/// Delete statement keyed on the IdUM column, used by eliminarPorIdUM.
		/// </summary>
		private String queryElimnarPorIdUM(Int32 IdUM)
		{
            CreaQueryEliminar qEliminar = new CreaQueryEliminar();
            return qEliminar.setQuery("[dbo].[Master_Mantenimiento]", "IdUM", IdUM);
   		}
        /// <summary>
        /// Filter on IdUM for listaPorIdUM. It shares CreaQuerySelectAllWhere with the
        /// Idprestadora, Tpo_Evento and date filters below, which differ only in column name and
        /// value.
        /// </summary>
        private String querySelectAllPorIdUM(Int32 IdUM)
		{
            CreaQuerySelectAllWhere qSelectAllWhere = new CreaQuerySelectAllWhere();
            return qSelectAllWhere.setQuery("[dbo].[Master_Mantenimiento]", "IdUM", IdUM);
   		}

        /// <summary>
        /// listaPorTipoEventoIdPrestadorayFechaMantenimiento extends the text produced here with
        /// extra AND conditions, so changing this builder call changes that method's SQL too.
        /// </summary>
        private String querySelectAllPorIdPrestadora(Int32 idPrestadora)
        {
            CreaQuerySelectAllWhere qSelectAllWhere = new CreaQuerySelectAllWhere();
            return qSelectAllWhere.setQuery("[dbo].[Master_Mantenimiento]", "Idprestadora", idPrestadora);
        }

        /// <summary>
        /// Filter on the event type column, whose name is spelled Tpo_Evento in the table.
        /// </summary>
        private String querySelectAllPorTipoEvento(Int32 tipoEvento)
        {
            CreaQuerySelectAllWhere qSelectAllWhere = new CreaQuerySelectAllWhere();
            return qSelectAllWhere.setQuery("[dbo].[Master_Mantenimiento]", "Tpo_Evento", tipoEvento);
        }

		/// <summary>
		/// Passes the paging window to CreaQuerySelectPaginado, with IdUM as the column name.
		/// </summary>
		private String querySelectAllPaginadoPorIdUM(Int32 filaInicio, Int32 filaFin)
		{
            CreaQuerySelectPaginado qSelectPaginado = new CreaQuerySelectPaginado();
            return qSelectPaginado.setQuery("[dbo].[Master_Mantenimiento]", "IdUM", filaInicio, filaFin);			
		}

        /// <summary>
        /// Assembles a two-condition lookup step by step. setTable names the table, where adds IdUM
        /// and AND adds FechaMantenimiento, and only then does setQuery render the text.
        /// </summary>
        private String queryObtenerPorIdUMFecha(int idUm, DateTime fecha)
        {
            CreaQueryObtenerPorLista qObtenerPorLista = new CreaQueryObtenerPorLista();
            qObtenerPorLista.setTable("[dbo].[Master_Mantenimiento]");
            qObtenerPorLista.where("IdUM", idUm);
            qObtenerPorLista.AND("FechaMantenimiento", fecha);
            return qObtenerPorLista.setQuery();
        }

        private String queryActualizarPorIdUmFecha(MJ_Master_Mantenimiento mj_master_mantenimiento)
        {
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append("UPDATE [dbo].[Master_Mantenimiento] SET ");
            sBuilder.Append("IdUM = @IdUM, FechaMantenimiento = @FechaMantenimiento, Tpo_Evento = @Tpo_Evento, Lectura_Inicial = @Lectura_Inicial, Lectura_Final = @Lectura_Final, ");
            sBuilder.Append("FechaRegistro = @FechaRegistro, UsuarioCambio = @UsuarioCambio, FechaCambio = @FechaCambio, ID_Estatus = @ID_Estatus, IdPrestadora = @IdPrestadora ");
            sBuilder.Append("WHERE IdUM = @IdUM AND FechaMantenimiento = @FechaMantenimiento");
            return sBuilder.ToString();
        }


        /// <summary>
        /// Builds the two-condition delete: where and and are called before setQuery receives the
        /// table name. The third argument of and is passed as true; its meaning is defined by
        /// CreaQueryEliminarLista.
        /// </summary>
        private String queryEliminarPorIdumFecha(int idum, DateTime fecha)
        {
            CreaQueryEliminarLista qEliminar = new CreaQueryEliminarLista();
            qEliminar.where("IdUM", idum);
            qEliminar.and("FechaMantenimiento", fecha, true);
            return qEliminar.setQuery("[dbo].[Master_Mantenimiento]");
        }

        /// <summary>
        /// Hands CreaQueryPorVariableMes the table, the IdUM column and value, and the date column
        /// with the year and month.
        /// </summary>
        private String queryMantenimientosPorMes(int idum, int anio, int mes)
        {
            CreaQueryPorVariableMes qPorVarioableMes = new CreaQueryPorVariableMes();
            return qPorVarioableMes.setQuery("[dbo].[Master_Mantenimiento]", "IdUM", idum, "FechaMantenimiento", anio, mes);
        }

        /// <summary>
        /// Public, unlike its neighbours, so a caller can get the between-dates SQL text without
        /// running it. The arguments reach CreaQueryPorValiableEntreDosFechas in this order: table,
        /// IdUM column and value, date column, start, end.
        /// </summary>
        public String queryPorIdUMEntreFechas(int idum, DateTime fechaInicial, DateTime fechaFinal)
        {
            CreaQueryPorValiableEntreDosFechas qEntreDosFechas = new CreaQueryPorValiableEntreDosFechas();
            return qEntreDosFechas.setQuery("[dbo].[Master_Mantenimiento]", "IdUM", idum, "FechaMantenimiento", fechaInicial, fechaFinal);
        }

        /// <summary>
        /// Equality filter on FechaMantenimiento with a DateTime value, used by
        /// mantenimientosPorDia.
        /// </summary>
        private String queryListaPorFecha(DateTime fecha)
        {
            CreaQuerySelectAllWhere qSelect = new CreaQuerySelectAllWhere();
            return qSelect.setQuery("[dbo].[Master_Mantenimiento]", "FechaMantenimiento", fecha);
        }
        
        /// <summary>
        /// Two-variable filter on Tpo_Evento and FechaMantenimiento, used by
        /// listaPorTipoEventoyFechaMantenimiento.
        /// </summary>
        private String querySelectAllPorTipoEventoyFechaMantenimiento(int tipoEvento,DateTime fechaMantenimiento)
        {
            CreaQueryListaPorDosVariables qSelect = new CreaQueryListaPorDosVariables();
            return qSelect.setQuery("[dbo].[Master_Mantenimiento]", "Tpo_Evento", tipoEvento, "FechaMantenimiento", fechaMantenimiento);
        }

        /// <summary>
        /// Hands Tpo_Evento, Idprestadora and FechaMantenimiento with their values to
        /// CreaQueryListaPorTresVariables. The date goes in whole, unlike the year-only filter that
        /// listaPorTipoEventoIdPrestadorayFechaMantenimiento appends itself.
        /// </summary>
        private String querySelectAllPorTipoEventoIdPrestadorayFechaMantenimiento(int tipoEvento, int idPrestadora, DateTime fechaMantenimiento)
        {
            CreaQueryListaPorTresVariables qSelect = new CreaQueryListaPorTresVariables();
            return qSelect.setQuery("[dbo].[Master_Mantenimiento]", "Tpo_Evento", tipoEvento, "Idprestadora", idPrestadora, "FechaMantenimiento", fechaMantenimiento);
        }

        /// <summary>
        /// Uses the three-variable builder with Tpo_Evento as both the first and the second column,
        /// so two event types and one date make up the filter.
        /// </summary>
        private string querySelectAllPorCambiodeTarjetayFechaMantenimiento(int tipoEvento1,int tipoEvento2, DateTime fechaMantenimiento)
        {
            CreaQueryListaPorTresVariables qSelect = new CreaQueryListaPorTresVariables();
            return qSelect.setQuery("[dbo].[Master_Mantenimiento]", "Tpo_Evento", tipoEvento1, "Tpo_Evento", tipoEvento2, "FechaMantenimiento", fechaMantenimiento);
        }

        /// <summary>
        /// Four-variable form, given in the order the builder receives them: the two event types,
        /// then the date, then Idprestadora.
        /// </summary>
        private string querySelectAllPorCambiodeTarjetayFechaMantenimientoIdPrestadora(int tipoEvento1, int tipoEvento2, DateTime fechaMantenimiento,int idPrestadora)
        {
            CreaQueryListaPorCuatroVariables qSelect = new CreaQueryListaPorCuatroVariables();
            return qSelect.setQuery("[dbo].[Master_Mantenimiento]", "Tpo_Evento", tipoEvento1, "Tpo_Evento", tipoEvento2, "FechaMantenimiento", fechaMantenimiento,"Idprestadora",idPrestadora);
        }
		#endregion
			}
}
