/*
 * Reads and writes rows of the [dbo].[Master_UnidadMedicionHistoricos] table. Each public method
 * builds its SQL text with a private helper from the querys region, runs it on its own connection
 * from DataAccessManager, and closes that connection in a finally block whether the call succeeds
 * or throws. Reads fill a DataTable through SqlDataAdapter and copy each row's ten columns into an
 * MJ_Master_UnidadMedicionHistoricos through ValidaNullables. Writes run the text with
 * ExecuteNonQuery. The class holds no fields, so calls share no state and can come in any order;
 * every catch rethrows, so failures reach the caller.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DAO;
using MODELS;
using System.Runtime.CompilerServices;

namespace DAO.DAOJ
{
    public class DAOJ_Master_UnidadMedicionHistoricos: IDAOJ_Master_UnidadMedicionHistoricos
    {
        /// <summary>
        /// Inserts one history row built from the model's ten properties. ExecuteNonQuery needs an
        /// open connection and nothing here opens it, so this method relies on GetConnection1
        /// returning one that is already open.
        /// </summary>
        public void agregar(MJ_Master_UnidadMedicionHistoricos mj_master_unidadmedicionhistoricos)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string queryAgregarMaster = queryAgregar(mj_master_unidadmedicionhistoricos);
            try
            {
                SqlCommand command = new SqlCommand(queryAgregarMaster, conexion);
                command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing in finally releases the connection after a successful insert and also
                // after the rethrow above.
                conexion.Close();
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose IdUM equals the model's Idum, including IdUM
        /// itself with that same value. If no row matches, nothing changes and no error is raised,
        /// because the affected-row count from ExecuteNonQuery is discarded. A model left with
        /// default values writes those defaults over the stored ones.
        /// </summary>
        public void actualizar(MJ_Master_UnidadMedicionHistoricos mj_master_unidadmedicionhistoricos)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_master_unidadmedicionhistoricos);
            SqlCommand command = new SqlCommand(query, conexion);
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
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns every row of the table as a new list, one model per row in DataTable order. An
        /// empty table gives an empty list, never null.
        /// </summary>
        public List<MJ_Master_UnidadMedicionHistoricos> lista()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos> _lista = new List<MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos>();
            MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos _mj_master_unidadmedicionhistoricos;
            ValidaNullables _ValidaNullables = new ValidaNullables();
            string query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                // Fill opens a closed connection itself and restores its state afterwards, so the
                // read does not depend on GetConnection1 having opened it.
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    _mj_master_unidadmedicionhistoricos = new MJ_Master_UnidadMedicionHistoricos();
					// These column names differ in case from the ones in the update text (Idum vs
					// IdUM). DataRow lookup by name falls back to a case-insensitive match, so
					// both resolve to the same column as long as no two columns differ only by
					// case.
					_mj_master_unidadmedicionhistoricos.Idum=_ValidaNullables.intd(row,"Idum");
					_mj_master_unidadmedicionhistoricos.Id_um=_ValidaNullables.intd(row,"Id_Um");
					_mj_master_unidadmedicionhistoricos.Id_medidor=_ValidaNullables.intd(row,"Id_Medidor");
					_mj_master_unidadmedicionhistoricos.Id_logs=_ValidaNullables.intd(row,"Id_Logs");
					_mj_master_unidadmedicionhistoricos.Fecharegistro=_ValidaNullables.datetimed(row,"Fecharegistro");
					_mj_master_unidadmedicionhistoricos.Fechainicio=_ValidaNullables.datetimed(row,"Fechainicio");
					// Fechafin, Fechacambio and Idcambio go through the v-suffixed helpers, while
					// the other columns use the d-suffixed ones. The same split is repeated in all
					// four mapping blocks, so a change here must be copied to the other three.
					_mj_master_unidadmedicionhistoricos.Fechafin=_ValidaNullables.datetimev(row,"Fechafin");
					_mj_master_unidadmedicionhistoricos.Usuariocambio=_ValidaNullables.stringd(row,"Usuariocambio");
					_mj_master_unidadmedicionhistoricos.Fechacambio=_ValidaNullables.datetimev(row,"Fechacambio");
					_mj_master_unidadmedicionhistoricos.Idcambio=_ValidaNullables.intv(row,"Idcambio");
                    _lista.Add(_mj_master_unidadmedicionhistoricos);
                }
                // Returning from inside try still runs the finally, so the connection is closed
                // before the caller receives the list.
                return _lista;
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
        /// Returns the single row whose IdUM equals the argument, or null when no row or more than
        /// one row matches. For example, two history rows sharing IdUM 5 make this return null
        /// rather than either row.
        /// </summary>
        public MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos obtenerPorIdUM(int IdUM)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = queryObtenerPorIdUM(IdUM);
            MJ_Master_UnidadMedicionHistoricos _mj_master_unidadmedicionhistoricos = new MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos();
            ValidaNullables _ValidaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(dt);
                int numeroDeRegistros = dt.Rows.Count;
                // The model is filled only when exactly one row came back. It was created before
                // the query, so this success path returns that same instance.
                if (dt != null && numeroDeRegistros == 1)
                {
                    DataRow row = dt.Rows[0];
                    _mj_master_unidadmedicionhistoricos.Idum=_ValidaNullables.intd(row,"Idum");
					_mj_master_unidadmedicionhistoricos.Id_um=_ValidaNullables.intd(row,"Id_Um");
					_mj_master_unidadmedicionhistoricos.Id_medidor=_ValidaNullables.intd(row,"Id_Medidor");
					_mj_master_unidadmedicionhistoricos.Id_logs=_ValidaNullables.intd(row,"Id_Logs");
					_mj_master_unidadmedicionhistoricos.Fecharegistro=_ValidaNullables.datetimed(row,"Fecharegistro");
					_mj_master_unidadmedicionhistoricos.Fechainicio=_ValidaNullables.datetimed(row,"Fechainicio");
					_mj_master_unidadmedicionhistoricos.Fechafin=_ValidaNullables.datetimev(row,"Fechafin");
					_mj_master_unidadmedicionhistoricos.Usuariocambio=_ValidaNullables.stringd(row,"Usuariocambio");
					_mj_master_unidadmedicionhistoricos.Fechacambio=_ValidaNullables.datetimev(row,"Fechacambio");
					_mj_master_unidadmedicionhistoricos.Idcambio=_ValidaNullables.intv(row,"Idcambio");
                }
                else
                {
                    // Both remaining cases, several rows and no rows, end in null, so a caller
                    // cannot tell a duplicate key from a missing one by the result alone.
                    if (numeroDeRegistros > 1){
                        return null;
                    }
                    if (numeroDeRegistros < 1){
                        return null;
                    }
                }
                return _mj_master_unidadmedicionhistoricos;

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
        /// Deletes every row whose IdUM equals the argument. A value that matches nothing raises no
        /// error.
        /// </summary>
        public void eliminarPorIdUM(int IdUM)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorIdUM(IdUM);
            SqlCommand command = new SqlCommand(query, conexion);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqlException sqlex)
            {
                // SQL Server errors are caught here first and other exceptions by the general
                // catch below. Both are rethrown and reach the caller once the finally has closed
                // the connection.
                throw sqlex;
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
        /// Returns all rows whose IdUM equals the argument, mapped as in lista; no match gives an
        /// empty list. Unlike obtenerPorIdUM, several matches are all returned instead of producing
        /// null.
        /// </summary>
        public List<MJ_Master_UnidadMedicionHistoricos> listaPorIdUM(int IdUM)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos> _lista = new List<MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos>();
            MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos _mj_master_unidadmedicionhistoricos;
            ValidaNullables _ValidaNullables = new ValidaNullables();
            string query = querySelectAllPorIdUM(IdUM);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
					_mj_master_unidadmedicionhistoricos = new MJ_Master_UnidadMedicionHistoricos();
			        _mj_master_unidadmedicionhistoricos.Idum=_ValidaNullables.intd(row,"Idum");
					_mj_master_unidadmedicionhistoricos.Id_um=_ValidaNullables.intd(row,"Id_Um");
					_mj_master_unidadmedicionhistoricos.Id_medidor=_ValidaNullables.intd(row,"Id_Medidor");
					_mj_master_unidadmedicionhistoricos.Id_logs=_ValidaNullables.intd(row,"Id_Logs");
					_mj_master_unidadmedicionhistoricos.Fecharegistro=_ValidaNullables.datetimed(row,"Fecharegistro");
					_mj_master_unidadmedicionhistoricos.Fechainicio=_ValidaNullables.datetimed(row,"Fechainicio");
					_mj_master_unidadmedicionhistoricos.Fechafin=_ValidaNullables.datetimev(row,"Fechafin");
					_mj_master_unidadmedicionhistoricos.Usuariocambio=_ValidaNullables.stringd(row,"Usuariocambio");
					_mj_master_unidadmedicionhistoricos.Fechacambio=_ValidaNullables.datetimev(row,"Fechacambio");
					_mj_master_unidadmedicionhistoricos.Idcambio=_ValidaNullables.intv(row,"Idcambio");
                    _lista.Add(_mj_master_unidadmedicionhistoricos);
                }
                return _lista;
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
        /// Overload that takes two row bounds instead of an IdUM value. The bounds go unchecked to
        /// the paging builder together with the IdUM column name, and the rows it yields are mapped
        /// as in lista.
        /// </summary>
        public List<MJ_Master_UnidadMedicionHistoricos> listaPorIdUM(int filaInicio, int filaFin)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos> _lista = new List<MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos>();
            MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos _mj_master_unidadmedicionhistoricos;
            ValidaNullables _ValidaNullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdUM(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    _mj_master_unidadmedicionhistoricos = new MJ_Master_UnidadMedicionHistoricos();
					_mj_master_unidadmedicionhistoricos.Idum=_ValidaNullables.intd(row,"Idum");
					_mj_master_unidadmedicionhistoricos.Id_um=_ValidaNullables.intd(row,"Id_Um");
					_mj_master_unidadmedicionhistoricos.Id_medidor=_ValidaNullables.intd(row,"Id_Medidor");
					_mj_master_unidadmedicionhistoricos.Id_logs=_ValidaNullables.intd(row,"Id_Logs");
					_mj_master_unidadmedicionhistoricos.Fecharegistro=_ValidaNullables.datetimed(row,"Fecharegistro");
					_mj_master_unidadmedicionhistoricos.Fechainicio=_ValidaNullables.datetimed(row,"Fechainicio");
					_mj_master_unidadmedicionhistoricos.Fechafin=_ValidaNullables.datetimev(row,"Fechafin");
					_mj_master_unidadmedicionhistoricos.Usuariocambio=_ValidaNullables.stringd(row,"Usuariocambio");
					_mj_master_unidadmedicionhistoricos.Fechacambio=_ValidaNullables.datetimev(row,"Fechacambio");
					_mj_master_unidadmedicionhistoricos.Idcambio=_ValidaNullables.intv(row,"Idcambio");
                    _lista.Add(_mj_master_unidadmedicionhistoricos);
                }
                return _lista;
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

        #region querys

        /// <summary>
        /// The insert builder receives values only, with no column names. The order of these Append
        /// calls alone therefore decides where each value lands in the statement, and moving a line
        /// shifts its value to another position.
        /// </summary>
        private string queryAgregar(MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos mj_master_unidadmedicionhistoricos)
        {
            CreaQueryInsert _CreaQueryInsert = new CreaQueryInsert();
            StringBuilder ResultadoQuery = new StringBuilder();
            ResultadoQuery.Append(_CreaQueryInsert.SetStart("[dbo].[Master_UnidadMedicionHistoricos]"));
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_unidadmedicionhistoricos.Idum, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_unidadmedicionhistoricos.Id_um, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_unidadmedicionhistoricos.Id_medidor, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_unidadmedicionhistoricos.Id_logs, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setDateYMD(mj_master_unidadmedicionhistoricos.Fecharegistro, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setDateYMD(mj_master_unidadmedicionhistoricos.Fechainicio, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setDateYMD(mj_master_unidadmedicionhistoricos.Fechafin, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setString(mj_master_unidadmedicionhistoricos.Usuariocambio, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setDateYMD(mj_master_unidadmedicionhistoricos.Fechacambio, false, false));
            // Idcambio is the only value given true as the second argument, and it comes directly
            // before setEnd. A new trailing column should follow the same pattern as this last
            // call.
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_unidadmedicionhistoricos.Idcambio, true, false));
            ResultadoQuery.Append(_CreaQueryInsert.setEnd());
            return ResultadoQuery.ToString();
        }

        /// <summary>
        /// Each column is named explicitly, so SET order does not pair values with columns. The SET
        /// list includes IdUM, and the WHERE below matches IdUM against the same Idum, so the key
        /// keeps its value.
        /// </summary>
        private string queryActualizar(MODELS.ModelosJ.MJ_Master_UnidadMedicionHistoricos mj_master_unidadmedicionhistoricos)
        {
            StringBuilder ResultadoQuery = new StringBuilder();
            CreaQueryUpdate _CreaQueryUpdate = new CreaQueryUpdate();
            ResultadoQuery.Append(_CreaQueryUpdate.setStart("[dbo].[Master_UnidadMedicionHistoricos] ", false));
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("IdUM", mj_master_unidadmedicionhistoricos.Idum, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("Id_UM", mj_master_unidadmedicionhistoricos.Id_um, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("ID_Medidor", mj_master_unidadmedicionhistoricos.Id_medidor, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("Id_Logs", mj_master_unidadmedicionhistoricos.Id_logs, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setDateYMD("FechaRegistro", mj_master_unidadmedicionhistoricos.Fecharegistro, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setDateYMD("FechaInicio", mj_master_unidadmedicionhistoricos.Fechainicio, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setDateYMD("FechaFin", mj_master_unidadmedicionhistoricos.Fechafin, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setString("UsuarioCambio", mj_master_unidadmedicionhistoricos.Usuariocambio, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setDateYMD("FechaCambio", mj_master_unidadmedicionhistoricos.Fechacambio, false, false));
            // As in the insert, only the final column is passed true as the second argument.
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("IDCambio", mj_master_unidadmedicionhistoricos.Idcambio, true, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setWhere("IdUM", mj_master_unidadmedicionhistoricos.Idum));
            return ResultadoQuery.ToString();
        }

        /// <summary>
        /// Lookup text keyed on IdUM, used by obtenerPorIdUM.
        /// </summary>
        private string queryObtenerPorIdUM(int IdUM)
        {
            CreaQueryObtenerPor _CreaQueryObtenerPor = new CreaQueryObtenerPor();
            return _CreaQueryObtenerPor.setQuery("[dbo].[Master_UnidadMedicionHistoricos]", "IdUM", IdUM);
        }

        /// <summary>
        /// Unfiltered select of the whole table, used by lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect _CreaQuerySelect = new CreaQuerySelect();
            return _CreaQuerySelect.setQuery("[dbo].[Master_UnidadMedicionHistoricos]");
        }

        /// <summary>
        /// Delete text keyed on IdUM, used by eliminarPorIdUM.
        /// </summary>
        private string queryElimnarPorIdUM(int IdUM)
        {
            CreaQueryEliminar _CreaQueryEliminar = new CreaQueryEliminar();
            return _CreaQueryEliminar.setQuery("[dbo].[Master_UnidadMedicionHistoricos]", "IdUM", IdUM);
        }

        /// <summary>
        /// Select-where text on IdUM, used by listaPorIdUM. obtenerPorIdUM uses a different
        /// builder, CreaQueryObtenerPor, for the same column.
        /// </summary>
        private string querySelectAllPorIdUM(int IdUM)
        {
            CreaQuerySelectAllWhere _CreaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return _CreaQuerySelectAllWhere.setQuery("[dbo].[Master_UnidadMedicionHistoricos]", "IdUM", IdUM);
        }

        /// <summary>
        /// Passes the table, the IdUM column name and both row bounds, in that order, to the paging
        /// builder.
        /// </summary>
        private string querySelectAllPaginadoPorIdUM(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado _CreaQuerySelectPaginado = new CreaQuerySelectPaginado();
            return _CreaQuerySelectPaginado.setQuery("[dbo].[Master_UnidadMedicionHistoricos]", "IdUM", filaInicio, filaFin);
        }

        #endregion
    }
}
