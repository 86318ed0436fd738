/*
 * Reads and writes annex rows of the Master_Anexos table, plus one read of the
 * VW_VALIDACION_ANEXOS view, behind IDAOJ_Master_Anexos. Every public method fetches its own
 * connection from DataAccessManager, builds one SQL statement, runs it, and closes the connection
 * in a finally block. The statement comes from string concatenation or from a private query*
 * helper that wraps a Crea* builder. The class has no fields, so calls share no state and need no
 * order. The list methods differ only in their WHERE conditions, so the updates that set those
 * columns decide which lists a row appears in afterwards.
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
    /// Holds no fields, so every method is self-contained and an instance carries nothing from one
    /// call to the next. Every catch block here passes the error on to the caller, and every public
    /// method closes its connection before control leaves.
    /// </summary>
    public class DAOJ_Master_Anexos : IDAOJ_Master_Anexos
    {
        /// <summary>
        /// Inserts one row whose values come from queryAgregar, which hands every model property,
        /// Idanexo included, to the insert builder. A constraint failure surfaces as a SqlException
        /// from ExecuteNonQuery and reaches the caller after the connection has been closed.
        /// </summary>
        public void agregar(MJ_Master_Anexos mj_master_anexos)
        {
            //1. esToy listo para hacer conexion a BD
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //2. Query para agregar midatos
            string query = queryAgregar(mj_master_anexos);
            //3. CARGAR EL QUERY A LA BASE DE DATOS
            try
            {
                // The command is only bound to the connection here; nothing is sent to the server
                // until ExecuteNonQuery runs.
                SqlCommand cc = new SqlCommand(query, conn);
                // ExecuteNonQuery needs an open connection, so this relies on GetConnection1
                // returning one already open; there is no SqlDataAdapter here to open it, as there
                // is in the read methods.
                cc.ExecuteNonQuery();
            }
            catch
            {
                // The error is passed on unchanged, and the finally block below still runs before
                // it leaves the method.
                throw;
            }
            finally
            {
                // Runs on both success and failure, so each call releases the connection it
                // fetched; calling Close on a connection that is already closed does nothing.
                conn.Close();
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose IdAnexo matches the model, through
        /// queryActualizar. A partly filled model therefore writes whatever its unset properties
        /// hold over the stored values. Loading the row first with obtenerPorIdAnexo, changing it
        /// and passing it back keeps the other columns as they were.
        /// </summary>
        public void actualizar(MJ_Master_Anexos mj_master_anexos)
        {
            // Each call fetches its own connection and keeps no reference to it after returning.
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string query = queryActualizar(mj_master_anexos);

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(query, conn);
            //3. PROCESO DE ACTUALIZACIÓN
            try
            {
                // Zero matching rows is not an error: ExecuteNonQuery returns the affected count
                // and that count is discarded, so an unknown IdAnexo changes nothing and raises
                // nothing.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any exception goes back to the caller; the finally block still closes the
                // connection first.
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Sets Estatus on every row that shares the model's Idtitulo, not on a single annex, by
        /// concatenating both values into the SQL text. With Estatus 3 and Idtitulo 15 the text is
        /// "update Master_anexos set Estatus=3 where idTitulo=15". Value 3 matches the filters of
        /// listaPorIdValidador and listaPorIdTituloAnexosenEstatusBaja, and value 1 matches those
        /// of listaPorAnexosUVA and listaPorIdValidadorYaValidados.
        /// </summary>
        public void actualizarEstatus(MJ_Master_Anexos mj_master_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string queryActualizar = "update Master_anexos set Estatus=" + mj_master_anexos.Estatus+ " where idTitulo=" +mj_master_anexos.Idtitulo;

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(queryActualizar, conn);
            //3. PROCESO DE ACTUALIZACIÓN
            try
            {
                // Only Estatus and Idtitulo reach the database; no builder helper is involved, so
                // the model's other properties are ignored.
                command.ExecuteNonQuery();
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
        /// Writes Estatus, FechaValidacion and Validada for the matching IdAnexo through
        /// queryActualizarAnexosSupervisor and leaves every other column as stored. Changing
        /// Estatus from 3 to 1 moves an annex with no FechaFin from listaPorIdValidador to
        /// listaPorIdValidadorYaValidados for the same validator.
        /// </summary>
        public void actualizarValidacionAnexosSupervisor(MJ_Master_Anexos mj_master_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string queryActualizar = queryActualizarAnexosSupervisor(mj_master_anexos);

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(queryActualizar, conn);
            //3. PROCESO DE ACTUALIZACIÓN
            try
            {
                // As in the other updates, the affected-row count is not checked, so an IdAnexo
                // with no row changes nothing and raises no error.
                command.ExecuteNonQuery();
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
        /// Assigns one validator to all annexes of a title at once. With Idvalidador 7 and Idtitulo
        /// 15 the concatenated text is "update Master_Anexos set idValidador=7 where IdTitulo=15".
        /// Afterwards the rows of that title with FechaFin null and Estatus 3 are returned by both
        /// listaPorIdValidador(7) and listaPorIdSupervisor(7).
        /// </summary>
        public void actualizarAsignacionValidadorAnexos(MJ_Master_Anexos mj_master_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string queryActualizar = "update Master_Anexos set idValidador=" + mj_master_anexos.Idvalidador+ " where IdTitulo=" + mj_master_anexos.Idtitulo;

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(queryActualizar, conn);
            //3. PROCESO DE ACTUALIZACIÓN
            try
            {
                // Only IdValidador is written; Estatus, FechaValidacion and the other columns of
                // the affected rows keep their stored values.
                command.ExecuteNonQuery();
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
        /// Writes IdUVA and ValidacionUVA through queryActualizarUVAValidacion. The match is on
        /// Det_Anexo rather than IdAnexo, so every row that shares that Det_Anexo gets the same
        /// values. Once IdUVA holds a value, the row no longer meets the "IdUVA is null" condition
        /// of listaPorAnexosUVA.
        /// </summary>
        public void actualizarValidacionUVA(MJ_Master_Anexos mj_master_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string queryActualizar = queryActualizarUVAValidacion(mj_master_anexos);

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(queryActualizar, conn);
            //3. PROCESO DE ACTUALIZACIÓN
            try
            {
                // The query reads only Det_anexo, IdUVA and ValidacionUVA from the model; its
                // other properties play no part.
                command.ExecuteNonQuery();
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
        /// Writes FechaFin for the matching IdAnexo through queryActualizarSustitucion.
        /// listaPorEstatus, listaporIdPrestadora and the validator lists append "FechaFin is null",
        /// while listaHistoricosAnexosPorPrestadora appends "FechaFin is not null". A non-null date
        /// written here therefore moves the annex from the former lists to the latter.
        /// </summary>
        public void actualizarSustitucion(MJ_Master_Anexos mj_master_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string queryActualizar = queryActualizarSustitucion(mj_master_anexos);

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(queryActualizar, conn);
            //3. PROCESO DE ACTUALIZACIÓN
            try
            {
                // Only FechaFin and Idanexo are read from the model.
                command.ExecuteNonQuery();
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
        /// Writes IdPrestadora, FechaValidacion, Estatus, Validada, IdValidador, ValidacionUVA and
        /// IdUVA on every row of the model's Idtitulo, through queryActualizarIdPrestadora. All
        /// seven columns take the model's values together across the whole title, so each of those
        /// properties must hold the intended value before the call.
        /// </summary>
        public void actualizarIdPrestadora(MJ_Master_Anexos mj_master_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string queryActualizar = queryActualizarIdPrestadora(mj_master_anexos);

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(queryActualizar, conn);
            //3. PROCESO DE ACTUALIZACIÓN
            try
            {
                // Affects as many rows as the title has annexes, possibly none. If IdPrestadora
                // was given a value, listaPorIdTituloIdPrestadoraNula returns none of those rows
                // afterwards.
                command.ExecuteNonQuery();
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
        /// Writes the same seven columns as actualizarIdPrestadora, but
        /// queryActualizarIdPrestadoraDetAnexo keys the update on Det_anexo. The change is narrowed
        /// from a whole title to the rows that share one Det_Anexo value.
        /// </summary>
        public void actualizarIdPrestadoraDetAnexo(MJ_Master_Anexos mj_master_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            //1. CONSULTA PARA ACTUALIZAR
            string queryActualizar = queryActualizarIdPrestadoraDetAnexo(mj_master_anexos);

            //2. VINCULAMOS LA CONSULTA CON LA CONEXIÓN 
            SqlCommand command = new SqlCommand(queryActualizar, conn);
            //3. PROCESO DE ACTUALIZACIÓN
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
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the rows selected by querySelectAllPorFechaFinIsNull, one model per row, in the
        /// order the database returns them. When no row matches, the result is an empty list, not
        /// null.
        /// </summary>
        public List<MJ_Master_Anexos> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            // The list is created before the try, so a query with no rows returns it empty.
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            // One ValidaNullables instance converts every column of every row. The helper used for
            // each column has to return that property's type, or the assignment will not compile.
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorFechaFinIsNull();
            try
            {
                // The DataTable holds a disconnected copy of the results, so the models built from
                // it stay usable after the connection closes.
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                // Fill opens the connection itself when it is closed and leaves it as it found it;
                // the finally block closes it in either case.
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    // A new model for each row is required; reusing one instance would make every
                    // list entry the same object holding the last row's values.
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
                }
                // Returning from inside try still runs the finally block, so the connection is
                // closed before the caller receives the list.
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
        /// Reads from the VW_VALIDACION_ANEXOS view and maps into MJ_VW_VALIDACION_ANEXOS, which
        /// adds Descripcion and RazonSocial. It does not fill Fechafin, Estado, Usuariocambio,
        /// Fechacambio, Idcambio, Fechavalidacion or Validada. No FechaFin condition is added, so
        /// the validator id is the only filter.
        /// </summary>
        public List<MJ_VW_VALIDACION_ANEXOS> listaValidacionAnexosPorIdValidador(int idValidador)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_VW_VALIDACION_ANEXOS> lista = new List<MJ_VW_VALIDACION_ANEXOS>();
            MJ_VW_VALIDACION_ANEXOS midato;
            ValidaNullables v = new ValidaNullables();
            // The WHERE appended next is the only condition this method adds, so it needs the
            // builder's text to end without a WHERE clause of its own.
            string queryMidatos = querySelectAllVW_ValidacionAnexos();
            // With idValidador 7 the appended text is "  WHERE idValidador=7"; the leading spaces
            // keep it apart from the end of the base text.
            queryMidatos += "  WHERE idValidador=" + idValidador;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    // Each view row becomes its own model, for the same reason as in lista.
                    midato = new MJ_VW_VALIDACION_ANEXOS();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    // Descripcion and RazonSocial are read only here; none of the table mappings
                    // in this class touch them.
                    midato.Descripcion = v.stringd(fila, "Descripcion");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.RazonSocial = v.stringd(fila, "RazonSocial");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns rows with the given Estatus and no FechaFin. With Estatus 3, the text is the
        /// builder's Estatus condition for 3 followed by "  and FechaFin IS NULL".
        /// </summary>
        public List<MJ_Master_Anexos> listaPorEstatus(int Estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorEstatus(Estatus);
            // The appended text starts with "and", so it only forms valid SQL when
            // querySelectAllPorEstatus already ends in a WHERE condition. The same holds for every
            // method that appends to a CreaQuerySelectAllWhere result.
            queryMidatos +=  "  and FechaFin IS NULL";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns rows with Estatus 1, IdUVA null and IdValidador set. There is no FechaFin
        /// condition, so rows with FechaFin set can appear too. Calling actualizarValidacionUVA
        /// with a non-null IdUVA takes a row out of this list.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorAnexosUVA()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAll();
            // Starts with "where", unlike the other appended filters, because it relies on the
            // querySelectAll text having no condition yet.
            queryMidatos += "  where Estatus=1 and IdUVA is null and IdValidador is not null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Despite the parameter name, the filter is on the IdValidador column, because
        /// querySelectAllPorIdSupervisor passes that column. For the same id this returns exactly
        /// the rows of listaPorIdValidador.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdSupervisor(int  idSupervisor)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdSupervisor(idSupervisor);
            // With id 7, the rows kept have IdValidador 7, FechaFin null and Estatus 3.
            queryMidatos += " and fechafin is null  AND ESTATUS=3 ";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns rows assigned to a validator with FechaFin null and Estatus 3.
        /// actualizarAsignacionValidadorAnexos sets IdValidador for a whole title, and a change of
        /// Estatus through actualizarValidacionAnexosSupervisor takes a row out of this list.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdValidador(int idValidador)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdValidador(idValidador);
            // This is the same text as in listaPorIdSupervisor, but the two are kept separately,
            // so editing one condition string does not change the other.
            queryMidatos += " and fechafin is null  AND ESTATUS=3 ";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Uses the same validator and FechaFin filter as listaPorIdValidador, but with Estatus 1,
        /// so an annex moves here from that list when its Estatus goes from 3 to 1.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdValidadorYaValidados(int idValidador)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdValidador(idValidador);
            // Only the Estatus literal differs from the condition in listaPorIdValidador.
            queryMidatos += " and fechafin is null  AND ESTATUS=1 ";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns the rows selected by querySelectAllPorFechaFinIsNotNull across every
        /// IdPrestadora. listaHistoricosAnexosPorPrestadora narrows an explicit FechaFin-not-null
        /// filter to one IdPrestadora.
        /// </summary>
        public List<MJ_Master_Anexos> listaHistoricosAnexos()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorFechaFinIsNotNull();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns the rows of one IdPrestadora whose FechaFin has been written, for example by
        /// actualizarSustitucion.
        /// </summary>
        public List<MJ_Master_Anexos> listaHistoricosAnexosPorPrestadora(int idPrestadora)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdPrestadora(idPrestadora);
            // With idPrestadora 4, the text is the builder's IdPrestadora condition for 4 followed
            // by "  and FechaFin is not null".
            queryMidatos += "  and FechaFin is not null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Counterpart of listaHistoricosAnexosPorPrestadora: together the two split one
        /// IdPrestadora's rows by whether FechaFin is null.
        /// </summary>
        public List<MJ_Master_Anexos> listaporIdPrestadora(int idPrestadora)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdPrestadora(idPrestadora);
            queryMidatos += " and fechafin is null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Looks up one annex by IdAnexo and returns it only when exactly one row matches. Zero
        /// rows and several rows both return null, so callers must test for null before using the
        /// result.
        /// </summary>
        public MJ_Master_Anexos obtenerPorIdAnexo(int IdAnexo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = queryObtenerPorIdAnexo(IdAnexo);
            MJ_Master_Anexos midato = new MJ_Master_Anexos();
            ValidaNullables v = new ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, conn);
                da.Fill(dt);
                // The row count alone decides the outcome: 1 row fills the model, while 0 or 2
                // rows return null.
                int renglones = dt.Rows.Count;
                if (dt != null && (renglones == 1))
                {
                    // Only the single row is read; the column mapping is the same as in the list
                    // methods.
                    DataRow fila = dt.Rows[0];
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                }
                else
                {
                    // Several rows with the same IdAnexo yield null rather than one of them, so to
                    // the caller a repeated id looks the same as a missing one.
                    if (renglones > 1)
                    {
                        return null;
                    }
                    if (renglones < 1)
                    {
                        return null;
                    }
                }
                // Reached only in the one-row case, because the other counts have already
                // returned.
                return midato;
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
        /// Applies the same single-row rule as obtenerPorIdAnexo, keyed on Det_Anexo.
        /// actualizarValidacionUVA and actualizarIdPrestadoraDetAnexo update every row that shares
        /// a Det_Anexo. When several rows share the value, this method returns null even though
        /// those updates reach all of them.
        /// </summary>
        public MJ_Master_Anexos obtenerPorDetAnexo(string Det_Anexo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            // The string argument goes to CreaQuerySelectAllWhere as the value of the Det_Anexo
            // condition.
            string query = querySelectAllPorDetAnexo(Det_Anexo);
            MJ_Master_Anexos midato = new MJ_Master_Anexos();
            ValidaNullables v = new ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, conn);
                da.Fill(dt);
                int renglones = dt.Rows.Count;
                if (dt != null && (renglones == 1))
                {
                    DataRow fila = dt.Rows[0];
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                }
                else
                {
                    if (renglones > 1)
                    {
                        return null;
                    }
                    if (renglones < 1)
                    {
                        return null;
                    }
                }
                return midato;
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
        /// Deletes the rows whose IdAnexo equals the argument. A missing id deletes nothing and
        /// raises no error, because the affected count is ignored.
        /// </summary>
        public void eliminarPorIdAnexo(int IdAnexo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryEliminarPorIdAnexo(IdAnexo);
            SqlCommand cmd = new SqlCommand(query, conn);
            try
            {
                // Errors raised by the server, such as a refused delete, arrive as SqlException
                // and are handled by the first catch below.
                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                // SqlException is caught first and any other exception by the plain catch; both
                // are passed on, and the connection is closed afterwards.
                throw e;
            }
            catch
            { throw; }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns every row whose IdAnexo equals the argument, with no FechaFin filter. Unlike
        /// obtenerPorIdAnexo, it does not reject repeated ids; all of them come back in the list.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdAnexo(int IdAnexo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdAnexo(IdAnexo);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns all rows of a title in one list, whether or not FechaFin is set and whatever
        /// their Estatus.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdTitulo(int IdTitulo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdTitulo(IdTitulo);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns the rows of a title with Estatus 3. There is no FechaFin filter, so rows whose
        /// FechaFin is set are included.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdTituloAnexosenEstatusBaja(int IdTitulo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdTitulo(IdTitulo);
            // With IdTitulo 15, the text is the builder's IdTitulo condition for 15 followed by "
            // and Estatus=3".
            queryMidatos += " and Estatus=3";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns the rows of a title that have no IdPrestadora. After actualizarIdPrestadora
        /// writes a non-null IdPrestadora for that title, this list comes back empty for it.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdTituloIdPrestadoraNula(int IdTitulo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            string queryMidatos = querySelectAllPorIdTitulo(IdTitulo);
            // Appended after the title condition, so only rows of that title with a null
            // IdPrestadora are kept.
            queryMidatos += " and IdPrestadora is null";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// The two-int overload of listaPorIdAnexo. It returns the rows that
        /// CreaQuerySelectPaginado selects from the IdAnexo column and the filaInicio and filaFin
        /// bounds.
        /// </summary>
        public List<MJ_Master_Anexos> listaPorIdAnexo(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Anexos> lista = new List<MJ_Master_Anexos>();
            MJ_Master_Anexos midato;
            ValidaNullables v = new ValidaNullables();
            // CreaQuerySelectPaginado decides whether the bounds are inclusive and how rows are
            // ordered; this method only maps the rows it receives.
            string queryMidatos = querySelectAllPaginadoPorIdAnexo(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(queryMidatos, conn);
                da.Fill(dt);
                foreach (DataRow fila in dt.Rows)
                {
                    midato = new MJ_Master_Anexos();
                    midato.Idanexo = v.intd(fila, "Idanexo");
                    midato.Det_anexo = v.stringd(fila, "Det_Anexo");
                    midato.Fechainicio = v.datetimed(fila, "Fechainicio");
                    midato.Fechafin = v.datetimev(fila, "Fechafin");
                    midato.Idtitulo = v.intd(fila, "Idtitulo");
                    midato.Volumen_extraccion = v.floatd(fila, "Volumen_Extraccion");
                    midato.Usuario = v.stringd(fila, "Usuario");
                    midato.Estado = v.chard(fila, "Estado");
                    midato.Usuariocambio = v.stringd(fila, "Usuariocambio");
                    midato.Fechacambio = v.datetimev(fila, "Fechacambio");
                    midato.Idcambio = v.intv(fila, "Idcambio");
                    midato.No_anexo = v.stringd(fila, "No_Anexo");
                    midato.Estatus = v.intv(fila, "Estatus");
                    midato.Idvalidador = v.intv(fila, "Idvalidador");
                    midato.Fechavalidacion = v.datetimev(fila, "Fechavalidacion");
                    midato.Validada = v.boolv(fila, "Validada");
                    midato.Idprestadora = v.intv(fila, "Idprestadora");
                    midato.ValidacionUVA = v.intv(fila, "ValidacionUVA");
                    midato.IdUVA = v.intv(fila, "IdUVA");
                    lista.Add(midato);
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
        /// Returns the largest IdAnexo in the table, or 0 when the table is empty.
        /// </summary>
        public int ObtenerMaximoIdAnexo()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            //obtenemos query
            string query = "select max(IdAnexo) as Maximo from Master_Anexos";
            // Starting at 0 covers both an empty table and a value that int.TryParse cannot read.
            int maximo = 0;
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, conn);
                da.Fill(dt);
                int renglones = dt.Rows.Count;
                // An aggregate without GROUP BY always returns one row, so this branch runs
                // whenever the query succeeds.
                if (dt != null && (renglones == 1))
                {
                    // ItemArray[0] is the Maximo column, read through ToString and TryParse, so a
                    // stored maximum of 42 returns 42. On an empty table MAX returns NULL, which
                    // does not parse, and TryParse then sets maximo to 0.
                    int.TryParse(dt.Rows[0].ItemArray[0].ToString(), out maximo);
                }
                return maximo;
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
        /// Builds the INSERT for agregar by appending one value per call to CreaQueryInsert. Only
        /// values are passed, never column names, so the call order alone ties each value to a
        /// table column.
        /// </summary>
        private string queryAgregar(MJ_Master_Anexos mj_master_anexos)
        {
            CreaQueryInsert q = new CreaQueryInsert();
            StringBuilder sb = new StringBuilder();
            sb.Append(q.SetStart("[dbo].[Master_Anexos]"));
            // Idanexo is the only value passed with true as the last flag, the same pattern
            // queryActualizar uses for IdAnexo.
            sb.Append(q.setInt(mj_master_anexos.Idanexo, false, true));
            sb.Append(q.setString(mj_master_anexos.Det_anexo, false, false));
            sb.Append(q.setDateYMD(mj_master_anexos.Fechainicio, false, false));
            sb.Append(q.setDateYMD(mj_master_anexos.Fechafin, false, false));
            sb.Append(q.setInt(mj_master_anexos.Idtitulo, false, false));
            sb.Append(q.setFloat(mj_master_anexos.Volumen_extraccion, false, false));
            sb.Append(q.setString(mj_master_anexos.Usuario, false, false));
            sb.Append(q.setChar(mj_master_anexos.Estado, false, false));
            sb.Append(q.setString(mj_master_anexos.Usuariocambio, false, false));
            sb.Append(q.setDateYMD(mj_master_anexos.Fechacambio, false, false));
            sb.Append(q.setInt(mj_master_anexos.Idcambio, false, false));
            sb.Append(q.setString(mj_master_anexos.No_anexo, false, false));
            sb.Append(q.setInt(mj_master_anexos.Estatus, false, false));
            // Here FechaValidacion, Validada and Idprestadora come before Idvalidador, an order
            // that differs from queryActualizar; moving these calls changes which column receives
            // each value.
            sb.Append(q.setDateYMD(mj_master_anexos.Fechavalidacion, false, false));
            sb.Append(q.setBool(mj_master_anexos.Validada, false, false));
            sb.Append(q.setInt(mj_master_anexos.Idprestadora, false, false));
            sb.Append(q.setInt(mj_master_anexos.Idvalidador, false, false));
            sb.Append(q.setInt(mj_master_anexos.ValidacionUVA, false, false));
            // IdUVA is the last value and the only one here that passes true as its first flag. In
            // every builder of this class, that flag is true only on the final value before setEnd
            // or setWhere, so a column added after IdUVA means moving the flag to keep the
            // pattern.
            sb.Append(q.setInt(mj_master_anexos.IdUVA, true, false));
            sb.Append(q.setEnd());
            return sb.ToString();
        }
        /// <summary>
        /// Builds the full UPDATE for actualizar. Every column is named explicitly, so call order
        /// does not tie values to columns here, and setWhere limits the update to the model's
        /// IdAnexo.
        /// </summary>
        private string queryActualizar(MJ_Master_Anexos mj_master_anexos)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate q = new CreaQueryUpdate();
            sb.Append(q.setStart("[dbo].[Master_Anexos] ", false));
            // IdAnexo is both set and used in the WHERE, so it is rewritten with the value it
            // already holds.
            sb.Append(q.setInt("IdAnexo", mj_master_anexos.Idanexo, false, true));
            sb.Append(q.setString("Det_Anexo", mj_master_anexos.Det_anexo, false, false));
            sb.Append(q.setDateYMD("FechaInicio", mj_master_anexos.Fechainicio, false, false));
            sb.Append(q.setDateYMD("FechaFin", mj_master_anexos.Fechafin, false, false));
            sb.Append(q.setInt("IdTitulo", mj_master_anexos.Idtitulo, false, false));
            sb.Append(q.setFloat("Volumen_Extraccion", mj_master_anexos.Volumen_extraccion, false, false));
            sb.Append(q.setString("Usuario", mj_master_anexos.Usuario, false, false));
            sb.Append(q.setChar("Estado", mj_master_anexos.Estado, false, false));
            sb.Append(q.setString("UsuarioCambio", mj_master_anexos.Usuariocambio, false, false));
            sb.Append(q.setDateYMD("FechaCambio", mj_master_anexos.Fechacambio, false, false));
            sb.Append(q.setInt("IDCambio", mj_master_anexos.Idcambio, false, false));
            sb.Append(q.setString("No_Anexo", mj_master_anexos.No_anexo, false, false));
            sb.Append(q.setInt("Estatus", mj_master_anexos.Estatus, false, false));
            // In this builder IdValidador is written before FechaValidacion; the order matters
            // less here because each value carries its column name.
            sb.Append(q.setInt("IdValidador", mj_master_anexos.Idvalidador, false, false));
            sb.Append(q.setDateYMD("FechaValidacion", mj_master_anexos.Fechavalidacion, false, false));
            sb.Append(q.setBool("Validada", mj_master_anexos.Validada, false, false));
            sb.Append(q.setInt("IdPrestadora", mj_master_anexos.Idprestadora, false, false));
            sb.Append(q.setInt("ValidacionUVA", mj_master_anexos.ValidacionUVA, false, false));
            // The last SET value, and so the one that passes true as its first flag, just before
            // the WHERE part.
            sb.Append(q.setInt("IdUVA", mj_master_anexos.IdUVA, true, false));
            // The key comes from the same model property as the first SET value, so changing
            // Idanexo on the model targets a different row rather than renaming this one.
            sb.Append(q.setWhere("IdAnexo", mj_master_anexos.Idanexo));
            return sb.ToString();
        }

        /// <summary>
        /// Builds an UPDATE that touches only FechaFin, keyed on IdAnexo.
        /// </summary>
        private string queryActualizarSustitucion(MJ_Master_Anexos mj_master_anexos)
        {
         
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate q = new CreaQueryUpdate();
            sb.Append(q.setStart("[dbo].[Master_Anexos] ", false));
            // As the only value, FechaFin carries the true first flag.
            sb.Append(q.setDateYMD("FechaFin", mj_master_anexos.Fechafin, true, false));
            sb.Append(q.setWhere("IdAnexo", mj_master_anexos.Idanexo));
       
            return sb.ToString();
        }
        /// <summary>
        /// Builds the UPDATE for actualizarValidacionUVA: IdUVA and then ValidacionUVA, keyed on
        /// Det_Anexo.
        /// </summary>
        private string queryActualizarUVAValidacion(MJ_Master_Anexos mj_master_anexos)
        {

            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate q = new CreaQueryUpdate();
            sb.Append(q.setStart("[dbo].[Master_Anexos] ", false));

            sb.Append(q.setInt("IdUVA", mj_master_anexos.IdUVA, false, false));
            // ValidacionUVA is the final value, so it carries the true first flag.
            sb.Append(q.setInt("ValidacionUVA", mj_master_anexos.ValidacionUVA, true, false));
            // The key here is Det_anexo rather than a numeric id, so every row that shares that
            // value is updated.
            sb.Append(q.setWhere("Det_Anexo", mj_master_anexos.Det_anexo));

            return sb.ToString();
        }

        /// <summary>
        /// Builds the UPDATE for actualizarValidacionAnexosSupervisor: three columns keyed on
        /// IdAnexo.
        /// </summary>
        private string queryActualizarAnexosSupervisor(MJ_Master_Anexos mj_master_anexos)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate q = new CreaQueryUpdate();
            sb.Append(q.setStart("[dbo].[Master_Anexos] ", false));

            sb.Append(q.setInt("Estatus", mj_master_anexos.Estatus, false, false));
            sb.Append(q.setDateYMD("FechaValidacion", mj_master_anexos.Fechavalidacion, false, false));
            // Validada is the final value, so it carries the true first flag.
            sb.Append(q.setBool("Validada", mj_master_anexos.Validada, true, false));
            sb.Append(q.setWhere("IdAnexo", mj_master_anexos.Idanexo));
            return sb.ToString();
        }

        /// <summary>
        /// Builds the UPDATE for actualizarIdPrestadora: seven columns keyed on IdTitulo, so it
        /// reaches every annex of the title.
        /// </summary>
        private string queryActualizarIdPrestadora(MJ_Master_Anexos mj_master_anexos)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate q = new CreaQueryUpdate();
            sb.Append(q.setStart("[dbo].[Master_Anexos] ", false));

            sb.Append(q.setInt("IdPrestadora", mj_master_anexos.Idprestadora, false, false));
            sb.Append(q.setDateYMD("FechaValidacion", mj_master_anexos.Fechavalidacion, false, false));
            sb.Append(q.setInt("Estatus", mj_master_anexos.Estatus, false, false));
            sb.Append(q.setBool("Validada", mj_master_anexos.Validada, false, false));
            sb.Append(q.setInt("IdValidador", mj_master_anexos.Idvalidador, false, false));
            sb.Append(q.setInt("ValidacionUVA", mj_master_anexos.ValidacionUVA, false, false));
            sb.Append(q.setInt("IdUVA", mj_master_anexos.IdUVA, true, false));

            // The IdTitulo key is what makes actualizarIdPrestadora reach the whole title; the
            // Det_anexo builder below differs only in this key.
            sb.Append(q.setWhere("IdTitulo", mj_master_anexos.Idtitulo));

            return sb.ToString();
        }

        /*nueva actualizar idprestadora*/
        private string queryActualizarIdPrestadoraDetAnexo(MJ_Master_Anexos mj_master_anexos)
        {
            // Uses the same seven SET values, in the same order, as queryActualizarIdPrestadora;
            // only the WHERE key differs.
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate q = new CreaQueryUpdate();
            sb.Append(q.setStart("[dbo].[Master_Anexos] ", false));

            sb.Append(q.setInt("IdPrestadora", mj_master_anexos.Idprestadora, false, false));
            sb.Append(q.setDateYMD("FechaValidacion", mj_master_anexos.Fechavalidacion, false, false));
            sb.Append(q.setInt("Estatus", mj_master_anexos.Estatus, false, false));
            sb.Append(q.setBool("Validada", mj_master_anexos.Validada, false, false));
            sb.Append(q.setInt("IdValidador", mj_master_anexos.Idvalidador, false, false));
            sb.Append(q.setInt("ValidacionUVA", mj_master_anexos.ValidacionUVA, false, false));
            sb.Append(q.setInt("IdUVA", mj_master_anexos.IdUVA, true, false));

            // Keyed on Det_anexo, so all rows sharing that value are updated together.
            sb.Append(q.setWhere("Det_anexo", mj_master_anexos.Det_anexo));

            return sb.ToString();
        }

        /// <summary>
        /// Used by listaHistoricosAnexos, whose text goes to the adapter with nothing appended.
        /// </summary>
        private string querySelectAllPorFechaFinIsNotNull()
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQueryFechaFinNoNula("[dbo].[Master_Anexos]", "FechaFin");
        }
    
        /// <summary>
        /// Used by lista, whose text goes to the adapter with nothing appended.
        /// </summary>
        private string querySelectAllPorFechaFinIsNull()
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQueryFechaFinNula("[dbo].[Master_Anexos]", "Det_Anexo");
        }
        /// <summary>
        /// Used only by obtenerPorIdAnexo, and built with CreaQueryObtenerPor rather than
        /// CreaQuerySelectAllWhere.
        /// </summary>
        private string queryObtenerPorIdAnexo(int IdAnexo)
        {
            CreaQueryObtenerPor q = new CreaQueryObtenerPor();
            return q.setQuery("[dbo].[Master_Anexos]", "IdAnexo", IdAnexo);
        }
        /// <summary>
        /// Used by listaPorAnexosUVA, which appends its own WHERE clause.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect q = new CreaQuerySelect();
            return q.setQuery("[dbo].[Master_Anexos]");
        }
        /// <summary>
        /// Used by listaValidacionAnexosPorIdValidador, which appends its own WHERE clause on
        /// idValidador.
        /// </summary>
        private string querySelectAllVW_ValidacionAnexos()
        {
            CreaQuerySelect q = new CreaQuerySelect();
            return q.setQuery("[dbo].[VW_VALIDACION_ANEXOS]");
        }
        /// <summary>
        /// Used by eliminarPorIdAnexo; the IdAnexo value is handed to CreaQueryEliminar.
        /// </summary>
        private string queryEliminarPorIdAnexo(int IdAnexo)
        {
            CreaQueryEliminar q = new CreaQueryEliminar();
            return q.setQuery("[dbo].[Master_Anexos]", "IdAnexo", IdAnexo);
        }
        /// <summary>
        /// Used by the one-argument listaPorIdAnexo, with nothing appended.
        /// </summary>
        private string querySelectAllPorIdAnexo(int IdAnexo)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQuery("[dbo].[Master_Anexos]", "IdAnexo", IdAnexo);
        }

        /// <summary>
        /// Shared by listaHistoricosAnexosPorPrestadora and listaporIdPrestadora, which append
        /// opposite FechaFin conditions.
        /// </summary>
        private string querySelectAllPorIdPrestadora(int idPrestadora)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQuery("[dbo].[Master_Anexos]", "IdPrestadora", idPrestadora);
        }

        /// <summary>
        /// Filters on the IdValidador column, exactly as querySelectAllPorIdValidador does.
        /// </summary>
        private string querySelectAllPorIdSupervisor(int IdSupervisor)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQuery("[dbo].[Master_Anexos]", "IdValidador", IdSupervisor);
        }
        /// <summary>
        /// Shared by listaPorIdValidador and listaPorIdValidadorYaValidados, which differ only in
        /// the Estatus they append.
        /// </summary>
        private string querySelectAllPorIdValidador(int IdValidador)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQuery("[dbo].[Master_Anexos]", "IdValidador", IdValidador);
        }
        /// <summary>
        /// Used by obtenerPorDetAnexo; it is the only select helper here whose key is a string.
        /// </summary>
        private string querySelectAllPorDetAnexo(string det_Anexo)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQuery("[dbo].[Master_Anexos]", "Det_Anexo", det_Anexo);
        }
        /// <summary>
        /// Shared by listaPorIdTitulo, listaPorIdTituloAnexosenEstatusBaja and
        /// listaPorIdTituloIdPrestadoraNula; the last two append an Estatus or IdPrestadora
        /// condition.
        /// </summary>
        private string querySelectAllPorIdTitulo(int IdTitulo)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQuery("[dbo].[Master_Anexos]", "IdTitulo", IdTitulo);
        }
        /// <summary>
        /// Used by listaPorEstatus, which appends the FechaFin condition.
        /// </summary>
        private string querySelectAllPorEstatus(int Estatus)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();
            return q.setQuery("[dbo].[Master_Anexos]", "Estatus", Estatus);
        }

       
        /// <summary>
        /// Used by the two-argument listaPorIdAnexo overload, passing both bounds through
        /// unchanged.
        /// </summary>
        private string querySelectAllPaginadoPorIdAnexo(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado q = new CreaQuerySelectPaginado();
            return q.setQuery("[dbo].[Master_Anexos]", "IdAnexo", filaInicio, filaFin);
        }


    }
}
