/*
 * Reads and writes rows of the Master_Titulos table and two validation views on SQL Server, and
 * maps each row to MJ_Master_Titilos or MJ_VW_VALIDACION_TITULOS. Each public method gets its own
 * connection from DataAccessManager.GetConnection1. It builds its SQL through a private query*
 * helper or one of the CreaQuery* builders, runs it, and closes the connection in a finally block,
 * so no state is kept between calls. Whole-row inserts and updates share agregarParametros, which
 * turns nulls into DBNull. Reads fill a DataTable and copy the same columns into a new model per
 * row. The obtenerPor* methods return an object only when exactly one row matches, and null
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Implements IDAOJ_Master_Titilos without any fields. Every method creates its own
    /// DataAccessManager, ValidaNullables and query builder instances, so no call depends on an
    /// earlier one and the methods can be called in any order or from separate requests.
    /// </summary>
    public class DAOJ_Master_Titulos : IDAOJ_Master_Titilos
    {

        /// <summary>
        /// Inserts one full row. The text comes from queryAgregar and every value is bound by
        /// agregarParametros, so the insert names all 23 columns, IdTitulo included. The caller
        /// must therefore supply the key itself, and any constraint the table enforces on it
        /// surfaces as a SqlException that reaches the caller unchanged. Model fields left null are
        /// stored as SQL NULL through valorParametro.
        /// </summary>
        public void agregar(MJ_Master_Titilos mj_master_titilos)
        {
            // ExecuteNonQuery needs an open connection, so this method and the other write methods
            // rely on GetConnection1 returning one that is already open. The reading methods use
            // SqlDataAdapter.Fill instead, which opens a closed connection by itself and restores
            // its prior state afterwards.
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_master_titilos);
            try
            {
                SqlCommand cmd = new SqlCommand(query, cnn);
                // Parameters must be attached before ExecuteNonQuery runs. agregarParametros adds
                // all 23 names that the insert text references, and any placeholder left without a
                // matching parameter makes the server reject the command.
                agregarParametros(cmd, mj_master_titilos);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // The bare throw passes the original exception on with its stack trace. The
                // finally block then closes the connection whether the insert succeeded or not.
                throw;
            }
            finally
            {
                cnn.Close();
            }
        }

        /// <summary>
        /// Overwrites every column except IdTitulo for the row whose IdTitulo equals the model's.
        /// All 22 SET columns come from the model, so any field left null is written as NULL. A
        /// caller that wants to change one column should first load the row, for example with
        /// obtenerPorIdTitulo, then edit that field and pass the whole model back. An IdTitulo that
        /// matches no row updates zero rows; the count from ExecuteNonQuery is not checked, so no
        /// error results.
        /// </summary>
        public void actualizar(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_master_titilos);
            SqlCommand cmd = new SqlCommand(query, cnn);
            // agregarParametros binds the same 23 names for this update as for the insert. The
            // update text uses all of them, @IdTitulo being used only in the WHERE clause.
            agregarParametros(cmd, mj_master_titilos);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure reported by the server goes back to the caller as an exception.
                // Nothing is retried, and the row keeps whatever the database left after the
                // failed statement.
                throw ex;
            }
            finally
            {
                cnn.Close();
            }

        }

        /// <summary>
        /// Changes only Estatus for one title and leaves every other column as it was. Both values
        /// are written into the statement text. For example, Estatus 3 and Idtitulo 42 give: update
        /// Master_Titulos set Estatus=3 where idTitulo=42. An id with no row changes nothing and
        /// raises no error. Lists that filter on Estatus, such as listaPorEstatus,
        /// listaPorIdValidador and listaPorTitulosUVA, see the new value from the next call on.
        /// </summary>
        public void actualizarEstatus(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = "update Master_Titulos set Estatus=" + mj_master_titilos.Estatus + " where idTitulo=" +mj_master_titilos.Idtitulo+"";
            SqlCommand cmd = new SqlCommand(query, cnn);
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
        /// Sets Estatus, FechaValidacion and Validada for one IdTitulo using the text from
        /// queryActualizarSupervisorValidacion. No parameters are added to this command, so the
        /// builder has to place the model's values into the text itself. IdTitulo only selects the
        /// row and is never changed here.
        /// </summary>
        public void actualizarValidacionSupervisor(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizarSupervisorValidacion(mj_master_titilos);
            SqlCommand cmd = new SqlCommand(query, cnn);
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
        /// Writes ValidacionUVA and IdUVA for one title through queryActualizarUVAValidacion and
        /// leaves Estatus and Validada untouched. listaPorTitulosUVA keeps only rows whose IdUVA is
        /// null, so once this stores a non-null IdUVA the title drops out of that list.
        /// </summary>
        public void actualizarValidacionUVA(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizarUVAValidacion(mj_master_titilos);
            SqlCommand cmd = new SqlCommand(query, cnn);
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
        /// Runs queryRechazoUVAValidacion, which sets the same three columns as the supervisor
        /// update: Estatus, FechaValidacion and Validada, for one IdTitulo. The two paths differ
        /// only in the model values their callers pass in. Each has its own builder, so editing one
        /// builder leaves the other statement as it was.
        /// </summary>
        public void actualizarRechazoUVA(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryRechazoUVAValidacion(mj_master_titilos);
            SqlCommand cmd = new SqlCommand(query, cnn);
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
        /// Stamps FechaFin and FechaCambio on one title through queryActualizarSustitucion. Once
        /// FechaFin holds a value, the row leaves every list here that filters on FechaFin IS NULL.
        /// It then shows up in listaHistoricosTitulos and listaHistoricoTitulosPorIdPrestadora
        /// instead.
        /// </summary>
        public void actualizarSustitucion(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizarSustitucion(mj_master_titilos);
            SqlCommand cmd = new SqlCommand(query, cnn);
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
        /// Assigns a validator by setting only idValidador. For example, Idvalidador 7 and Idtitulo
        /// 42 give: update Master_Titulos set idValidador=7 where IdTitulo=42. Afterwards the title
        /// is gone from listaTitulosSinValidador. If its FechaFin and IDCambio are null, it appears
        /// in listaTitulosYaAsignados. It appears in listaPorIdValidador(7) only when its Estatus
        /// and Validada also meet that method's filter.
        /// </summary>
        public void actualizarAsignacionValidadorTitulos(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = "update Master_Titulos set idValidador=" + mj_master_titilos.Idvalidador + " where IdTitulo=" + mj_master_titilos.Idtitulo + "";
            SqlCommand cmd = new SqlCommand(query, cnn);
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
        /// Rewrites seven columns in one statement, all taken from the model: IdPrestadora,
        /// Estatus, FechaValidacion, Validada, IdValidador, ValidacionUVA and IdUVA. The row is
        /// chosen by the model's IdTitulo. Whatever the builder writes for each model value
        /// replaces the stored column, so callers must fill all seven fields with the values they
        /// want kept. Once IdPrestadora is set, the title stops matching listaIdPrestadoraNulo.
        /// </summary>
        public void actualizarIdPrestadora(MJ_Master_Titilos mj_master_titilos)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizarIdPrestadora(mj_master_titilos);
            SqlCommand cmd = new SqlCommand(query, cnn);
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
        /// Returns current titles, meaning FechaFin IS NULL, that have an RFC, sorted by RFC. Both
        /// tests on RFC are needed because IS NOT NULL alone would still let an empty RFC through.
        /// Example: current rows with RFC 'B', NULL, '' and 'A' come back as A and then B.
        /// </summary>
        public List<MJ_Master_Titilos> listaRFC()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mJ_Master_Titilos;
            // One ValidaNullables instance reads the named columns of every row in the loop below.
            // It is created per call, like the connection.
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            // querySelectAll returns a select over the whole table with no filter, so this method
            // adds its own WHERE. Every method that starts from querySelectAll appends a clause
            // beginning with WHERE in the same way.
            query += " WHERE FechaFin IS NULL and RFC is NOT null and RFC<>'' order by RFC ";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                // Fill loads every matching row into memory before any model is built. The cost
                // therefore grows with the number of rows returned, not with the number the caller
                // later uses.
                adapter.Fill(dt);
                // Each row becomes a new MJ_Master_Titilos. An empty result gives an empty list,
                // never null, so callers can loop over the return value without checking it.
                foreach (DataRow row in dt.Rows)
                {
                    mJ_Master_Titilos = new MJ_Master_Titilos();
                    // Some names here differ in case from the table's columns, for example
                    // Idtitulo against IdTitulo. DataRow lookups by name ignore case unless two
                    // columns differ only in case, so these still resolve. The same 23 reads are
                    // repeated in every Master_Titulos list and obtenerPor* method. A new column
                    // therefore has to be added to each copy, as well as to queryAgregar,
                    // queryActualizar and agregarParametros.
                    mJ_Master_Titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");  
                    mJ_Master_Titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mJ_Master_Titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mJ_Master_Titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mJ_Master_Titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mJ_Master_Titilos.Titular = validaNullables.stringd(row, "Titular");
                    mJ_Master_Titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mJ_Master_Titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mJ_Master_Titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mJ_Master_Titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mJ_Master_Titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mJ_Master_Titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mJ_Master_Titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mJ_Master_Titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mJ_Master_Titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mJ_Master_Titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mJ_Master_Titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mJ_Master_Titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mJ_Master_Titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mJ_Master_Titilos.Validada = validaNullables.boolv(row, "Validada");
                    mJ_Master_Titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mJ_Master_Titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mJ_Master_Titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mJ_Master_Titilos);
                }
                // The return sits inside the try, so the finally block runs after the list is
                // built and closes the connection before the caller receives the result.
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
        /// Returns current titles that have no IdPrestadora yet. actualizarIdPrestadora is the
        /// method here that fills that column, after which the title no longer appears in this
        /// list. No ORDER BY is given, so the rows come back in whatever order the server chooses.
        /// </summary>
        public List<MJ_Master_Titilos> listaIdPrestadoraNulo()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mJ_Master_Titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            // Both conditions must hold. A historical row without an IdPrestadora is left out, and
            // so is a current row that already has one.
            query += " WHERE FechaFin IS NULL and IdPrestadora is null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mJ_Master_Titilos = new MJ_Master_Titilos();
                    // The mapping is the same as in listaRFC. Volumen_Titulo is read through
                    // floatd and Validada through boolv, so the model's property types have to
                    // accept what those helpers return.
                    mJ_Master_Titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mJ_Master_Titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mJ_Master_Titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mJ_Master_Titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mJ_Master_Titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mJ_Master_Titilos.Titular = validaNullables.stringd(row, "Titular");
                    mJ_Master_Titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mJ_Master_Titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mJ_Master_Titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mJ_Master_Titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mJ_Master_Titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mJ_Master_Titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mJ_Master_Titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mJ_Master_Titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mJ_Master_Titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mJ_Master_Titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mJ_Master_Titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mJ_Master_Titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mJ_Master_Titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mJ_Master_Titilos.Validada = validaNullables.boolv(row, "Validada");
                    mJ_Master_Titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mJ_Master_Titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mJ_Master_Titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mJ_Master_Titilos);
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
        /// Returns titles that are current and have no IDCambio. A row with FechaFin null but
        /// IDCambio set is left out, as is every historical row. Example: rows (FechaFin NULL,
        /// IDCambio NULL) and (FechaFin NULL, IDCambio 5) give a one-element list.
        /// </summary>
        public List<MJ_Master_Titilos> lista()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mJ_Master_Titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            // The base text has no filter, so this clause supplies the whole WHERE. Rows are not
            // ordered.
            query += " WHERE FechaFin IS NULL and IDCambio is null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mJ_Master_Titilos = new MJ_Master_Titilos();
                    mJ_Master_Titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mJ_Master_Titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mJ_Master_Titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mJ_Master_Titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mJ_Master_Titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mJ_Master_Titilos.Titular = validaNullables.stringd(row, "Titular");
                    mJ_Master_Titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mJ_Master_Titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mJ_Master_Titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mJ_Master_Titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mJ_Master_Titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mJ_Master_Titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mJ_Master_Titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mJ_Master_Titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mJ_Master_Titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mJ_Master_Titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mJ_Master_Titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mJ_Master_Titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mJ_Master_Titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mJ_Master_Titilos.Validada = validaNullables.boolv(row, "Validada");
                    mJ_Master_Titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mJ_Master_Titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mJ_Master_Titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mJ_Master_Titilos);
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
        /// Reads VW_VALIDACION_TITULOS rows for one validator and copies them into
        /// MJ_VW_VALIDACION_TITULOS. That model holds 13 fields. Descripcion and RazonSocial are
        /// read only from the views; the rest share names with Master_Titulos columns. The id is
        /// written into the text, so idValidador 7 gives the view select followed by WHERE
        /// idValidador=7.
        /// </summary>
        public List<MJ_VW_VALIDACION_TITULOS> listaValidacionTitulosPorIdValidador(int idValidador)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_VW_VALIDACION_TITULOS> lista = new List<MJ_VW_VALIDACION_TITULOS>();
            MJ_VW_VALIDACION_TITULOS mj_vw_validacion_titulos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllVW_ValidacionTitulos();
            // The select returned by querySelectAllVW_ValidacionTitulos must still accept a WHERE
            // after it, because this line appends one directly.
            query += " WHERE idValidador=" + idValidador;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_vw_validacion_titulos = new MJ_VW_VALIDACION_TITULOS();

                    // No FechaFin filter is added here. Which titles appear, current or
                    // historical, depends on how the view itself is defined.
                    mj_vw_validacion_titulos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_vw_validacion_titulos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_vw_validacion_titulos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_vw_validacion_titulos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_vw_validacion_titulos.Titular = validaNullables.stringd(row, "Titular");                   
                    mj_vw_validacion_titulos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_vw_validacion_titulos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_vw_validacion_titulos.Descripcion = validaNullables.stringd(row, "Descripcion");
                    mj_vw_validacion_titulos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_vw_validacion_titulos.RazonSocial = validaNullables.stringd(row, "RazonSocial");
                    mj_vw_validacion_titulos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_vw_validacion_titulos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_vw_validacion_titulos.IdUVA = validaNullables.intv(row, "IdUVA");
                    // The list holds one model per view row in the order the server returned them.
                    // An empty view result gives an empty list.
                    lista.Add(mj_vw_validacion_titulos);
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
        /// Works like listaValidacionTitulosPorIdValidador but reads VW_NO_VALIDACION_TITULOS. Both
        /// fill the same model type, so the two views must expose every column read below under the
        /// same names, idValidador included, since the WHERE clause refers to it.
        /// </summary>
        public List<MJ_VW_VALIDACION_TITULOS> listaNoValidacionTitulosPorIdValidador(int idValidador)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_VW_VALIDACION_TITULOS> lista = new List<MJ_VW_VALIDACION_TITULOS>();
            MJ_VW_VALIDACION_TITULOS mj_vw_novalidacion_titulos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllVW_NoValidacionTitulos();
            // The validator id goes into the text the same way as in the other view method. For
            // example, 7 gives WHERE idValidador=7.
            query += " WHERE idValidador=" + idValidador;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_vw_novalidacion_titulos = new MJ_VW_VALIDACION_TITULOS();

                    mj_vw_novalidacion_titulos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_vw_novalidacion_titulos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_vw_novalidacion_titulos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_vw_novalidacion_titulos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_vw_novalidacion_titulos.Titular = validaNullables.stringd(row, "Titular");
                    mj_vw_novalidacion_titulos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_vw_novalidacion_titulos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_vw_novalidacion_titulos.Descripcion = validaNullables.stringd(row, "Descripcion");
                    mj_vw_novalidacion_titulos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_vw_novalidacion_titulos.RazonSocial = validaNullables.stringd(row, "RazonSocial");
                    mj_vw_novalidacion_titulos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_vw_novalidacion_titulos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_vw_novalidacion_titulos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_vw_novalidacion_titulos);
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
        /// Returns current titles that have no IdValidador yet;
        /// actualizarAsignacionValidadorTitulos is what assigns one. Unlike
        /// listaTitulosYaAsignados, this does not test IDCambio, so a current row with IDCambio set
        /// still appears here.
        /// </summary>
        public List<MJ_Master_Titilos> listaTitulosSinValidador()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            // An unassigned title leaves this list as soon as idValidador holds any value,
            // including one that points to no existing validator.
            query += " WHERE FechaFin IS NULL and IdValidador is null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns current titles that have a validator and no IDCambio. Between them, this list
        /// and listaTitulosSinValidador split the current rows by IdValidador, except that rows
        /// with IDCambio set can only appear in the other list. Example: a current row with
        /// IdValidador 7 and IDCambio NULL is returned here; the same row with IDCambio 2 is not.
        /// </summary>
        public List<MJ_Master_Titilos> listaTitulosYaAsignados()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            // All three conditions must hold. Dropping the IDCambio test would make this list
            // match the complement of listaTitulosSinValidador exactly.
            query += " WHERE FechaFin IS NULL and IDCambio is null and IdValidador is not null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns current titles with the given Estatus, ordered by Titulo.
        /// querySelectAllPorEstatus already carries the Estatus filter, which is why this method
        /// appends AND rather than WHERE. For example, Estatus 3 gives the helper's filter on
        /// Estatus followed by AND FechaFin IS NULL order by Titulo.
        /// </summary>
        public List<MJ_Master_Titilos> listaPorEstatus(int Estatus)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorEstatus(Estatus);
            // ORDER BY has to come last in the statement, so no method may append further
            // conditions after this line.
            query+= " AND FechaFin IS NULL order by Titulo";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns rows with Estatus 1 that have a validator but no IdUVA. FechaFin is not tested,
        /// so historical rows meeting these conditions are returned as well.
        /// actualizarValidacionUVA sets IdUVA, which removes a row from this list.
        /// </summary>
        public List<MJ_Master_Titilos> listaPorTitulosUVA()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAll();
            // querySelectAll has no filter of its own, so this clause starts the WHERE. Its
            // conditions are joined by AND, meaning a row with Estatus 1 but no validator is
            // excluded.
            query += "  where Estatus=1 and IdUVA is null and IdValidador is not null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns every row with the given IdTitulo and Estatus, current or historical, using the
        /// two-column builder. The list holds however many rows match, which may be none, and
        /// callers decide from its count. Example: (42, 1) returns the rows whose IdTitulo is 42
        /// and whose Estatus is 1.
        /// </summary>
        public List<MJ_Master_Titilos> VerificarValidacionesAnexosPorTitulo(int idTitulo, int estatus)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            // queryValidacionAnexosporIdTitulo builds the complete statement, so nothing is
            // appended before it runs.
            string query = queryValidacionAnexosporIdTitulo(idTitulo,estatus);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns titles whose FechaFin is set, the opposite of the current-title filter used by
        /// most lists here. querySelectAllPorFechaFinIsNotNull builds the whole statement, so
        /// nothing is appended. In this class, actualizarSustitucion sets FechaFin on its own,
        /// while agregar and actualizar can set it along with all other columns.
        /// </summary>
        public List<MJ_Master_Titilos> listaHistoricosTitulos()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorFechaFinIsNotNull();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Narrows the current titles of one IdPrestadora to a single IdTitulo. The id is written
        /// into the text. For example, idPrestadora 5 and idTitulo 42 give the IdPrestadora filter,
        /// then AND FECHAFIN IS NULL, then AND IdTitulo=42. The result is empty when that title
        /// belongs to another IdPrestadora or has already ended.
        /// </summary>
        public List<MJ_Master_Titilos> listaTitulosparaAprovechamientosPorIdPrestadoraYIdTitulo(int idPrestadora,int? idTitulo)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdPrestadora(idPrestadora);
            query += " AND FECHAFIN IS NULL";
            // The appended clauses follow the helper's WHERE, so each one starts with AND. The
            // helper's text must therefore already contain a WHERE.
            query += " AND IdTitulo=" +idTitulo+"";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns the current titles of one IdPrestadora that have no entry in
        /// Master_Aprovechamientos yet.
        /// </summary>
        public List<MJ_Master_Titilos> listaTitulosparaAprovechamientosPorIdPrestadora(int idPrestadora)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdPrestadora(idPrestadora);
            query += " AND FECHAFIN IS NULL";
            // The subquery drops NULL IdTitulo values. NOT IN against a list containing NULL is
            // unknown for every row, which would make the whole query return nothing. Example: if
            // Master_Aprovechamientos holds IdTitulo 3, 9 and NULL, the test runs against (3, 9),
            // so title 4 is kept and title 9 is dropped.
            query += " AND IdTitulo NOT IN (select IdTitulo from Master_Aprovechamientos where idTitulo is not null)";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns all current titles of one IdPrestadora in server order. The two Aprovechamientos
        /// variants start from the same helper and the same FechaFin test, and each adds one more
        /// condition.
        /// </summary>
        public List<MJ_Master_Titilos> listaPorIdPrestadora(int idPrestadora)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdPrestadora(idPrestadora);
            // Only current titles are returned. listaHistoricoTitulosPorIdPrestadora returns the
            // remaining rows of the same IdPrestadora.
            query += " AND FECHAFIN IS NULL";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns the current titles assigned to one validator whose Estatus is 3 and whose
        /// Validada is still null. The conditions start with AND because
        /// querySelectAllPorIdValidador already holds the IdValidador filter.
        /// </summary>
        public List<MJ_Master_Titilos> listaPorIdValidador(int idValidador)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdValidador(idValidador);
            // All three extra conditions must hold. Example: a current row for this validator with
            // Estatus 3 and Validada NULL is returned; the same row with Validada set is not.
            query += " and fechafin is null  AND ESTATUS=3 and Validada IS NULL";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Counterpart of listaPorIdValidador: returns the validator's current titles with Estatus
        /// 1 and a non-null Validada.
        /// </summary>
        public List<MJ_Master_Titilos> listaPorIdValidadorYaValidados(int idValidador)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdValidador(idValidador);
            // Rows that fit neither list exist. A row with Estatus 3 and Validada set, or Estatus
            // 1 and Validada null, appears in neither listaPorIdValidador nor this method.
            query += " and fechafin is null  AND ESTATUS=1 and Validada IS NOT NULL";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns the historical titles (FechaFin set) of one IdPrestadora. Together with
        /// listaPorIdPrestadora it covers every row of that IdPrestadora, because each row's
        /// FechaFin is either null or not.
        /// </summary>
        public List<MJ_Master_Titilos> listaHistoricoTitulosPorIdPrestadora(int idPrestadora)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdPrestadora(idPrestadora);
            // Starts with and because the helper's text already holds the WHERE on IdPrestadora.
            query+= "  and FechaFin is not null";

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();                       
                        mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                        mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                        mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                        mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                        mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                        mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                        mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                        mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                        mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                        mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                        mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                        mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                        mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                        mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                        mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                        mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                        mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                        mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                        mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                        mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                        mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                        mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                        mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");                   
                        lista.Add(mj_master_titilos);                   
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
        /// Looks up one title by partial match on Titulo. The LIKE pattern wraps the bound value in
        /// %, so 'ABC' matches any Titulo containing ABC anywhere. One match fills and returns a
        /// new model. No match, or more than one, returns null, so text shared by several titles
        /// gives null even though rows exist.
        /// </summary>
        public MJ_Master_Titilos obtenerPorTituloValidacion(string TituloValidacion)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            // The pattern is assembled inside the SQL around the bound parameter, so the text
            // passed in is sent as a value. Any % or _ it contains still act as LIKE wildcards.
            string query = "select * from master_titulos where titulo like '%' + @TituloValidacion + '%'";
            MJ_Master_Titilos mj_master_titilos = new MJ_Master_Titilos();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                // A null argument is sent as an empty string rather than DBNull, so the pattern
                // always has a string between its two % signs.
                adapter.SelectCommand.Parameters.AddWithValue("@TituloValidacion", TituloValidacion ?? string.Empty);
                adapter.Fill(dt);
                // The row count alone picks the outcome: 1 builds the model, while more than 1 or
                // fewer than 1 returns null.
                int cantidad = dt.Rows.Count;

                if (dt != null && cantidad == 1)
                {
                    DataRow row = dt.Rows[0];
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");

                }
                else if (cantidad > 1)
                {
                    // Several rows matched. Null is returned instead of an arbitrary first row, so
                    // callers cannot tell this case from no match by the result alone.
                    return null;
                }
                else if (cantidad < 1)
                {
                    return null;
                }
                // Reached only when exactly one row matched, because the other counts have already
                // returned.
                return mj_master_titilos;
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

        public MJ_Master_Titilos obtenerPorTitulo(string Titulo)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = querySelectAllPorTitulo(Titulo);
            MJ_Master_Titilos mj_master_titilos = new MJ_Master_Titilos();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                // @Titulo is bound on the adapter's SelectCommand before Fill executes it.
                // querySelectAllPorTitulo returns fixed text that expects exactly this parameter
                // name.
                adapter.SelectCommand.Parameters.AddWithValue("@Titulo", valorParametro(Titulo));
                adapter.Fill(dt);
                int cantidad = dt.Rows.Count;

                if (dt != null && cantidad == 1)
                {
                    DataRow row = dt.Rows[0];
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");

                }
                else if (cantidad > 1)
                {
                    // Ambiguous results are treated like missing ones. Exactly one row has to
                    // carry this Titulo for a model to come back.
                    return null;
                }
                else if (cantidad < 1)
                {
                    return null;
                }
                return mj_master_titilos;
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
        /// Applies the same single-match rule as obtenerPorTitulo, keyed on Determinante. Exactly
        /// one match returns a filled model, while none or several return null.
        /// </summary>
        public MJ_Master_Titilos obtenerPorDeterminante(string determinante)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = querySelectAllPorDeterminante(determinante);
            MJ_Master_Titilos mj_master_titilos = new MJ_Master_Titilos();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                // valorParametro turns a null determinante into DBNull, so the parameter always
                // holds a value the command can send.
                adapter.SelectCommand.Parameters.AddWithValue("@Determinante", valorParametro(determinante));
                adapter.Fill(dt);
                int cantidad = dt.Rows.Count;

                if (dt != null && cantidad == 1)
                {
                    DataRow row = dt.Rows[0];
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                }
                else if (cantidad > 1)
                {
                    // More than one row shares this Determinante, so null is returned rather than
                    // picking one of them.
                    return null;
                }
                else if (cantidad < 1)
                {
                    return null;
                }
                return mj_master_titilos;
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
        /// Loads the row with the given IdTitulo through queryObtenerPorIdTitulo. No parameter is
        /// added, so the returned text must carry the id itself. Returns null when no row, or more
        /// than one, has that id. The result is the model actualizar expects: change its fields and
        /// pass it back, and the untouched columns keep their stored values.
        /// </summary>
        public MJ_Master_Titilos obtenerPorIdTitulo(int IdTitulo)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = queryObtenerPorIdTitulo(IdTitulo);
            MJ_Master_Titilos mj_master_titilos = new MJ_Master_Titilos();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                // Fill opens the connection if needed. The finally block closes it after the model
                // has been built or null has been returned.
                adapter.Fill(dt);
                int cantidad = dt.Rows.Count;

                if (dt != null && cantidad == 1)
                {
                    DataRow row = dt.Rows[0];
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                }
                else if (cantidad > 1)
                {
                    return null;
                }
                else if (cantidad < 1)
                {
                    return null;
                }
                return mj_master_titilos;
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
        /// Runs the delete built by queryEliminarPorIdTitulo for this IdTitulo. An id that matches
        /// no row deletes nothing and raises no error. SqlException and every other exception are
        /// passed on to the caller, and the finally block closes the connection in every case.
        /// </summary>
        public void eliminarPorIdTitulo(int IdTitulo)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryEliminarPorIdTitulo(IdTitulo);

            SqlCommand cmd = new SqlCommand(query, cnn);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // The typed catch has to come before the general one, which C# requires of a catch
                // without a type. Both branches rethrow, so callers see the failure either way.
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
        /// Returns every row with the given IdTitulo, current or historical, as a list rather than
        /// the single-or-null result of obtenerPorIdTitulo. A caller can therefore see every row
        /// that shares the id.
        /// </summary>
        public List<MJ_Master_Titilos> listaPorIdTitulo(int IdTitulo)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdTitulo(IdTitulo);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Overload that takes a row window instead of an id. CreaQuerySelectPaginado receives
        /// IdTitulo as its column and filaInicio and filaFin as its bounds, and that builder
        /// decides how the bounds are counted. No FechaFin filter is added, so historical and
        /// current rows are both in scope.
        /// </summary>
        public List<MJ_Master_Titilos> listaPorIdTitulo(int filaInicio, int filaFin)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Titilos> lista = new List<MJ_Master_Titilos>();
            MJ_Master_Titilos mj_master_titilos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdTitulo(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    mj_master_titilos = new MJ_Master_Titilos();
                    mj_master_titilos.Idtitulo = validaNullables.intd(row, "Idtitulo");
                    mj_master_titilos.Determinante = validaNullables.stringd(row, "Determinante");
                    mj_master_titilos.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    mj_master_titilos.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    mj_master_titilos.Titulo = validaNullables.stringd(row, "Titulo");
                    mj_master_titilos.Titular = validaNullables.stringd(row, "Titular");
                    mj_master_titilos.Volumen_titulo = validaNullables.floatd(row, "Volumen_Titulo");
                    mj_master_titilos.Anexos_portitulo = validaNullables.intv(row, "Anexos_Portitulo");
                    mj_master_titilos.Telefono_titular = validaNullables.stringd(row, "Telefono_Titular");
                    mj_master_titilos.Apellidop_rep = validaNullables.stringd(row, "Apellidop_Rep");
                    mj_master_titilos.Apellidom_rep = validaNullables.stringd(row, "Apellidom_Rep");
                    mj_master_titilos.Nombre_rep = validaNullables.stringd(row, "Nombre_Rep");
                    mj_master_titilos.Rfc = validaNullables.stringd(row, "Rfc");
                    mj_master_titilos.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    mj_master_titilos.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    mj_master_titilos.Idcambio = validaNullables.intv(row, "Idcambio");
                    mj_master_titilos.Estatus = validaNullables.intv(row, "Estatus");
                    mj_master_titilos.Idvalidador = validaNullables.intv(row, "Idvalidador");
                    mj_master_titilos.Fechavalidacion = validaNullables.datetimev(row, "Fechavalidacion");
                    mj_master_titilos.Validada = validaNullables.boolv(row, "Validada");
                    mj_master_titilos.Idprestadora = validaNullables.intv(row, "Idprestadora");
                    mj_master_titilos.ValidacionUVA = validaNullables.intv(row, "ValidacionUVA");
                    mj_master_titilos.IdUVA = validaNullables.intv(row, "IdUVA");
                    lista.Add(mj_master_titilos);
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
        /// Returns the largest IdTitulo in the table, or 0 when the table is empty. MAX over no
        /// rows still yields one row holding NULL, and the DBNull test catches that. Example: ids
        /// 1, 5 and 9 give 9; an empty table gives 0. Historical rows count too, because the query
        /// has no filter.
        /// </summary>
        public int ObtenerMaximoMasterTitulos()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = "select max(idtitulo) as MaximoIdTitulo from Master_Titulos  ";
            int MaxIdTitulo=0;
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, cnn);
                adapter.Fill(dt);
                int cantidad = dt.Rows.Count;

                // All three tests must pass before parsing. The DBNull test is the one that
                // separates an empty table from a real maximum.
                if (dt != null && cantidad == 1 && dt.Rows[0].ItemArray[0] != DBNull.Value)
                {
                    // ItemArray[0] is the single MaximoIdTitulo column. Converting it through
                    // ToString and int.Parse works for any integer column type whose value fits in
                    // an int.
                    MaxIdTitulo = int.Parse(dt.Rows[0].ItemArray[0].ToString());
                }
                return MaxIdTitulo;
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
        /// Returns a fixed INSERT that names 23 columns and lists 23 placeholders. VALUES is
        /// positional, so each placeholder must stay in the same position as its column. Swapping
        /// two placeholders would store each value in the other's column, and the server would not
        /// notice as long as the types convert.
        /// </summary>
        private string queryAgregar(MJ_Master_Titilos mj_master_titilos)
        {
            StringBuilder query = new StringBuilder();
            query.Append("INSERT INTO [dbo].[Master_Titulos] (IdTitulo, Determinante, FechaInicio, FechaFin, Titulo, Titular, Volumen_Titulo, Anexos_PorTitulo, Telefono_Titular, ApellidoP_Rep, ApellidoM_Rep, Nombre_Rep, RFC, UsuarioCambio, FechaCambio, IDCambio, Estatus, FechaValidacion, Validada, IdPrestadora, IdValidador, ValidacionUVA, IdUVA)");
            query.Append(" VALUES (@IdTitulo, @Determinante, @FechaInicio, @FechaFin, @Titulo, @Titular, @Volumen_Titulo, @Anexos_PorTitulo, @Telefono_Titular, @ApellidoP_Rep, @ApellidoM_Rep, @Nombre_Rep, @RFC, @UsuarioCambio, @FechaCambio, @IDCambio, @Estatus, @FechaValidacion, @Validada, @IdPrestadora, @IdValidador, @ValidacionUVA, @IdUVA)");
            return query.ToString();
        }

        private string queryActualizar(MJ_Master_Titilos mj_master_titilos)
        {
            StringBuilder query = new StringBuilder();
            query.Append("UPDATE [dbo].[Master_Titulos] SET ");
            query.Append("Determinante=@Determinante, FechaInicio=@FechaInicio, FechaFin=@FechaFin, Titulo=@Titulo, Titular=@Titular, ");
            query.Append("Volumen_Titulo=@Volumen_Titulo, Anexos_PorTitulo=@Anexos_PorTitulo, Telefono_Titular=@Telefono_Titular, ");
            query.Append("ApellidoP_Rep=@ApellidoP_Rep, ApellidoM_Rep=@ApellidoM_Rep, Nombre_Rep=@Nombre_Rep, RFC=@RFC, ");
            query.Append("UsuarioCambio=@UsuarioCambio, FechaCambio=@FechaCambio, IDCambio=@IDCambio, Estatus=@Estatus, ");
            query.Append("IdValidador=@IdValidador, FechaValidacion=@FechaValidacion, Validada=@Validada, IdPrestadora=@IdPrestadora, ");
            query.Append("ValidacionUVA=@ValidacionUVA, IdUVA=@IdUVA");
            query.Append(" WHERE IdTitulo=@IdTitulo");
            return query.ToString();

        }

        private void agregarParametros(SqlCommand cmd, MJ_Master_Titilos mj_master_titilos)
        {
            cmd.Parameters.AddWithValue("@IdTitulo", valorParametro(mj_master_titilos.Idtitulo));
            cmd.Parameters.AddWithValue("@Determinante", valorParametro(mj_master_titilos.Determinante));
            cmd.Parameters.AddWithValue("@FechaInicio", valorParametro(mj_master_titilos.Fechainicio));
            cmd.Parameters.AddWithValue("@FechaFin", valorParametro(mj_master_titilos.Fechafin));
            cmd.Parameters.AddWithValue("@Titulo", valorParametro(mj_master_titilos.Titulo));
            cmd.Parameters.AddWithValue("@Titular", valorParametro(mj_master_titilos.Titular));
            cmd.Parameters.AddWithValue("@Volumen_Titulo", valorParametro(mj_master_titilos.Volumen_titulo));
            cmd.Parameters.AddWithValue("@Anexos_PorTitulo", valorParametro(mj_master_titilos.Anexos_portitulo));
            cmd.Parameters.AddWithValue("@Telefono_Titular", valorParametro(mj_master_titilos.Telefono_titular));
            cmd.Parameters.AddWithValue("@ApellidoP_Rep", valorParametro(mj_master_titilos.Apellidop_rep));
            cmd.Parameters.AddWithValue("@ApellidoM_Rep", valorParametro(mj_master_titilos.Apellidom_rep));
            cmd.Parameters.AddWithValue("@Nombre_Rep", valorParametro(mj_master_titilos.Nombre_rep));
            cmd.Parameters.AddWithValue("@RFC", valorParametro(mj_master_titilos.Rfc));
            cmd.Parameters.AddWithValue("@UsuarioCambio", valorParametro(mj_master_titilos.Usuariocambio));
            cmd.Parameters.AddWithValue("@FechaCambio", valorParametro(mj_master_titilos.Fechacambio));
            cmd.Parameters.AddWithValue("@IDCambio", valorParametro(mj_master_titilos.Idcambio));
            cmd.Parameters.AddWithValue("@Estatus", valorParametro(mj_master_titilos.Estatus));
            cmd.Parameters.AddWithValue("@FechaValidacion", valorParametro(mj_master_titilos.Fechavalidacion));
            cmd.Parameters.AddWithValue("@Validada", valorParametro(mj_master_titilos.Validada));
            cmd.Parameters.AddWithValue("@IdPrestadora", valorParametro(mj_master_titilos.Idprestadora));
            cmd.Parameters.AddWithValue("@IdValidador", valorParametro(mj_master_titilos.Idvalidador));
            cmd.Parameters.AddWithValue("@ValidacionUVA", valorParametro(mj_master_titilos.ValidacionUVA));
            cmd.Parameters.AddWithValue("@IdUVA", valorParametro(mj_master_titilos.IdUVA));
        }

        /// <summary>
        /// Maps null to DBNull.Value and passes any other value through unchanged. A nullable value
        /// type with no value boxes to null, so it becomes DBNull too. Example: an empty
        /// Idvalidador gives DBNull, stored as NULL, while Idvalidador 7 gives a boxed 7. A
        /// parameter whose value is null rather than DBNull makes SqlCommand report it as not
        /// supplied.
        /// </summary>
        private static object valorParametro(object valor)
        {
            return valor ?? DBNull.Value;
        }

        /// <summary>
        /// Builds an UPDATE on Master_Titulos with CreaQueryUpdate, setting Estatus,
        /// FechaValidacion and Validada for the model's IdTitulo. The pieces are appended in call
        /// order: setStart first, then the column setters, then setWhere. Validada, the last setter
        /// before setWhere, is the only one called with true as its third argument.
        /// </summary>
        private string queryActualizarSupervisorValidacion(MJ_Master_Titilos mj_master_titilos)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate creaQuery = new CreaQueryUpdate();
            query.Append(creaQuery.setStart("[dbo].[Master_Titulos] ", false));
            query.Append(creaQuery.setInt("Estatus", mj_master_titilos.Estatus, false, false));          
            query.Append(creaQuery.setDateYMD("FechaValidacion", mj_master_titilos.Fechavalidacion, false, false));
            query.Append(creaQuery.setBool("Validada", mj_master_titilos.Validada, true, false));
            query.Append(creaQuery.setWhere("IdTitulo", mj_master_titilos.Idtitulo));
            return query.ToString();

        }

        /// <summary>
        /// Same builder sequence with two columns, ValidacionUVA followed by IdUVA. As in the other
        /// update builders, only the final setter before setWhere passes true as its third
        /// argument.
        /// </summary>
        private string queryActualizarUVAValidacion(MJ_Master_Titilos mj_master_titilos)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate creaQuery = new CreaQueryUpdate();
            query.Append(creaQuery.setStart("[dbo].[Master_Titulos] ", false));           
            query.Append(creaQuery.setInt("ValidacionUVA", mj_master_titilos.ValidacionUVA, false, false));
            query.Append(creaQuery.setInt("IdUVA", mj_master_titilos.IdUVA, true, false));
            query.Append(creaQuery.setWhere("IdTitulo", mj_master_titilos.Idtitulo));
            return query.ToString();

        }

        /// <summary>
        /// Produces the same statement as queryActualizarSupervisorValidacion, call for call.
        /// Keeping two copies means an edit to one leaves the other unchanged.
        /// </summary>
        private string queryRechazoUVAValidacion(MJ_Master_Titilos mj_master_titilos)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate creaQuery = new CreaQueryUpdate();
            query.Append(creaQuery.setStart("[dbo].[Master_Titulos] ", false));
            query.Append(creaQuery.setInt("Estatus", mj_master_titilos.Estatus, false, false));
            query.Append(creaQuery.setDateYMD("FechaValidacion", mj_master_titilos.Fechavalidacion, false, false));
            query.Append(creaQuery.setBool("Validada", mj_master_titilos.Validada, true, false));
            query.Append(creaQuery.setWhere("IdTitulo", mj_master_titilos.Idtitulo));
            return query.ToString();

        }

        /// <summary>
        /// Sets FechaFin and FechaCambio through setDateYMD for the model's IdTitulo. They follow
        /// an IdTitulo setter whose fourth argument is true, the only setter in this class called
        /// that way. FechaCambio comes last and takes true as its third argument.
        /// </summary>
        private string queryActualizarSustitucion(MJ_Master_Titilos mj_master_titilos)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate creaQuery = new CreaQueryUpdate();
            query.Append(creaQuery.setStart("[dbo].[Master_Titulos] ", false));
            query.Append(creaQuery.setInt("IdTitulo", mj_master_titilos.Idtitulo, false, true));         
            query.Append(creaQuery.setDateYMD("FechaFin", mj_master_titilos.Fechafin, false, false));           
            query.Append(creaQuery.setDateYMD("FechaCambio", mj_master_titilos.Fechacambio, true, false));
            query.Append(creaQuery.setWhere("IdTitulo", mj_master_titilos.Idtitulo));
            return query.ToString();

        }

        /// <summary>
        /// Seven setters in a fixed order ending with IdUVA, then setWhere on IdTitulo. Here
        /// Validada is not last, so its setBool call passes false as the third argument, unlike the
        /// two validation builders.
        /// </summary>
        private string queryActualizarIdPrestadora(MJ_Master_Titilos mj_master_titilos)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate creaQuery = new CreaQueryUpdate();
            query.Append(creaQuery.setStart("[dbo].[Master_Titulos] ", false));
            query.Append(creaQuery.setInt("IdPrestadora", mj_master_titilos.Idprestadora, false, false));
            query.Append(creaQuery.setInt("Estatus", mj_master_titilos.Estatus, false, false));
            query.Append(creaQuery.setDateYMD("FechaValidacion", mj_master_titilos.Fechavalidacion, false, false));
            query.Append(creaQuery.setBool("Validada", mj_master_titilos.Validada, false, false));
            query.Append(creaQuery.setInt("IdValidador", mj_master_titilos.Idvalidador, false, false));
            query.Append(creaQuery.setInt("ValidacionUVA", mj_master_titilos.ValidacionUVA, false, false));
            query.Append(creaQuery.setInt("IdUVA", mj_master_titilos.IdUVA, true, false));
            query.Append(creaQuery.setWhere("IdTitulo", mj_master_titilos.Idtitulo));
            return query.ToString();

        }

        /// <summary>
        /// Delegates to CreaQueryObtenerPor with the table, the key column and the id.
        /// obtenerPorIdTitulo binds no parameters, so the id has to travel inside the returned
        /// text.
        /// </summary>
        private string queryObtenerPorIdTitulo(int IdTitulo)
        {
            CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Master_Titulos]", "IdTitulo", IdTitulo);
        }

        /// <summary>
        /// Base select over Master_Titulos, used by the lists that then append a clause beginning
        /// with WHERE. Its text therefore cannot already end with a WHERE or an ORDER BY of its
        /// own.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect creaQuery = new CreaQuerySelect();
            return creaQuery.setQuery("[dbo].[Master_Titulos]");

        }

        /// <summary>
        /// View counterpart of querySelectAll for VW_VALIDACION_TITULOS. The caller appends WHERE
        /// idValidador=..., so the view must expose that column.
        /// </summary>
        private string querySelectAllVW_ValidacionTitulos()
        {
            CreaQuerySelect creaQuery = new CreaQuerySelect();
            return creaQuery.setQuery("[dbo].[VW_VALIDACION_TITULOS]");

        }
        /// <summary>
        /// Same as the method above but for VW_NO_VALIDACION_TITULOS. Its caller appends the same
        /// WHERE idValidador clause.
        /// </summary>
        private string querySelectAllVW_NoValidacionTitulos()
        {
            CreaQuerySelect creaQuery = new CreaQuerySelect();
            return creaQuery.setQuery("[dbo].[VW_NO_VALIDACION_TITULOS]");

        }

        /// <summary>
        /// Two-condition select on IdTitulo and Estatus through CreaQueryListaPorDosVariables.
        /// VerificarValidacionesAnexosPorTitulo runs the result unchanged.
        /// </summary>
        private string queryValidacionAnexosporIdTitulo(int IdTitulo,int estatus)
        {
            CreaQueryListaPorDosVariables creaQueryListaPorVariable = new CreaQueryListaPorDosVariables();
            return creaQueryListaPorVariable.setQuery("[dbo].[Master_Titulos]", "IdTitulo", IdTitulo,"Estatus",estatus);

        }

        /// <summary>
        /// Delete text for one IdTitulo from CreaQueryEliminar. eliminarPorIdTitulo binds no
        /// parameters, so the id must appear in the returned text.
        /// </summary>
        private string queryEliminarPorIdTitulo(int IdTitulo)
        {
            CreaQueryEliminar creaQueryEliminar = new CreaQueryEliminar();
            return creaQueryEliminar.setQuery("[dbo].[Master_Titulos]", "IdTitulo", IdTitulo);
        }

        /// <summary>
        /// Single-equality select through CreaQuerySelectAllWhere. listaPorIdTitulo runs it as is,
        /// while the other callers of this builder append clauses starting with AND, which relies
        /// on the text already holding the WHERE.
        /// </summary>
        private string querySelectAllPorIdTitulo(int IdTitulo)
        {
            CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return creaQuerySelectAllWhere.setQuery("[dbo].[Master_Titulos]", "IdTitulo", IdTitulo);
        }

        /// <summary>
        /// The Estatus filter that listaPorEstatus extends with AND FechaFin IS NULL and its ORDER
        /// BY.
        /// </summary>
        private string querySelectAllPorEstatus(int Estatus)
        {
            CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return creaQuerySelectAllWhere.setQuery("[dbo].[Master_Titulos]", "Estatus", Estatus);
        }

        /// <summary>
        /// The IdPrestadora filter shared by listaPorIdPrestadora, both Aprovechamientos lists and
        /// listaHistoricoTitulosPorIdPrestadora. Each of them appends its own AND conditions.
        /// </summary>
        private string querySelectAllPorIdPrestadora(int IdPrestadora)
        {
            CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return creaQuerySelectAllWhere.setQuery("[dbo].[Master_Titulos]", "IdPrestadora", IdPrestadora);
        }

        /// <summary>
        /// The IdValidador filter extended by listaPorIdValidador and
        /// listaPorIdValidadorYaValidados with their own Estatus and Validada conditions.
        /// </summary>
        private string querySelectAllPorIdValidador(int IdValidador)
        {
            CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return creaQuerySelectAllWhere.setQuery("[dbo].[Master_Titulos]", "IdValidador", IdValidador);
        }

        private string querySelectAllPorTitulo(string Titulo)
        {
            // Fixed text with the @Titulo placeholder. obtenerPorTitulo binds that parameter on
            // the adapter before filling.
            return "SELECT * FROM [dbo].[Master_Titulos] WHERE Titulo = @Titulo";
        }

        private string querySelectAllPorDeterminante(string Determinante)
        {
            // Fixed text with the @Determinante placeholder. obtenerPorDeterminante binds it
            // through valorParametro.
            return "SELECT * FROM [dbo].[Master_Titulos] WHERE Determinante = @Determinante";
        }

        private string querySelectAllPaginadoPorIdTitulo(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado creaQuerySelectAllWhere = new CreaQuerySelectPaginado();
            // Passes IdTitulo as the column the paging builder works on, with both row bounds
            // forwarded unchanged.
            return creaQuerySelectAllWhere.setQuery("[dbo].[Master_Titulos]", "IdTitulo", filaInicio, filaFin);
        }

        private string querySelectAllPorFechaFinIsNotNull()
        {
            CreaQuerySelectAllWhere creaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            // Calls setQueryFechaFinNoNula with FechaFin as the column. listaHistoricosTitulos
            // runs the result without adding anything.
            return creaQuerySelectAllWhere.setQueryFechaFinNoNula("[dbo].[Master_Titulos]", "FechaFin");
        }
    }
}
