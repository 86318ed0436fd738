/*
 * Reads and writes rows of the [dbo].[Master_MantenimientoHistoricos] table by building SQL text
 * with the Crea* query helpers and running it over a connection from
 * DataAccessManager.GetConnection1. Each public method follows the same path: get a connection,
 * ask a private query method for the statement, run it with ExecuteNonQuery or fill a DataTable
 * through SqlDataAdapter, then close the connection in finally. Read methods map each row onto a
 * model through ValidaNullables, column by column. No state is shared between calls, since each
 * method creates its own connection, helpers and builders. Lookups, updates and deletes come keyed
 * either by IdUM alone or by IdUM together with FechaMantenimiento, and the latter reads and
 * updates use MJ_Master_Mantenimiento as the model.
 */
using MODELS.ModelosJ;
using System;
using DAO.StandardServices.ParaBaseDeDatos;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

namespace DAO.DAOJ
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls, or a new one can be created
    /// per call, with the same results.
    /// </summary>
    public class DAOJ_Master_MantenimientoHistoricos : IDAOJ_Master_MantenimientoHistoricos
    {
        /// <summary>
        /// Inserts one row built from every property of the model; nothing is returned, and a
        /// failing command reaches the caller as an exception after the connection has been closed.
        /// </summary>
        public void agregar(MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String query = queryAgregar(mj_master_mantenimientohistoricos);
            try
            {
                SqlCommand sqlCmd = new SqlCommand(query, conexion);
                // ExecuteNonQuery needs an open connection and this method never calls Open, so it
                // relies on GetConnection1 handing back one already open; the same holds for every
                // other ExecuteNonQuery here.
                sqlCmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing in finally releases the connection whether the insert succeeded or
                // threw.
                conexion.Close();
            }
        }

        /// <summary>
        /// Overwrites all columns of the rows matched by the model's Idum (see queryActualizar);
        /// the affected-row count from ExecuteNonQuery is discarded, so an Idum with no row ends
        /// without error and with nothing changed.
        /// </summary>
        public void actualizar(MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String query = queryActualizar(mj_master_mantenimientohistoricos);
            SqlCommand sqlCmd = new SqlCommand(query, conexion);
            try
            {
                sqlCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The caught exception is passed up to the caller; the finally block still closes
                // the connection before it leaves the method.
                throw ex;
            }
            finally
            {
                conexion.Close();
            }
        }
        
        /// <summary>
        /// Returns every row of the table as models, in the order the database delivers them; an
        /// empty table gives an empty list, not null.
        /// </summary>
        public List<MJ_Master_MantenimientoHistoricos> lista()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MantenimientoHistoricos> listaJ_Master_MantenimientoHistoricos = new List<MJ_Master_MantenimientoHistoricos>();
            MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAll();
            try
            {
                DataTable dataTable_mj_master_mantenimientohistoricos = new DataTable();
                SqlDataAdapter sqlAdapater_mj_master_mantenimientohistoricos = new SqlDataAdapter(query, conexion);
                // Fill opens the connection itself when it is closed and leaves it in the state it
                // found it; the whole result is loaded into memory before mapping starts, so the
                // table's size bounds memory use here.
                sqlAdapater_mj_master_mantenimientohistoricos.Fill(dataTable_mj_master_mantenimientohistoricos);

                foreach (DataRow varRow_mj_master_mantenimientohistoricos in dataTable_mj_master_mantenimientohistoricos.Rows)
                {
                    // A fresh model per row is needed because the list keeps references; reusing
                    // one instance would leave every element holding the last row's values.
                    mj_master_mantenimientohistoricos = new MJ_Master_MantenimientoHistoricos();
                    // Each ValidaNullables call reads one named column from the row; the d and v
                    // variants are picked per column as written here and in the three other
                    // mappings below, and each return type has to fit the property it is assigned
                    // to.
                    mj_master_mantenimientohistoricos.Idum = valida.intd        (varRow_mj_master_mantenimientohistoricos, "Idum"); 
                    mj_master_mantenimientohistoricos.Fechamantenimiento = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fechamantenimiento"); 
                    // The column read is "Tpo_Evento" while the property is Tipo_evento; the same
                    // column name is used in all four mappings and in both update queries, so
                    // renaming it means changing every one of them together.
                    mj_master_mantenimientohistoricos.Tipo_evento = valida.intd(varRow_mj_master_mantenimientohistoricos, "Tpo_Evento"); 
                    mj_master_mantenimientohistoricos.Lectura_inicial = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Inicial"); 
                    mj_master_mantenimientohistoricos.Lectura_final = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Final"); 
                    mj_master_mantenimientohistoricos.Fecharegistro = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fecharegistro"); 
                    mj_master_mantenimientohistoricos.Usuariocambio = valida.stringd   (varRow_mj_master_mantenimientohistoricos, "Usuariocambio"); 
                    mj_master_mantenimientohistoricos.Fechacambio = valida.datetimev(varRow_mj_master_mantenimientohistoricos, "Fechacambio"); 
                    mj_master_mantenimientohistoricos.Id_estatus = valida.intv        (varRow_mj_master_mantenimientohistoricos, "Id_Estatus"); 
                    listaJ_Master_MantenimientoHistoricos.Add(mj_master_mantenimientohistoricos);
                }
                return listaJ_Master_MantenimientoHistoricos;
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
        /// Returns a model only when the IdUM lookup yields exactly one row; with 0 rows, or for
        /// example 3 rows sharing that IdUM, it returns null, so a caller cannot tell "none" from
        /// "several" by the result alone.
        /// </summary>
        public MJ_Master_MantenimientoHistoricos obtenerPorIdUM(int IdUM)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            String query = queryObtenerPorIdUM(IdUM);
            MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos = new MJ_Master_MantenimientoHistoricos();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);

                int numeroDeFilas = tabla.Rows.Count;
                // Only this single-row branch fills the model created up front; the other two
                // branches return null before it is ever used.
                if (tabla != null && numeroDeFilas == 1)
                {
                    DataRow varRow_mj_master_mantenimientohistoricos = tabla.Rows[0];
                    mj_master_mantenimientohistoricos.Idum = valida.intd(varRow_mj_master_mantenimientohistoricos, "Idum"); 
                    mj_master_mantenimientohistoricos.Fechamantenimiento = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fechamantenimiento"); 
                    mj_master_mantenimientohistoricos.Tipo_evento = valida.intd(varRow_mj_master_mantenimientohistoricos, "Tpo_Evento"); 
                    mj_master_mantenimientohistoricos.Lectura_inicial = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Inicial"); 
                    mj_master_mantenimientohistoricos.Lectura_final = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Final"); 
                    mj_master_mantenimientohistoricos.Fecharegistro = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fecharegistro"); 
                    mj_master_mantenimientohistoricos.Usuariocambio = valida.stringd(varRow_mj_master_mantenimientohistoricos, "Usuariocambio");
                    mj_master_mantenimientohistoricos.Fechacambio = valida.datetimev(varRow_mj_master_mantenimientohistoricos, "Fechacambio"); 
                    mj_master_mantenimientohistoricos.Id_estatus = valida.intv(varRow_mj_master_mantenimientohistoricos, "Id_Estatus");
                }
                else if (numeroDeFilas > 1)
                {
                    return null;
                }
                else if (numeroDeFilas < 1)
                {
                    return null;
                }
                // Reached only after the single-row branch, because the counts above 1 and below 1
                // have already returned.
                return mj_master_mantenimientohistoricos;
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
        /// Deletes using the IdUM value through CreaQueryEliminar; the number of deleted rows is
        /// not reported, so an IdUM with no rows completes without error.
        /// </summary>
        public void eliminarPorIdUM(int IdUM)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String query = queryElimnarPorIdUM(IdUM);
            SqlCommand sqlCmd = new SqlCommand(query, conexion);
            try
            {
                sqlCmd.ExecuteNonQuery();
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
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns every row CreaQuerySelectAllWhere selects for this IdUM; unlike obtenerPorIdUM
        /// it accepts several matching rows, so it suits an IdUM with many history entries, and it
        /// returns an empty list when none match.
        /// </summary>
        public List<MJ_Master_MantenimientoHistoricos> listaPorIdUM(int IdUM)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MantenimientoHistoricos> listaJ_Master_MantenimientoHistoricos = new List<MJ_Master_MantenimientoHistoricos>();
            MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorIdUM(IdUM);
            try
            {
                DataTable dataTable_mj_master_mantenimientohistoricos = new DataTable();
                SqlDataAdapter sqlAdapater_mj_master_mantenimientohistoricos = new SqlDataAdapter(query, conexion);
                sqlAdapater_mj_master_mantenimientohistoricos.Fill(dataTable_mj_master_mantenimientohistoricos);

                // Same row-to-model mapping as lista, one new model per row so list elements stay
                // independent.
                foreach (DataRow varRow_mj_master_mantenimientohistoricos in dataTable_mj_master_mantenimientohistoricos.Rows)
                {
                    mj_master_mantenimientohistoricos = new MJ_Master_MantenimientoHistoricos();
                    mj_master_mantenimientohistoricos.Idum = valida.intd(varRow_mj_master_mantenimientohistoricos, "Idum");
                    mj_master_mantenimientohistoricos.Fechamantenimiento = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fechamantenimiento");
                    mj_master_mantenimientohistoricos.Tipo_evento = valida.intd(varRow_mj_master_mantenimientohistoricos, "Tpo_Evento");
                    mj_master_mantenimientohistoricos.Lectura_inicial = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Inicial");
                    mj_master_mantenimientohistoricos.Lectura_final = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Final");
                    mj_master_mantenimientohistoricos.Fecharegistro = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fecharegistro");
                    mj_master_mantenimientohistoricos.Usuariocambio = valida.stringd(varRow_mj_master_mantenimientohistoricos, "Usuariocambio");
                    mj_master_mantenimientohistoricos.Fechacambio = valida.datetimev(varRow_mj_master_mantenimientohistoricos, "Fechacambio");
                    mj_master_mantenimientohistoricos.Id_estatus = valida.intv(varRow_mj_master_mantenimientohistoricos, "Id_Estatus");
                    listaJ_Master_MantenimientoHistoricos.Add(mj_master_mantenimientohistoricos);
                }
                return listaJ_Master_MantenimientoHistoricos;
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
        /// Chosen over the other overload when two ints are passed: listaPorIdUM(7) filters by
        /// IdUM, listaPorIdUM(1, 10) pages. Despite the name, no IdUM value is filtered on; "IdUM"
        /// goes to CreaQuerySelectPaginado only as a column name together with the two row bounds,
        /// and that builder decides how the bounds apply.
        /// </summary>
        public List<MJ_Master_MantenimientoHistoricos> listaPorIdUM(int filaInicio, int filaFin)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MantenimientoHistoricos> listaJ_Master_MantenimientoHistoricos = new List<MJ_Master_MantenimientoHistoricos>();
            MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPaginadoPorIdUM(filaInicio, filaFin);
            try
            {
                DataTable dataTable_mj_master_mantenimientohistoricos = new DataTable();
                SqlDataAdapter sqlAdapater_mj_master_mantenimientohistoricos = new SqlDataAdapter(query, conexion);
                sqlAdapater_mj_master_mantenimientohistoricos.Fill(dataTable_mj_master_mantenimientohistoricos);

                foreach (DataRow varRow_mj_master_mantenimientohistoricos in dataTable_mj_master_mantenimientohistoricos.Rows)
                {
                    mj_master_mantenimientohistoricos = new MJ_Master_MantenimientoHistoricos();
                    mj_master_mantenimientohistoricos.Idum = valida.intd(varRow_mj_master_mantenimientohistoricos, "Idum");
                    mj_master_mantenimientohistoricos.Fechamantenimiento = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fechamantenimiento");
                    mj_master_mantenimientohistoricos.Tipo_evento = valida.intd(varRow_mj_master_mantenimientohistoricos, "Tpo_Evento");
                    mj_master_mantenimientohistoricos.Lectura_inicial = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Inicial");
                    mj_master_mantenimientohistoricos.Lectura_final = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Final");
                    mj_master_mantenimientohistoricos.Fecharegistro = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fecharegistro");
                    mj_master_mantenimientohistoricos.Usuariocambio = valida.stringd(varRow_mj_master_mantenimientohistoricos, "Usuariocambio");
                    mj_master_mantenimientohistoricos.Fechacambio = valida.datetimev(varRow_mj_master_mantenimientohistoricos, "Fechacambio");
                    mj_master_mantenimientohistoricos.Id_estatus = valida.intv(varRow_mj_master_mantenimientohistoricos, "Id_Estatus");
                    listaJ_Master_MantenimientoHistoricos.Add(mj_master_mantenimientohistoricos);
                }
                return listaJ_Master_MantenimientoHistoricos;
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
        /// Looks up by IdUM and FechaMantenimiento together but returns an MJ_Master_Mantenimiento
        /// filled from the same history columns; like obtenerPorIdUM it returns null for zero or
        /// several matches.
        /// </summary>
        public MJ_Master_Mantenimiento obtenrPorIdUmFecha(int idUm, DateTime fecha)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            String query = queryObtenerPorIdUMFecha(idUm, fecha);
            // The model type differs from the other readers here, yet the same property names are
            // set, so MJ_Master_Mantenimiento has to keep them with types that fit these
            // ValidaNullables results.
            MJ_Master_Mantenimiento mj_master_mantenimientohistorico = new MJ_Master_Mantenimiento();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);

                int numeroDeFilas = tabla.Rows.Count;
                // Exactly one match is needed to fill the model; the counts above and below 1 fall
                // through to the null returns.
                if (tabla != null && numeroDeFilas == 1)
                {
                    DataRow varRow_mj_master_mantenimientohistoricos = tabla.Rows[0];
                    mj_master_mantenimientohistorico.Idum = valida.intd(varRow_mj_master_mantenimientohistoricos, "Idum");
                    mj_master_mantenimientohistorico.Fechamantenimiento = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fechamantenimiento");
                    mj_master_mantenimientohistorico.Tipo_evento = valida.intd(varRow_mj_master_mantenimientohistoricos, "Tpo_Evento");
                    mj_master_mantenimientohistorico.Lectura_inicial = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Inicial");
                    mj_master_mantenimientohistorico.Lectura_final = valida.intv(varRow_mj_master_mantenimientohistoricos, "Lectura_Final");
                    mj_master_mantenimientohistorico.Fecharegistro = valida.datetimed(varRow_mj_master_mantenimientohistoricos, "Fecharegistro");
                    mj_master_mantenimientohistorico.Usuariocambio = valida.stringd(varRow_mj_master_mantenimientohistoricos, "Usuariocambio");
                    mj_master_mantenimientohistorico.Fechacambio = valida.datetimev(varRow_mj_master_mantenimientohistoricos, "Fechacambio");
                    mj_master_mantenimientohistorico.Id_estatus = valida.intv(varRow_mj_master_mantenimientohistoricos, "Id_Estatus");
                }
                else if (numeroDeFilas > 1)
                {
                    return null;
                }
                else if (numeroDeFilas < 1)
                {
                    return null;
                }
                return mj_master_mantenimientohistorico;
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
        /// Rewrites the history rows keyed by the model's Idum and Fechamantenimiento, taking every
        /// value from an MJ_Master_Mantenimiento; since the key comes from the same model, the key
        /// columns are written back with the values they already hold.
        /// </summary>
        public void actualizarPorIdumFecha(MJ_Master_Mantenimiento mj_master_mantenimiento)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String query = queryActualizarPorIdUmFecha(mj_master_mantenimiento);
            SqlCommand sqlCmd = new SqlCommand(query, conexion);
            try
            {
                // Like actualizar, the affected-row count is dropped, so a key pair with no row
                // completes silently.
                sqlCmd.ExecuteNonQuery();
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
        /// Deletes by the pair IdUM and FechaMantenimiento, a narrower match than eliminarPorIdUM,
        /// which uses IdUM alone.
        /// </summary>
        public void eliminarPorIdUMFecha(int idum, DateTime fecha)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String query = queryEliminarPorIdumFecha(idum, fecha);
            SqlCommand sqlCmd = new SqlCommand(query, conexion);
            try
            {
                sqlCmd.ExecuteNonQuery();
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
                conexion.Close();
            }
        }

        /// <summary>
        /// Builds the INSERT text as a start fragment, one fragment per value, then an end
        /// fragment. No column names are passed, so each value's place comes from this order: Idum,
        /// Fechamantenimiento, Tipo_evento, Lectura_inicial, Lectura_final, Fecharegistro,
        /// Usuariocambio, Fechacambio, Id_estatus; swapping two lines would swap the columns those
        /// values land in.
        /// </summary>
        private String queryAgregar(MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos)
        {
            CreaQueryInsert creaQueryInsert = new CreaQueryInsert();
            StringBuilder query = new StringBuilder();
            query.Append(creaQueryInsert.SetStart("[dbo].[Master_MantenimientoHistoricos]"));
            query.Append(creaQueryInsert.setInt(mj_master_mantenimientohistoricos.Idum, false, false));
            query.Append(creaQueryInsert.setDateYMD(mj_master_mantenimientohistoricos.Fechamantenimiento, false, false));
            query.Append(creaQueryInsert.setInt(mj_master_mantenimientohistoricos.Tipo_evento, false, false));
            query.Append(creaQueryInsert.setInt(mj_master_mantenimientohistoricos.Lectura_inicial, false, false));
            query.Append(creaQueryInsert.setInt(mj_master_mantenimientohistoricos.Lectura_final, false, false));
            query.Append(creaQueryInsert.setDateYMD(mj_master_mantenimientohistoricos.Fecharegistro, false, false));
            query.Append(creaQueryInsert.setString(mj_master_mantenimientohistoricos.Usuariocambio, false, false));
            query.Append(creaQueryInsert.setDateYMD(mj_master_mantenimientohistoricos.Fechacambio, false, false));
            // Only this final value passes true as the first flag; both update builders follow the
            // same pattern, with ID_Estatus also last and the only one passing true.
            query.Append(creaQueryInsert.setInt(mj_master_mantenimientohistoricos.Id_estatus, true, false));
            query.Append(creaQueryInsert.setEnd());
            return query.ToString();
        }
        /// <summary>
        /// Single-condition lookup on the IdUM column through CreaQueryObtenerPor, used by
        /// obtenerPorIdUM.
        /// </summary>
        private String queryObtenerPorIdUM(int IdUM)
        {
            CreaQueryObtenerPor creaQueryObtenerPorId = new CreaQueryObtenerPor();
            return creaQueryObtenerPorId.setQuery("[dbo].[Master_MantenimientoHistoricos]", "IdUM", IdUM);
        }
        /// <summary>
        /// Unfiltered select of the whole table, used by lista.
        /// </summary>
        private String querySelectAll()
        {
            CreaQuerySelect querySelectAll = new CreaQuerySelect();
            return querySelectAll.setQuery("[dbo].[Master_MantenimientoHistoricos]");
        }
        /// <summary>
        /// Builds an UPDATE that sets every column from the model, IdUM included, then restricts by
        /// IdUM using the model's own Idum; column names here use the table's casing
        /// (FechaMantenimiento, ID_Estatus), not the spelling used when reading rows.
        /// </summary>
        private String queryActualizar(MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos)
        {
            StringBuilder queryActualizar = new StringBuilder();
            CreaQueryUpdate creaQueryUpdate = new CreaQueryUpdate();
            queryActualizar.Append(creaQueryUpdate.setStart("[dbo].[Master_MantenimientoHistoricos] ", false));
            queryActualizar.Append(creaQueryUpdate.setInt("IdUM", mj_master_mantenimientohistoricos.Idum, false, false));
            queryActualizar.Append(creaQueryUpdate.setDateYMD("FechaMantenimiento", mj_master_mantenimientohistoricos.Fechamantenimiento, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("Tpo_Evento", mj_master_mantenimientohistoricos.Tipo_evento, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("Lectura_Inicial", mj_master_mantenimientohistoricos.Lectura_inicial, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("Lectura_Final", mj_master_mantenimientohistoricos.Lectura_final, false, false));
            queryActualizar.Append(creaQueryUpdate.setDateYMD("FechaRegistro", mj_master_mantenimientohistoricos.Fecharegistro, false, false));
            queryActualizar.Append(creaQueryUpdate.setString("UsuarioCambio", mj_master_mantenimientohistoricos.Usuariocambio, false, false));
            queryActualizar.Append(creaQueryUpdate.setDateYMD("FechaCambio", mj_master_mantenimientohistoricos.Fechacambio, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("ID_Estatus", mj_master_mantenimientohistoricos.Id_estatus, true, false));
            // setWhere takes the key column and value directly and returns the clause text, unlike
            // the list-style builder in queryActualizarPorIdUmFecha, which collects its conditions
            // first.
            queryActualizar.Append(creaQueryUpdate.setWhere("IdUM", mj_master_mantenimientohistoricos.Idum));
            return queryActualizar.ToString();
        }
        private String queryElimnarPorIdUM(int IdUM)
        {
            CreaQueryEliminar creaQueryDelete = new CreaQueryEliminar();
            return creaQueryDelete.setQuery("[dbo].[Master_MantenimientoHistoricos]", "IdUM", IdUM);
        }
        /// <summary>
        /// Filtered select on IdUM through CreaQuerySelectAllWhere, which may return many rows,
        /// unlike queryObtenerPorIdUM's caller, which accepts only one.
        /// </summary>
        private String querySelectAllPorIdUM(int IdUM)
        {
            CreaQuerySelectAllWhere creaQuerySelctAllWhere = new CreaQuerySelectAllWhere();
            return creaQuerySelctAllWhere.setQuery("[dbo].[Master_MantenimientoHistoricos]", "IdUM", IdUM);
        }
        /// <summary>
        /// Passes "IdUM" and the two row bounds to the paging builder; no IdUM value takes part in
        /// this query.
        /// </summary>
        private String querySelectAllPaginadoPorIdUM(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado creaQuerySelectPaginado = new CreaQuerySelectPaginado();
            return creaQuerySelectPaginado.setQuery("[dbo].[Master_MantenimientoHistoricos]", "IdUM", filaInicio, filaFin);
        }

        /// <summary>
        /// The builder receives the table, the IdUM condition and the FechaMantenimiento condition
        /// through separate calls whose results are discarded, so it keeps them as state; the
        /// argument-free setQuery has to come last to turn them into text.
        /// </summary>
        private String queryObtenerPorIdUMFecha(int idUm, DateTime fecha)
        {
            CreaQueryObtenerPorLista creaQueryObtenerPorId = new CreaQueryObtenerPorLista();
            creaQueryObtenerPorId.setTable("[dbo].[Master_MantenimientoHistoricos]");
            creaQueryObtenerPorId.where("IdUM", idUm);
            creaQueryObtenerPorId.AND("FechaMantenimiento", fecha);
            return creaQueryObtenerPorId.setQuery();
        }

        /// <summary>
        /// Same SET list and column names as queryActualizar, but the WHERE is built from two
        /// conditions, IdUM and FechaMantenimiento, both read from the model being written.
        /// </summary>
        private String queryActualizarPorIdUmFecha(MJ_Master_Mantenimiento mj_master_mantenimiento)
        {
            StringBuilder queryActualizar = new StringBuilder();
            CreaQueryUpdateLista creaQueryUpdate = new CreaQueryUpdateLista();
            queryActualizar.Append(creaQueryUpdate.setStart("[dbo].[Master_MantenimientoHistoricos] ", false));
            queryActualizar.Append(creaQueryUpdate.setInt("IdUM", mj_master_mantenimiento.Idum, false, false));
            queryActualizar.Append(creaQueryUpdate.setDateYMD("FechaMantenimiento", mj_master_mantenimiento.Fechamantenimiento, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("Tpo_Evento", mj_master_mantenimiento.Tipo_evento, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("Lectura_Inicial", mj_master_mantenimiento.Lectura_inicial, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("Lectura_Final", mj_master_mantenimiento.Lectura_final, false, false));
            queryActualizar.Append(creaQueryUpdate.setDateYMD("FechaRegistro", mj_master_mantenimiento.Fecharegistro, false, false));
            queryActualizar.Append(creaQueryUpdate.setString("UsuarioCambio", mj_master_mantenimiento.Usuariocambio, false, false));
            queryActualizar.Append(creaQueryUpdate.setDateYMD("FechaCambio", mj_master_mantenimiento.Fechacambio, false, false));
            queryActualizar.Append(creaQueryUpdate.setInt("ID_Estatus", mj_master_mantenimiento.Id_estatus, true, false));
            // Where and AND only register conditions inside the builder; setWhere() afterwards
            // turns them into text, so moving these two calls below it would leave them out of the
            // appended clause.
            creaQueryUpdate.Where("IdUM", mj_master_mantenimiento.Idum);
            creaQueryUpdate.AND("FechaMantenimiento", mj_master_mantenimiento.Fechamantenimiento);
            queryActualizar.Append(creaQueryUpdate.setWhere());
            return queryActualizar.ToString();
        }

        /// <summary>
        /// Registers IdUM, then FechaMantenimiento with an extra true flag, and only then hands the
        /// table name to setQuery, which emits the DELETE text; the conditions have to be added
        /// before setQuery runs.
        /// </summary>
        private String queryEliminarPorIdumFecha(int idum, DateTime fecha)
        {
            CreaQueryEliminarLista creaQueryDelete = new CreaQueryEliminarLista();
            creaQueryDelete.where("IdUM", idum);
            creaQueryDelete.and("FechaMantenimiento", fecha, true);
            return creaQueryDelete.setQuery("[dbo].[Master_MantenimientoHistoricos]");
        }

    }
}
