/*
 * Reads rows of the VW_MASTER_INSTALACIONES view into MJ_VW_MASTER_INSTALACIONES models, either as
 * filtered lists or as a single record looked up by Id. Each public reader asks a private helper
 * for SQL text made by a query-builder class. It then fills a DataTable through a SqlDataAdapter
 * on a connection from DataAccessManager and copies every column into a new model through
 * ValidaNullables helpers. No state is shared between calls, because every method creates its own
 * connection, table and helper objects, so the readers can be called in any order.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO.DAOJ
{
	/// <summary>
	/// Holds no fields, so one instance can serve any number of calls; each call builds and
	/// releases its own connection.
	/// </summary>
	public class DAOJ_VW_MASTER_INSTALACIONES
	{
		#region Metodos

		/// <summary>
		/// Returns only the rows picked by the setQueryConUnSoloCampoNulo query on IDSUPERVISOR,
		/// not the whole view, as one model per row in the order the database returns them. An
		/// empty result gives an empty list, not null.
		/// </summary>
		public List<MJ_VW_MASTER_INSTALACIONES> lista()
		{
			// The connection starts closed. SqlDataAdapter.Fill opens it if needed and closes it
			// again when it opened it itself, and the finally below still closes it if converting
			// a row throws.
			SqlConnection connection = new DataAccessManager().GetConnection1();
			List<MJ_VW_MASTER_INSTALACIONES> list = new List<MJ_VW_MASTER_INSTALACIONES>();
            MJ_VW_MASTER_INSTALACIONES model;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllConIdSupervisorNulo();

			try
			{
				DataTable dt = new DataTable();
				SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
				adapter.Fill(dt);

				foreach (DataRow row in dt.Rows)
				{
                    model = new MJ_VW_MASTER_INSTALACIONES();
                    // These column name strings must match the view's columns as the DataTable
                    // holds them. The same mapping is repeated in every reader of this class, so
                    // renaming a view column means editing each method.
                    model.Id = validaNullables.intd(row, "Id");
                    model.Idum = validaNullables.intd(row, "Idum");
                    model.Idaprovechamiento = validaNullables.intd(row, "Idaprovechamiento");
					model.Id_aprovechamiento = validaNullables.stringd(row, "Id_aprovechamiento");
					model.Idps = validaNullables.intd(row, "Idps");
					// The property is Razon_Social but the column is RazonSocial, so this pair of
					// names has to be kept in step by hand.
					model.Razon_Social = validaNullables.stringd(row, "RazonSocial");
					model.Estatus = validaNullables.intd(row, "Estatus");
					model.Descripcion = validaNullables.stringd(row, "Descripcion");
					model.Fecha_registro = validaNullables.datetimed(row, "Fecha_Registro");
					model.Fecha_aprobacion = validaNullables.datetimev(row, "Fecha_Aprobacion");
					model.Idsupervisor = validaNullables.intv(row, "Idsupervisor");
					model.Fecha_calendario = validaNullables.datetimev(row, "Fecha_Calendario");
					model.Rutadocumentos = validaNullables.stringd(row, "Rutadocumentos");
					model.Validada = validaNullables.boolv(row, "Validada");
					// This reader does not read IdValidador, unlike the other three methods, so
					// models from lista keep that property's default value.
					model.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
					model.IdUVA = validaNullables.intv(row, "IdUVA");
					list.Add(model);
				}

				return list;
			}
			catch
			{
				// The catch only rethrows the same exception with its original stack; the finally
				// is what guarantees the connection is closed.
				throw;
			}
			finally
			{
				connection.Close();
			}
		}

        /// <summary>
        /// Uses the same mapping as lista but also reads IdValidador, over the rows picked by the
        /// null-field query on IDUVA.
        /// </summary>
        public List<MJ_VW_MASTER_INSTALACIONES> listaUVASNoAsignadas()
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_VW_MASTER_INSTALACIONES> list = new List<MJ_VW_MASTER_INSTALACIONES>();
            MJ_VW_MASTER_INSTALACIONES model;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllConIdUVANulo();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    model = new MJ_VW_MASTER_INSTALACIONES();
                    model.Id = validaNullables.intd(row, "Id");
                    model.Idum = validaNullables.intd(row, "Idum");
                    model.Idaprovechamiento = validaNullables.intd(row, "Idaprovechamiento");
                    model.Id_aprovechamiento = validaNullables.stringd(row, "Id_aprovechamiento");
                    model.Idps = validaNullables.intd(row, "Idps");
                    model.Razon_Social = validaNullables.stringd(row, "RazonSocial");
                    model.Estatus = validaNullables.intd(row, "Estatus");
                    model.Descripcion = validaNullables.stringd(row, "Descripcion");
                    model.Fecha_registro = validaNullables.datetimed(row, "Fecha_Registro");
                    model.Fecha_aprobacion = validaNullables.datetimev(row, "Fecha_Aprobacion");
                    model.Idsupervisor = validaNullables.intv(row, "Idsupervisor");
                    model.Fecha_calendario = validaNullables.datetimev(row, "Fecha_Calendario");
                    model.Rutadocumentos = validaNullables.stringd(row, "Rutadocumentos");
                    model.Validada = validaNullables.boolv(row, "Validada");
                    model.IdValidador = validaNullables.intv(row, "IdValidador");
                    model.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    model.IdUVA = validaNullables.intv(row, "IdUVA");
                    list.Add(model);
                }

                return list;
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
        /// Returns every view row whose IdPs column equals idPs; an id with no matches yields an
        /// empty list. The value goes to the builder as an int, so the argument is not formatted
        /// into text here.
        /// </summary>
        public List<MJ_VW_MASTER_INSTALACIONES> listaporIdPs(int idPs)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_VW_MASTER_INSTALACIONES> list = new List<MJ_VW_MASTER_INSTALACIONES>();
            MJ_VW_MASTER_INSTALACIONES model;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllPorIdPrestadora(idPs);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    model = new MJ_VW_MASTER_INSTALACIONES();
                    model.Id = validaNullables.intd(row, "Id");
                    model.Idum = validaNullables.intd(row, "Idum");
                    model.Idaprovechamiento = validaNullables.intd(row, "Idaprovechamiento");
                    model.Id_aprovechamiento = validaNullables.stringd(row, "Id_aprovechamiento");
                    model.Idps = validaNullables.intd(row, "Idps");
                    model.Razon_Social = validaNullables.stringd(row, "RazonSocial");
                    model.Estatus = validaNullables.intd(row, "Estatus");
                    model.Descripcion = validaNullables.stringd(row, "Descripcion");
                    model.Fecha_registro = validaNullables.datetimed(row, "Fecha_Registro");
                    model.Fecha_aprobacion = validaNullables.datetimev(row, "Fecha_Aprobacion");
                    model.Idsupervisor = validaNullables.intv(row, "Idsupervisor");
                    model.Fecha_calendario = validaNullables.datetimev(row, "Fecha_Calendario");
                    model.Rutadocumentos = validaNullables.stringd(row, "Rutadocumentos");
                    model.Validada = validaNullables.boolv(row, "Validada");
                    model.IdValidador = validaNullables.intv(row, "IdValidador");
                    model.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    model.IdUVA = validaNullables.intv(row, "IdUVA");
                    list.Add(model);
                }

                return list;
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
        /// Returns one model for the given Id. When the query matches zero rows or more than one,
        /// it returns the fresh model created at the top with every property at its default, so
        /// callers cannot detect a miss by checking for null. For example, an Id with no row gives
        /// Rows.Count 0, the if is skipped, and that empty model comes back.
        /// </summary>
        public MJ_VW_MASTER_INSTALACIONES ObtenerporId(int id)
		{
			SqlConnection connection = new DataAccessManager().GetConnection1();
			DataTable dt = new DataTable();
			MJ_VW_MASTER_INSTALACIONES model = new MJ_VW_MASTER_INSTALACIONES();
			ValidaNullables validaNullables = new ValidaNullables();
			string selectQuery = queryObtenerPorId(id);

			try
			{
				SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
				adapter.Fill(dt);
				int numRegistros = dt.Rows.Count;

				// The mapping runs only when exactly one row came back; if an Id appears twice,
				// the model stays empty instead of taking one of the rows.
				if (dt != null && numRegistros == 1)
				{
					DataRow row = dt.Rows[0];
					model.Id = validaNullables.intd(row, "Id");
                    model.Idum = validaNullables.intd(row, "Idum");
                    model.Idaprovechamiento = validaNullables.intd(row, "Idaprovechamiento");
					model.Id_aprovechamiento = validaNullables.stringd(row, "Id_aprovechamiento");
					model.Idps = validaNullables.intd(row, "Idps");
					model.Razon_Social = validaNullables.stringd(row, "RazonSocial");
					model.Estatus = validaNullables.intd(row, "Estatus");
					model.Descripcion = validaNullables.stringd(row, "Descripcion");
					model.Fecha_registro = validaNullables.datetimed(row, "Fecha_Registro");
					model.Fecha_aprobacion = validaNullables.datetimev(row, "Fecha_Aprobacion");
					model.Idsupervisor = validaNullables.intv(row, "Idsupervisor");
					model.Fecha_calendario = validaNullables.datetimev(row, "Fecha_Calendario");
					model.Rutadocumentos = validaNullables.stringd(row, "Rutadocumentos");
					model.Validada = validaNullables.boolv(row, "Validada");
					model.IdValidador = validaNullables.intv(row, "IdValidador");
					model.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
					model.IdUVA = validaNullables.intv(row, "IdUVA");
				}

				return model;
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
		/// Builds the single-record query through CreaQueryObtenerPor on the Id column; only
		/// ObtenerporId uses it.
		/// </summary>
		private string queryObtenerPorId(int Id)
		{
			CreaQueryObtenerPor CreaQueryObtenerPor = new CreaQueryObtenerPor();
			return CreaQueryObtenerPor.setQuery("[dbo].[VW_MASTER_INSTALACIONES]", "Id", Id);
		}

		/// <summary>
		/// Builds the select-all query filtered on the IdPs column; the parameter name IdPrestadora
		/// refers to that same IdPs filter.
		/// </summary>
		private string querySelectAllPorIdPrestadora(int IdPrestadora)
		{
			CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
			return querySelectAllWhere.setQuery("[dbo].[VW_MASTER_INSTALACIONES]", "IdPs", IdPrestadora);
		}
        /// <summary>
        /// Supplies lista's query, which is the view restricted by setQueryConUnSoloCampoNulo on
        /// the IDSUPERVISOR column.
        /// </summary>
        private string querySelectAllConIdSupervisorNulo()
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQueryConUnSoloCampoNulo("[dbo].[VW_MASTER_INSTALACIONES]", "IDSUPERVISOR");
        }
        /// <summary>
        /// Supplies listaUVASNoAsignadas's query, which applies the same null-field restriction to
        /// IDUVA.
        /// </summary>
        private string querySelectAllConIdUVANulo()
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQueryConUnSoloCampoNulo("[dbo].[VW_MASTER_INSTALACIONES]", "IDUVA");
        }

        #endregion
    }
}
