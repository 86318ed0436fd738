using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MODELS.ModelosJ;
using System.Data;
using System.Data.SqlClient;
using DAO.DAOJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Clase de acceso a datos para tabla MASTER_UNIDAD_MEDICION
    /// </summary>
    public class DAOJ_Master_UnidadMedicion : IDAOJ_Master_UnidadMedicion
    {

        /// <summary>
        /// Agregar un registro a Master_UnidadMedicion
        /// </summary>
        /// <param name="mj_master_unidadmedicion">Clase del MASTER_UNIDAD_MEDICION, con los valores a insertar</param>
        public void agregar(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            /* Gets connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            /* Create query */
            String query = queryAgregar(mj_master_unidadmedicion);

            // Every public method here follows the same pattern. It takes a connection from
            // DataAccessManager, builds the SQL text, runs it, and closes the connection in
            // finally. That releases the connection both when the command succeeds and when it
            // throws.
            try
            {
                /* insert into table */
                SqlCommand comando = new SqlCommand(query, conn);
                // The insert carries the Idum held by the object, so the caller must set it before
                // calling. ObtenerMaximoUnidaddeMedicion returns the current highest IdUM, which
                // can serve as the base for a new one.
                comando.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
            return;
        }

        /// <summary>
        /// Actualiza un registro de la tabla Master_UnidadMedicion
        /// </summary>
        /// <param name="mj_master_unidadmedicion">Datos del registro a actualizar</param>
        public void actualizar(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            /* Get query to execute */

            String query = queryActualizar(mj_master_unidadmedicion);

            // This update writes every column except IdUM and IdPrestadora. The row is chosen by
            // Idum, and IdPrestadora changes only through actualizarIdPrestadora.
            SqlCommand comando = new SqlCommand(query, conn);
            try
            {
                // If no row has the given Idum, zero rows are affected and no error is raised. The
                // affected-row count returned here is discarded, so the caller cannot tell the two
                // cases apart.
                comando.ExecuteNonQuery();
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
        /// Actualiza Fechafin si el registro a sustituir
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto del registro a actualizar</param>
        public void actualizarSustitucion(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            /* Get query to execute */

            String query = queryActualizarSustitucion(mj_master_unidadmedicion);

            // Only FechaFin is written, on the row chosen by Idum, and every other field of the
            // object is ignored. The object needs Idum and Fechafin set; nothing else matters to
            // this call.
            SqlCommand comando = new SqlCommand(query, conn);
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
                conn.Close();
            }
        }

        /// <summary>
        /// Actualiza el Id Prestadora de la unidad de medicion
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto con el dato a actualizar</param>
        public void actualizarIdPrestadora(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            /* Get query to execute */

            String query = queryActualizarIdPrestadora(mj_master_unidadmedicion);

            // IdPrestadora and Id_Logs are written together in one statement. The object must
            // therefore carry the Id_Logs value wanted after the change, because that column is
            // overwritten with whatever the object holds.
            SqlCommand comando = new SqlCommand(query, conn);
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
                conn.Close();
            }
        }

        /// <summary>
        /// Actuliza el Id Logs
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto con los datos a actualizar</param>
        public void actualizarIdLogs(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            /* Get query to execute */

            String query = queryActualizarIdLogs(mj_master_unidadmedicion);

            // Only Id_Logs is written, on the row chosen by Idum. A missing Idum affects zero rows
            // without raising an error.
            SqlCommand comando = new SqlCommand(query, conn);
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
                conn.Close();
            }
        }

        /// <summary>
        /// Obtiene todos los registros de la tabla Master_UnidadMedicion
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_Master_UnidadMedicion> lista()
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all Master_UnidadMedicion */
            List<MJ_Master_UnidadMedicion> lista = new List<MJ_Master_UnidadMedicion>();
            MJ_Master_UnidadMedicion mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAll();

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                // A new object is created for each row. Reusing one instance would leave every
                // list entry pointing at the values of the last row.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_Master_UnidadMedicion();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fecharegistro = valida.datetimed(dataRow, "Fecharegistro");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.Fechafin = valida.datetimev(dataRow, "Fechafin");
                    mj_master_unidadmedicion.Usuariocambio = valida.stringd(dataRow, "Usuariocambio");
                    mj_master_unidadmedicion.Fechacambio = valida.datetimev(dataRow, "Fechacambio");
                    mj_master_unidadmedicion.Idcambio = valida.intv(dataRow, "Idcambio");
                    mj_master_unidadmedicion.IdPrestadora = valida.intd(dataRow, "IdPrestadora");
                    lista.Add(mj_master_unidadmedicion);

                }

                // An empty table yields an empty list, never null.
                return lista;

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
        /// obtiene el MJ_Master_UnidadMedicion correspondiente al IdUM
        /// </summary>
        /// <param name="IdUM">ID unico de la Master_UnidadMedicion</param>
        /// <returns> regresa el MJ_Master_UnidadMedicion con el IdUM correspondiente  si no existe regresa null</returns>
        public MJ_Master_UnidadMedicion obtenerPorIdUM(int IdUM)
        {
            /* open connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            /* Get query to get Master_UnidadMedicion by ID */
            String query = queryObtenerPorIdUM(IdUM);
            // The object is created before the query runs. It is filled only when exactly one row
            // comes back; otherwise it is discarded and null is returned.
            MJ_Master_UnidadMedicion mj_master_unidadmedicion = new MJ_Master_UnidadMedicion();

            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                int filas = dataTable.Rows.Count;

                /* validate if any row were selected */
                if (dataTable != null && filas == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];

                    // This mapping fills the same fields as lista() except IdPrestadora.
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fecharegistro = valida.datetimed(dataRow, "Fecharegistro");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.Fechafin = valida.datetimev(dataRow, "Fechafin");
                    mj_master_unidadmedicion.Usuariocambio = valida.stringd(dataRow, "Usuariocambio");
                    mj_master_unidadmedicion.Fechacambio = valida.datetimev(dataRow, "Fechacambio");
                    mj_master_unidadmedicion.Idcambio = valida.intv(dataRow, "Idcambio");


                }
                else
                {
                    if (filas > 1)
                    {
                        return null;
                    }
                    if (filas < 1)
                    {
                        return null;
                    }
                }

                return mj_master_unidadmedicion;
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
        /// Elimina un registro a Master_UnidadMedicion de manera permanente
        /// </summary>
        /// <param name="IdUM">ID unico de la Master_UnidadMedicion a eliminar el registro</param>
        public void eliminarPorIdUM(int IdUM)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            /* Get query to delete by ID */
            String query = queryElimnarPorIdUM(IdUM);

            SqlCommand comando = new SqlCommand(query, conn);

            // The delete is permanent. If no row matches IdUM, nothing is removed and no error is
            // raised.
            try
            {
                comando.ExecuteNonQuery();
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
        ///  Obtiene los registros de la tabla Master_UnidadMedicion con el IdUM indicado
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_Master_UnidadMedicion> listaPorIdUM(int IdUM)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all Master_UnidadMedicion */
            List<MJ_Master_UnidadMedicion> lista = new List<MJ_Master_UnidadMedicion>();
            MJ_Master_UnidadMedicion mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllPorIdUM(IdUM);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                // Unlike obtenerPorIdUM, this returns every row matching IdUM, whatever their
                // number. No match gives an empty list rather than null.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_Master_UnidadMedicion();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fecharegistro = valida.datetimed(dataRow, "Fecharegistro");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.Fechafin = valida.datetimev(dataRow, "Fechafin");
                    mj_master_unidadmedicion.Usuariocambio = valida.stringd(dataRow, "Usuariocambio");
                    mj_master_unidadmedicion.Fechacambio = valida.datetimev(dataRow, "Fechacambio");
                    mj_master_unidadmedicion.Idcambio = valida.intv(dataRow, "Idcambio");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        ///  Obtiene una pagina de registros de la tabla Master_UnidadMedicion ordenados por IdUM
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_Master_UnidadMedicion> listaPorIdUM(int filaInicio, int filaFin)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all Master_UnidadMedicion */
            List<MJ_Master_UnidadMedicion> lista = new List<MJ_Master_UnidadMedicion>();
            MJ_Master_UnidadMedicion mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllPaginadoPorIdUM(filaInicio, filaFin);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_Master_UnidadMedicion();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fecharegistro = valida.datetimed(dataRow, "Fecharegistro");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.Fechafin = valida.datetimev(dataRow, "Fechafin");
                    mj_master_unidadmedicion.Usuariocambio = valida.stringd(dataRow, "Usuariocambio");
                    mj_master_unidadmedicion.Fechacambio = valida.datetimev(dataRow, "Fechacambio");
                    mj_master_unidadmedicion.Idcambio = valida.intv(dataRow, "Idcambio");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        ///  Obtiene todos los registros de la tabla Master_UnidadMedicion activos de acuerdo a la Prestadora seleccionada
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> listaTodasMasterUnidaddeMedicionPorIdPrestadora(int idPrestadora)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all Master_UnidadMedicion */
            List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> lista = new List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA>();
            MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllVistaMasterUnidaddeMedicionPorIdPrestadora(idPrestadora);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                // Rows come from the view VW_MASTER_UNIDAD_MEDICION_PRESTADORA, filtered only by
                // IdPrestadora. Only seven columns are copied into each object.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Medidor = valida.stringd(dataRow, "medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.IdPrestadora = valida.intv(dataRow, "IdPrestadora");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        ///  Obtiene los registros de la tabla Master_UnidadMedicion activos de acuerdo a la Prestadora seleccionada
        ///  para editar un registro
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> CargarMasterUnidaddeMedicionEditarParaAprovechamientosPorIdPrestadora(int idPrestadora)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all VW_Master_VW_Master_UnidaddeMedicion */
            List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> lista = new List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA>();
            MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllVistaMasterUnidaddeMedicionPorIdPrestadora(idPrestadora);    

            // This runs the same query and mapping as
            // listaTodasMasterUnidaddeMedicionPorIdPrestadora. Units already present in
            // Master_Aprovechamientos are not excluded here, unlike in
            // CargarMasterUnidaddeMedicionParaAprovechamientosPorIdPrestadora.
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Medidor = valida.stringd(dataRow, "medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.IdPrestadora = valida.intv(dataRow, "IdPrestadora");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        ///  Obtiene todos los registros de la tabla Master_UnidadMedicion activos de acuerdo a la Prestadora seleccionada
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> CargarMasterUnidaddeMedicionParaAprovechamientosPorIdPrestadora(int idPrestadora)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all Master_UnidadMedicion */
            List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> lista = new List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA>();
            MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllVistaMasterUnidaddeMedicionPorIdPrestadora(idPrestadora);

            // The clause starts with "and", so it relies on the text from
            // querySelectAllVistaMasterUnidaddeMedicionPorIdPrestadora ending in its WHERE
            // condition. Anything that builder placed after that condition, such as ordering,
            // would make the joined text invalid. The leading spaces keep "and" apart from the
            // last token of the base query. The int is written as its decimal digits, so
            // idPrestadora 5 gives IdPrestadora=5.
            string subconsulta = "   and idum not in (select idUM from Master_Aprovechamientos where IdPrestadora=" + idPrestadora + ")";

            // The result is units of the provider with no row in Master_Aprovechamientos for the
            // same provider. If that subquery returns any NULL idUM, NOT IN matches nothing and
            // the list comes back empty.
            query = query + subconsulta;

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Medidor = valida.stringd(dataRow, "medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.IdPrestadora = valida.intv(dataRow, "IdPrestadora");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        ///  Obtiene todos los registros de la tabla Master_UnidadMedicion activos de acuerdo a la Prestadora seleccionada
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> listaCargaGridVW_MasterUnidaddeMedicionPorIdPrestadora(int idPrestadora)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all Master_UnidadMedicion */
            List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> lista = new List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA>();
            MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllVistaMasterUnidaddeMedicionPorIdPrestadora(idPrestadora);   

            // This runs the same query and mapping as
            // listaTodasMasterUnidaddeMedicionPorIdPrestadora, with no extra filter.
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Medidor = valida.stringd(dataRow, "medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.IdPrestadora = valida.intv(dataRow, "IdPrestadora");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        ///  Obtiene todos los registros de la tabla Master_UnidadMedicion activos de acuerdo a la Prestadora seleccionada
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> listaVW_MasterUnidaddeMedicionPorIdPrestadora(int idPrestadora)
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all Master_UnidadMedicion */
            List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> lista = new List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA>();
            MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllVistaMasterUnidaddeMedicionPorIdPrestadora(idPrestadora);

             // Two filters are appended to the provider query. A unit must have no row in
             // MASTER_INSTALACIONES whose IdPS equals idPrestadora, and it must have a row in
             // Master_Aprovechamientos for the same IDPrestadora. Both are joined with "and", so
             // their order does not change the result.
             string subconsulta = "  and idum not in (select idUM from MASTER_INSTALACIONES where IdPS=" + idPrestadora + ")";

            query = query + subconsulta;
             // subconsulta is reused only after its first value has already been appended to
             // query. Changing this order would drop the MASTER_INSTALACIONES filter.
             subconsulta = " and IdUM  in (select idUM from Master_Aprovechamientos where IDPrestadora=" + idPrestadora + ")";

            query = query + subconsulta;

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Medidor = valida.stringd(dataRow, "medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.IdPrestadora = valida.intv(dataRow, "IdPrestadora");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        ///  Obtiene todos los registros de la tabla Master_UnidadMedicion
        /// </summary>
        /// <returns>Regresa una lista de tipo MJ_Master_UnidadMedicion</returns>
        public List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> listaVW_MasterUnidaddeMedicion()
        {
            /* Get connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();

            /* Get all VW_Master_VW_Master_UnidaddeMedicion */
            List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> lista = new List<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA>();
            MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA mj_master_unidadmedicion;


            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();

            /*Get Query */
            String query = querySelectAllVistaMasterUnidaddeMedicion();

            // This reads every row of the view with no filter, mapped the same way as the
            // provider-filtered lists.
            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_unidadmedicion = new MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA();
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Medidor = valida.stringd(dataRow, "medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.IdPrestadora = valida.intv(dataRow, "IdPrestadora");
                    lista.Add(mj_master_unidadmedicion);

                }

                return lista;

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
        /// Obtiene el ultimo IdUM dado de alta, es util para despues obtener el siguiente automatico con unidad de medicion
        /// </summary>
        /// <returns></returns>
        public int ObtenerMaximoUnidaddeMedicion()
        {
            /* open connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            /* Get query to get the maximum IdUM */
            String query = "select max(IdUM) as Maximo from Master_UnidadMedicion ";
            // id stays 0 when the table holds no rows, so callers get 0 rather than an error.
            int id = 0;

            try
            {
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                // An aggregate MAX without GROUP BY always returns exactly one row, so the
                // row-count check holds even on an empty table.
                sqldataAdapter.Fill(dataTable);



                int filas = dataTable.Rows.Count;

                /* validate if any row were selected */
                if (dataTable != null && filas == 1)
                {
                    // On an empty table MAX yields NULL. That value fails this check, so parsing
                    // is skipped and 0 is returned. For example, IdUM values 3, 7 and 12 return
                    // 12, and no rows return 0.
                    if (dataTable.Rows[0].ItemArray[0].ToString() != "")
                        id = int.Parse(dataTable.Rows[0].ItemArray[0].ToString());
                }

                return id;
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
        /// Obtiene el ultimo ID_UM dado de alta, es util para despues obtener el siguiente automatico con unidad de medicion
        /// </summary>
        /// <returns></returns>
        public int ObtenerMaximoID_UM()
        {
            /* open connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            /* Get query to get the maximum Id_UM */
            String query = "select max(Id_UM) as Maximo from Master_UnidadMedicion ";
            // This works independently of ObtenerMaximoUnidaddeMedicion. Id_UM and IdUM are
            // separate columns, and their maxima may differ.
            int id = 0;

            try
            {
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);



                int filas = dataTable.Rows.Count;

                /* validate if any row were selected */
                if (dataTable != null && filas == 1)
                {
                    // A NULL maximum on an empty table fails this check, so 0 is returned. For
                    // example, Id_UM values 1 and 5 return 5.
                    if (dataTable.Rows[0].ItemArray[0].ToString() != "")
                        id = int.Parse(dataTable.Rows[0].ItemArray[0].ToString());
                    else
                        id = 0;

                }

                return id;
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
        /// obtiene el MJ_Master_UnidadMedicion correspondiente al IdMedidor
        /// </summary>
        /// <param name="IdMedidor">ID del medidor asociado a la Master_UnidadMedicion</param>
        /// <returns> regresa el MJ_Master_UnidadMedicion con el IdMedidor correspondiente  si no existe regresa null</returns>
        public MJ_Master_UnidadMedicion obtenerPorIdMedidor(int IdMedidor)
        {
            /* open connection to database */
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            /* Get query to get Master_UnidadMedicion by ID */
            String query = queryObtenerPorIdMedidor(IdMedidor);
            // The object is created before the query runs. It is filled only when exactly one row
            // matches the meter; otherwise null is returned.
            MJ_Master_UnidadMedicion mj_master_unidadmedicion = new MJ_Master_UnidadMedicion();

            /* Validator of nullable values */
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables valida = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter sqldataAdapter = new SqlDataAdapter(query, conn);

                sqldataAdapter.Fill(dataTable);

                int filas = dataTable.Rows.Count;

                /* validate if any row were selected */
                if (dataTable != null && filas == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    
                    // This mapping fills the same fields as obtenerPorIdUM and leaves IdPrestadora
                    // unread.
                    mj_master_unidadmedicion.Idum = valida.intd(dataRow, "Idum");
                    mj_master_unidadmedicion.Id_um = valida.intd(dataRow, "Id_Um");
                    mj_master_unidadmedicion.Id_medidor = valida.intd(dataRow, "Id_Medidor");
                    mj_master_unidadmedicion.Id_logs = valida.intd(dataRow, "Id_Logs");
                    mj_master_unidadmedicion.Fecharegistro = valida.datetimed(dataRow, "Fecharegistro");
                    mj_master_unidadmedicion.Fechainicio = valida.datetimed(dataRow, "Fechainicio");
                    mj_master_unidadmedicion.Fechafin = valida.datetimev(dataRow, "Fechafin");
                    mj_master_unidadmedicion.Usuariocambio = valida.stringd(dataRow, "Usuariocambio");
                    mj_master_unidadmedicion.Fechacambio = valida.datetimev(dataRow, "Fechacambio");
                    mj_master_unidadmedicion.Idcambio = valida.intv(dataRow, "Idcambio");
                   
                }
                else
                {
                    if (filas > 1)
                    {
                        return null;
                    }
                    if (filas < 1)
                    {
                        return null;
                    }
                }

                return mj_master_unidadmedicion;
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
        /// Crea la consulta para Agregar un registro en la tabla Master_UnidadMedicion
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto con los datos a guardar</param>
        /// <returns>regresa el query generado</returns>
        private String queryAgregar(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            // No column names are passed to the insert builder, so values are placed by position.
            // The order of these calls must follow the column order the insert targets.
            CreaQueryInsert query = new CreaQueryInsert();

            StringBuilder sbQuery = new StringBuilder();


            sbQuery.Append(query.SetStart("[dbo].[Master_UnidadMedicion]"));
            // Only this first call passes true as its last argument. A column inserted before it
            // must take over that flag.
            sbQuery.Append(query.setInt(mj_master_unidadmedicion.Idum, false, true));
            sbQuery.Append(query.setInt(mj_master_unidadmedicion.Id_um, false, false));
            sbQuery.Append(query.setInt(mj_master_unidadmedicion.Id_medidor, false, false));
            sbQuery.Append(query.setInt(mj_master_unidadmedicion.Id_logs, false, false));
            sbQuery.Append(query.setDateYMD(mj_master_unidadmedicion.Fecharegistro, false, false));
            sbQuery.Append(query.setDateYMD(mj_master_unidadmedicion.Fechainicio, false, false));
            sbQuery.Append(query.setDateYMD(mj_master_unidadmedicion.Fechafin, false, false));
            sbQuery.Append(query.setString(mj_master_unidadmedicion.Usuariocambio, false, false));
            sbQuery.Append(query.setDateYMD(mj_master_unidadmedicion.Fechacambio, false, false));
            sbQuery.Append(query.setInt(mj_master_unidadmedicion.Idcambio, false, false));
            // Only this final call passes true as its second-to-last argument. A column added
            // after IdPrestadora must take over that flag, and IdPrestadora must then pass false.
            sbQuery.Append(query.setInt(mj_master_unidadmedicion.IdPrestadora, true, false));
            sbQuery.Append(query.setEnd());
            return sbQuery.ToString();
        }

        /// <summary>
        /// Crea la consulta de tipo select where para obtener un solo Master_UnidadMedicion por IdUM en la tabla Master_UnidadMedicion
        /// </summary>
        /// <param name="IdUM">Id unico de la Master_UnidadMedicion a consultar</param>
        /// <returns></returns>
        private String queryObtenerPorIdUM(int IdUM)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor query = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();

            // The query filters on the IdUM column with the given int. obtenerPorIdUM relies on
            // this returning at most the rows with that exact value.
            return query.setQuery("[dbo].[Master_UnidadMedicion]", "IdUM", IdUM);
        }



        /// <summary>
        /// Crea la consulta de tipo select para obtener todos los Master_UnidadMedicion en la tabla Master_UnidadMedicion
        /// </summary>
        /// <returns></returns>
        private String querySelectAll()
        {
            /* Create query class object */
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect query = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect();

            return query.setQuery("[dbo].[Master_UnidadMedicion]");

        }


        /// <summary>
        /// Crea la consulta del tipo update para actualizar el registro en la tabla Master_UnidadMedicion
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto con las valores a actualizar</param>
        /// <returns></returns>
        private String queryActualizar(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            StringBuilder sbQuery = new StringBuilder();

            DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate query = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate();


            // IdUM is never part of the SET list, so an update cannot change a row's key. The key
            // only selects the row in the WHERE clause below.
            sbQuery.Append(query.setStart("[dbo].[Master_UnidadMedicion] ", false));
            sbQuery.Append(query.setInt("Id_UM", mj_master_unidadmedicion.Id_um, false, false));
            sbQuery.Append(query.setInt("ID_Medidor", mj_master_unidadmedicion.Id_medidor, false, false));
            sbQuery.Append(query.setInt("Id_Logs", mj_master_unidadmedicion.Id_logs, false, false));
            sbQuery.Append(query.setDateYMD("FechaRegistro", mj_master_unidadmedicion.Fecharegistro, false, false));
            sbQuery.Append(query.setDateYMD("FechaInicio", mj_master_unidadmedicion.Fechainicio, false, false));
            sbQuery.Append(query.setDateYMD("FechaFin", mj_master_unidadmedicion.Fechafin, false, false));
            sbQuery.Append(query.setString("UsuarioCambio", mj_master_unidadmedicion.Usuariocambio, false, false));
            sbQuery.Append(query.setDateYMD("FechaCambio", mj_master_unidadmedicion.Fechacambio, false, false));
            // IDCambio is the last SET column and is the only one passing true as its first flag.
            // A column added after it must take over that flag, and IDCambio must then pass false.
            sbQuery.Append(query.setInt("IDCambio", mj_master_unidadmedicion.Idcambio, true, false));


            // The WHERE clause uses the object's Idum. If Idum is left at a value no row holds,
            // the update affects nothing.
            sbQuery.Append(query.setWhere("IdUM", mj_master_unidadmedicion.Idum));
            return sbQuery.ToString();
        }

        /// <summary>
        /// Crea la consulta del tipo update para actualizar FechaFin si es una sustitucion del registro
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto con los datos</param>
        /// <returns></returns>
        private String queryActualizarSustitucion(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            StringBuilder sbQuery = new StringBuilder();

            DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate query = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate();


            sbQuery.Append(query.setStart("[dbo].[Master_UnidadMedicion] ", false));
            // FechaFin is the only SET column, so it carries the true flag that the builder
            // receives for the last column.
            sbQuery.Append(query.setDateYMD("FechaFin", mj_master_unidadmedicion.Fechafin, true, false));
           


            sbQuery.Append(query.setWhere("IdUM", mj_master_unidadmedicion.Idum));
            return sbQuery.ToString();
        }

        /// <summary>
        /// genera la consulta para actualizar el Id Prestadora
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto con los valores a actualizar</param>
        /// <returns></returns>
        private String queryActualizarIdPrestadora(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            StringBuilder sbQuery = new StringBuilder();

            DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate query = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate();

            sbQuery.Append(query.setStart("[dbo].[Master_UnidadMedicion] ", false));
            sbQuery.Append(query.setInt("IdPrestadora", mj_master_unidadmedicion.IdPrestadora, false, false));
            // Id_Logs is the last SET column, so it carries the true flag and IdPrestadora passes
            // false.
            sbQuery.Append(query.setInt("Id_Logs", mj_master_unidadmedicion.Id_logs, true, false));
            sbQuery.Append(query.setWhere("IdUM", mj_master_unidadmedicion.Idum));
            return sbQuery.ToString();
        }

        /// <summary>
        /// Genera la consulta para actualizar el Id Logs
        /// </summary>
        /// <param name="mj_master_unidadmedicion">objeto con el valor a actualizar</param>
        /// <returns></returns>
        private String queryActualizarIdLogs(MJ_Master_UnidadMedicion mj_master_unidadmedicion)
        {
            StringBuilder sbQuery = new StringBuilder();

            DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate query = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryUpdate();

            sbQuery.Append(query.setStart("[dbo].[Master_UnidadMedicion] ", false));
            // Id_Logs is the only SET column, so it carries the true flag.
            sbQuery.Append(query.setInt("Id_Logs", mj_master_unidadmedicion.Id_logs, true, false));
            sbQuery.Append(query.setWhere("IdUM", mj_master_unidadmedicion.Idum));
            return sbQuery.ToString();
        }







        /// <summary>
        /// Crea la consulta de tipo delete para eliminar un Master_UnidadMedicion de la tabla Master_UnidadMedicion
        /// </summary>
        /// <param name="IdUM">id unico a eliminar</param>
        /// <returns></returns>
        private String queryElimnarPorIdUM(int IdUM)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryEliminar query = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryEliminar();
            // The delete filters on IdUM with the given int. Every matching row is removed.
            return query.setQuery("[dbo].[Master_UnidadMedicion]", "IdUM", IdUM);

        }


        /// <summary>
        /// Crea la consulta para seleccionar los Master_UnidadMedicion con el IdUM indicado de la tabla Master_UnidadMedicion
        /// </summary>
        /// <returns></returns>
        private String querySelectAllPorIdUM(int IdUM)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere query = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // This builder filters by column and value like CreaQueryObtenerPor, but here it feeds
            // a list. Any number of matching rows is mapped.
            return query.setQuery("[dbo].[Master_UnidadMedicion]", "IdUM", IdUM);

        }

        /// <summary>
        /// Crea la consulta de tipo select para obtener todos los registros de la vista VW_MASTER_UNIDAD_MEDICION_PRESTADORA
        /// </summary>
        /// <returns></returns>
        private String querySelectAllVistaMasterUnidaddeMedicion()
        {
            /* Create query class object */
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect query = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect();

            return query.setQuery("[dbo].[VW_MASTER_UNIDAD_MEDICION_PRESTADORA]");

        }

        /// <summary>
        /// Crea la consulta de tipo select para obtener todas las unidades de medicion por IdPrestadora en la VW_MASTER_UNIDAD_MEDICION_PRESTADORA
        /// </summary>
        /// <returns></returns>
        private String querySelectAllVistaMasterUnidaddeMedicionPorIdPrestadora(int IdPrestadora)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere query = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
            // Three methods extend this text by appending "and" clauses. Its output must keep
            // ending with the IdPrestadora condition for those additions to stay valid.
            return query.setQuery("[dbo].[VW_MASTER_UNIDAD_MEDICION_PRESTADORA]", "IdPrestadora", IdPrestadora);
        }


        /// <summary>
        /// Crea la consulta paginada por IdUM de la tabla Master_UnidadMedicion
        /// </summary>
        /// <returns></returns>
        private String querySelectAllPaginadoPorIdUM(int filaInicio, int filaFin)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado query = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
            // Paging is keyed on IdUM, so the page boundaries follow the IdUM order of the table.
            return query.setQuery("[dbo].[Master_UnidadMedicion]", "IdUM", filaInicio, filaFin);

        }



        /// <summary>
        /// Crea la consulta de tipo select where para obtener un solo Master_UnidadMedicion por IdMedidor en la tabla Master_UnidadMedicion
        /// </summary>
        /// <param name="IdMedidor">Id del medidor a consultar</param>
        /// <returns></returns>
        private String queryObtenerPorIdMedidor(int IdMedidor)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor query = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();

            // This filters on the Id_Medidor column. obtenerPorIdMedidor treats more than one
            // match as not found.
            return query.setQuery("[dbo].[Master_UnidadMedicion]", "Id_Medidor", IdMedidor);
        }

    }
}
