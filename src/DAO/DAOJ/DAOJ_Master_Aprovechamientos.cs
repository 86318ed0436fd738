/*
 * Reads and writes rows of the Master_Aprovechamientos table for the MJ_Master_Aprovechamientos
 * model, and can also insert the same values into Master_AprovechamientosMedusa. Every public
 * method works alone: it gets a connection from DataAccessManager, takes SQL text from a private
 * builder in the CRUD region (which in turn calls a CreaQuery* helper), runs it, and closes the
 * connection in a finally block. The class has no fields, so calls share no state and need no
 * particular order. Readers fill a DataTable through SqlDataAdapter and copy 33 columns of each
 * row into a new model through ValidaNullables. Writers run ExecuteNonQuery, return nothing and
 * pass any exception on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;


namespace DAO.DAOJ
{
    /// <summary>
    /// Implements IDAOJ_Master_Aprovechamientos with no constructor and no fields. One instance can
    /// be reused for any number of calls, because each call builds its own connection, query text
    /// and helper objects and releases the connection before it returns or throws.
    /// </summary>
    public class DAOJ_Master_Aprovechamientos : IDAOJ_Master_Aprovechamientos
    {
        /// <summary>
        /// Inserts one row into Master_Aprovechamientos holding every property of the model, in the
        /// value order set by queryAgregar. The number of affected rows is discarded, so a caller
        /// learns of a failure only through an exception. Errors from the server, such as a
        /// constraint violation, reach the caller after the connection has been closed.
        /// </summary>
        public void agregar(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            // ExecuteNonQuery below is called with no Open in this method, and SqlCommand needs an
            // open connection, so GetConnection1 must return one that is already open. The
            // connection is created outside the try, so if this line fails there is nothing for
            // finally to close.
            SqlConnection con = new DataAccessManager().GetConnection1();
            // The INSERT text is built entirely from the model before anything is sent to the
            // server. Every value is written into the text by CreaQueryInsert, and no SqlParameter
            // is attached.
            string insert1 = this.queryAgregar(mj_master_aprovechamientos);
            try
            {
                // The command is bound to the connection from this call only, and no transaction
                // is attached, so the insert commits on its own.
                SqlCommand insertCommand1 = new SqlCommand(insert1, con);
                insertCommand1.ExecuteNonQuery();

            }
            catch
            {

                // The bare throw passes the original exception on unchanged. The finally block
                // still runs before the caller sees it.
                throw;
            }
            finally
            {
                // Close runs on both the success path and the failure path, so each call frees its
                // connection before control leaves the method.
                con.Close();
            }

        }

        /// <summary>
        /// Uses the same flow as agregar, but the text comes from queryAgregarMedusa, which writes
        /// the same values in the same order to Master_AprovechamientosMedusa. A caller that writes
        /// to both tables makes two independent calls on two connections with no shared
        /// transaction, so one insert can succeed while the other fails.
        /// </summary>
        public void agregarMedusa(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // queryAgregarMedusa differs from queryAgregar only in the table name passed to
            // SetStart.
            string insert1 = this.queryAgregarMedusa(mj_master_aprovechamientos);
            try
            {
                SqlCommand insertCommand1 = new SqlCommand(insert1, con);
                insertCommand1.ExecuteNonQuery();

            }
            catch
            {

                throw;
            }
            finally
            {
                con.Close();
            }

        }

        /// <summary>
        /// Rewrites every column of the row whose IdAprovechamiento equals the model's
        /// Idaprovechamiento. All properties are written, including any the caller never set, so a
        /// partly filled model overwrites stored values with whatever those properties hold.
        /// Loading the row first with obtenerPorIdAprovechamiento, changing fields and passing it
        /// back keeps the other columns intact. If no row has that id, the statement changes
        /// nothing and raises no error.
        /// </summary>
        public void actualizar(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // queryActualizar ends the text with a WHERE on IdAprovechamiento. The model's
            // Idaprovechamiento therefore picks the row, and it must be set before this call.
            string update = this.queryActualizar(mj_master_aprovechamientos);
            // Unlike agregar, the command is created before the try. Only the execution is
            // guarded, and finally still closes the connection afterwards.
            SqlCommand updateCommand = new SqlCommand(update, con);
            try
            {

                updateCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller. The connection is closed by finally
                // either way.
                throw ex;
            }
            finally
            {
                // The connection is closed on both paths, which matches every other method in the
                // class.
                con.Close();
            }
        }

        /// <summary>
        /// Updates only the six coordinate parts of the row that matches the model's
        /// Idaprovechamiento: degrees as int, and minutes and seconds as float, for latitude and
        /// then longitude. Every other column keeps its stored value, so only those seven
        /// properties of the model matter here.
        /// </summary>
        public void actualizarCoordenadas(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // queryActualizarCoordenadas builds the SET list from the coordinate properties and
            // adds the WHERE on IdAprovechamiento.
            string update = this.queryActualizarCoordenadas(mj_master_aprovechamientos);
            SqlCommand updateCommand = new SqlCommand(update, con);
            try
            {

                updateCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Writes only FechaFin for the row with the model's Idaprovechamiento. The text produced
        /// by queryActualizarSustitucion also sets IdAprovechamiento to the same value used in its
        /// WHERE clause, so the row keeps its key and the other columns stay as stored.
        /// </summary>
        public void actualizarSustitucion(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // Only Idaprovechamiento and Fechafin are read from the model for this statement.
            string update = this.queryActualizarSustitucion(mj_master_aprovechamientos);
            SqlCommand updateCommand = new SqlCommand(update, con);
            try
            {

                updateCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Changes only the IdPrestadora column of the row that matches the model's
        /// Idaprovechamiento. Those two properties are the only ones read from the model, so the
        /// rest of it can be empty.
        /// </summary>
        public void actualizarIdPrestadora(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // queryActualizarIdPrestadora produces a one-pair SET list followed by the WHERE on
            // IdAprovechamiento.
            string update = this.queryActualizarIdPrestadora(mj_master_aprovechamientos);
            SqlCommand updateCommand = new SqlCommand(update,con);
            try
            {
                updateCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Updates IdGiroIndustrial, IdGrupoEmpresa and IdTipoUso from the model's IdGiro, IdGrupo
        /// and IdTipoUso for the row with its Idaprovechamiento. The model names differ from the
        /// column names for the first two, and those column names appear only in the builders and
        /// the readers.
        /// </summary>
        public void actualizarAprovechamientosGiroGrupoTipo(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // The builder called here is named queryActualizarAprovechamientosGiro, even though
            // the public method also updates group and use type.
            string update = this.queryActualizarAprovechamientosGiro(mj_master_aprovechamientos);
            SqlCommand updateCommand = new SqlCommand(update, con);
            try
            {
                updateCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Moves every Master_Aprovechamientos row from one IdUM to another in one statement. The
        /// first argument is the old id and the second is the new one. If several rows share the
        /// old id, all of them move. If none do, nothing changes and no error is raised.
        /// </summary>
        public void actualizarAprovechamientoCambioMedidor(int IdumAnterior, int IdUMNuevo)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // Both ids are ints, so the text holds only their decimal digits. With IdumAnterior 15
            // and IdUMNuevo 42, it reads "update Master_Aprovechamientos set IdUM=42 where
            // IdUM=15". The table name has no schema prefix, so the server resolves it against the
            // connection's default schema, unlike the [dbo]-qualified names in the builders.
            string update = "update Master_Aprovechamientos set IdUM=" + IdUMNuevo + " where IdUM=" + IdumAnterior ; 
            SqlCommand updateCommand = new SqlCommand(update, con);
            try
            {

                // If the new IdUM already had a row, two or more rows now share it, and
                // obtenerPorIdUM returns null for that id afterwards.
                updateCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns the rows that have no IdPrestadora value but do have an IdTitulo. The base query
        /// comes from querySelectAllPorIdPrestadoraisNull, and the IdTitulo test is added as text.
        /// When nothing matches, the result is an empty list, not null.
        /// </summary>
        public List<MJ_Master_Aprovechamientos> listaIdPrestadoraNulo()
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprovechamientos> lista = new List<MJ_Master_Aprovechamientos>();
            MJ_Master_Aprovechamientos mj_master_aprovechamientos;
            ValidaNullables check = new ValidaNullables();
            // The builder's output becomes the start of the statement, and the next line adds to
            // it.
            string sql = this.querySelectAllPorIdPrestadoraisNull();
            // The extra condition is concatenated onto the builder's text. This works only while
            // setQueryIsNull returns text that ends with its WHERE condition; a trailing ORDER BY
            // would put the AND after it. The leading space keeps AND apart from the last token of
            // that text.
            sql += " AND IDTITULO IS NOT NULL";

            try
            {
                DataTable dataTable = new DataTable();
                // The adapter runs the SELECT on the connection opened above.
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                // Fill loads every matching row into dataTable in one pass. The loop below works
                // on that in-memory copy, so the database is not touched again while the models
                // are built.
                SqlDA.Fill(dataTable);
                // Rows are visited in the order the query returned them, and the list keeps that
                // order.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_aprovechamientos = new MJ_Master_Aprovechamientos();

                    // Each column is read through a ValidaNullables method chosen for its type.
                    // Idaprovechamiento and Idum use intd while the other integer columns use
                    // intv, and Fechainicio uses datetimed while the other dates use datetimev.
                    // The model's property types must accept what each of these returns.
                    mj_master_aprovechamientos.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    mj_master_aprovechamientos.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    mj_master_aprovechamientos.Idum = check.intd(dataRow, "Idum");
                    mj_master_aprovechamientos.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    // Fechafin, Fecha_instalacion and Fechacambio are all read with datetimev.
                    mj_master_aprovechamientos.Fechafin = check.datetimev(dataRow, "Fechafin");
                    mj_master_aprovechamientos.Nombre = check.stringd(dataRow, "Nombre");
                    // Idedo through Idrha are six integer columns read the same way and copied
                    // straight to properties of the same names.
                    mj_master_aprovechamientos.Idedo = check.intv(dataRow, "Idedo");
                    mj_master_aprovechamientos.Idmpio = check.intv(dataRow, "Idmpio");
                    mj_master_aprovechamientos.Idoc = check.intv(dataRow, "Idoc");
                    mj_master_aprovechamientos.Iddl = check.intv(dataRow, "Iddl");
                    mj_master_aprovechamientos.Idacuifero = check.intv(dataRow, "Idacuifero");
                    mj_master_aprovechamientos.Idrha = check.intv(dataRow, "Idrha");
                    // Coordinates are split into parts: degrees are read as int, and minutes and
                    // seconds as float, latitude first and then longitude. The update builders
                    // write them back with the same types.
                    mj_master_aprovechamientos.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    mj_master_aprovechamientos.Lat_min = check.floatv(dataRow, "Lat_Min");
                    mj_master_aprovechamientos.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    mj_master_aprovechamientos.Long_grd = check.intv(dataRow, "Long_Grd");
                    mj_master_aprovechamientos.Long_min = check.floatv(dataRow, "Long_Min");
                    mj_master_aprovechamientos.Long_seg = check.floatv(dataRow, "Long_Seg");
                    mj_master_aprovechamientos.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    mj_master_aprovechamientos.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    mj_master_aprovechamientos.Diametro = check.stringd(dataRow, "Diametro");
                    mj_master_aprovechamientos.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    mj_master_aprovechamientos.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    mj_master_aprovechamientos.Observaciones = check.stringd(dataRow, "Observaciones");
                    mj_master_aprovechamientos.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    mj_master_aprovechamientos.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    mj_master_aprovechamientos.Idcambio = check.intv(dataRow, "Idcambio");
                    mj_master_aprovechamientos.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    // The query picks rows whose IdPrestadora has no value, so in this list the
                    // property holds whatever intv returns for a database null.
                    mj_master_aprovechamientos.Idprestadora = check.intv(dataRow, "Idprestadora");
                    mj_master_aprovechamientos.IdTitulo = check.intv(dataRow, "Idtitulo");
                    // IdGiro and IdGrupo are filled from columns named IdGiroIndustrial and
                    // IdGrupoEmpresa, the same names the insert and update builders use.
                    mj_master_aprovechamientos.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    mj_master_aprovechamientos.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    mj_master_aprovechamientos.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                    // A new model is created at the top of each pass, so every list entry is a
                    // separate object even though one variable is reused.
                    lista.Add(mj_master_aprovechamientos);
                }

                // The return sits inside the try, and finally still closes the connection before
                // the caller receives the list.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing here also covers the case where Fill or one of the ValidaNullables reads
                // throws partway through the rows.
                con.Close();
            }
        }

        /// <summary>
        /// Loads every row of Master_Aprovechamientos, with Id_Aprovechamiento passed to
        /// setQueryOrden as the order column. While this runs, the whole table sits in memory
        /// twice, once in the DataTable and once in the list. The two-argument
        /// listaPorIdAprovechamiento reads only a range of rows instead.
        /// </summary>
        public List<MJ_Master_Aprovechamientos> lista()
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprovechamientos> lista = new List<MJ_Master_Aprovechamientos>();
            MJ_Master_Aprovechamientos mj_master_aprovechamientos;
            ValidaNullables check = new ValidaNullables();
            // querySelectAll takes no argument, so this reader has no filter.
            string sql = this.querySelectAll();

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                // The mapping inside this loop is the same 33 assignments used by every reader in
                // the class. A column added to the table needs the same line added in each of
                // them.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_aprovechamientos = new MJ_Master_Aprovechamientos();

                    mj_master_aprovechamientos.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    mj_master_aprovechamientos.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    mj_master_aprovechamientos.Idum = check.intd(dataRow, "Idum");
                    mj_master_aprovechamientos.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    mj_master_aprovechamientos.Fechafin = check.datetimev(dataRow, "Fechafin");
                    mj_master_aprovechamientos.Nombre = check.stringd(dataRow, "Nombre");
                    mj_master_aprovechamientos.Idedo = check.intv(dataRow, "Idedo");
                    mj_master_aprovechamientos.Idmpio = check.intv(dataRow, "Idmpio");
                    mj_master_aprovechamientos.Idoc = check.intv(dataRow, "Idoc");
                    mj_master_aprovechamientos.Iddl = check.intv(dataRow, "Iddl");
                    mj_master_aprovechamientos.Idacuifero = check.intv(dataRow, "Idacuifero");
                    mj_master_aprovechamientos.Idrha = check.intv(dataRow, "Idrha");
                    mj_master_aprovechamientos.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    mj_master_aprovechamientos.Lat_min = check.floatv(dataRow, "Lat_Min");
                    mj_master_aprovechamientos.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    mj_master_aprovechamientos.Long_grd = check.intv(dataRow, "Long_Grd");
                    mj_master_aprovechamientos.Long_min = check.floatv(dataRow, "Long_Min");
                    mj_master_aprovechamientos.Long_seg = check.floatv(dataRow, "Long_Seg");
                    mj_master_aprovechamientos.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    mj_master_aprovechamientos.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    mj_master_aprovechamientos.Diametro = check.stringd(dataRow, "Diametro");
                    mj_master_aprovechamientos.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    mj_master_aprovechamientos.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    mj_master_aprovechamientos.Observaciones = check.stringd(dataRow, "Observaciones");
                    mj_master_aprovechamientos.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    mj_master_aprovechamientos.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    mj_master_aprovechamientos.Idcambio = check.intv(dataRow, "Idcambio");
                    mj_master_aprovechamientos.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    mj_master_aprovechamientos.Idprestadora = check.intv(dataRow, "Idprestadora");
                    mj_master_aprovechamientos.IdTitulo = check.intv(dataRow, "Idtitulo");
                    mj_master_aprovechamientos.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    mj_master_aprovechamientos.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    mj_master_aprovechamientos.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                    lista.Add(mj_master_aprovechamientos);
                }

                // Returns an empty list for an empty table.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns all rows whose IdPrestadora equals the argument, built with
        /// CreaQuerySelectAllWhere. No match gives an empty list, and several matches give all of
        /// them.
        /// </summary>
        public List<MJ_Master_Aprovechamientos> listaporIdPrestadora(int IdPrestadora)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprovechamientos> lista = new List<MJ_Master_Aprovechamientos>();
            MJ_Master_Aprovechamientos mj_master_aprovechamientos;
            ValidaNullables check = new ValidaNullables();
            // The int argument goes to the builder as is, with no range check. Zero or a negative
            // value simply matches whatever rows hold it.
            string sql = this.querySelectAllPorIdPrestadora(IdPrestadora);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                // Rows are copied into models with the same column-to-property mapping as lista.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_aprovechamientos = new MJ_Master_Aprovechamientos();

                    mj_master_aprovechamientos.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    mj_master_aprovechamientos.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    mj_master_aprovechamientos.Idum = check.intd(dataRow, "Idum");
                    mj_master_aprovechamientos.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    mj_master_aprovechamientos.Fechafin = check.datetimev(dataRow, "Fechafin");
                    mj_master_aprovechamientos.Nombre = check.stringd(dataRow, "Nombre");
                    mj_master_aprovechamientos.Idedo = check.intv(dataRow, "Idedo");
                    mj_master_aprovechamientos.Idmpio = check.intv(dataRow, "Idmpio");
                    mj_master_aprovechamientos.Idoc = check.intv(dataRow, "Idoc");
                    mj_master_aprovechamientos.Iddl = check.intv(dataRow, "Iddl");
                    mj_master_aprovechamientos.Idacuifero = check.intv(dataRow, "Idacuifero");
                    mj_master_aprovechamientos.Idrha = check.intv(dataRow, "Idrha");
                    mj_master_aprovechamientos.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    mj_master_aprovechamientos.Lat_min = check.floatv(dataRow, "Lat_Min");
                    mj_master_aprovechamientos.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    mj_master_aprovechamientos.Long_grd = check.intv(dataRow, "Long_Grd");
                    mj_master_aprovechamientos.Long_min = check.floatv(dataRow, "Long_Min");
                    mj_master_aprovechamientos.Long_seg = check.floatv(dataRow, "Long_Seg");
                    mj_master_aprovechamientos.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    mj_master_aprovechamientos.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    mj_master_aprovechamientos.Diametro = check.stringd(dataRow, "Diametro");
                    mj_master_aprovechamientos.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    mj_master_aprovechamientos.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    mj_master_aprovechamientos.Observaciones = check.stringd(dataRow, "Observaciones");
                    mj_master_aprovechamientos.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    mj_master_aprovechamientos.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    mj_master_aprovechamientos.Idcambio = check.intv(dataRow, "Idcambio");
                    mj_master_aprovechamientos.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    mj_master_aprovechamientos.Idprestadora = check.intv(dataRow, "Idprestadora");
                    mj_master_aprovechamientos.IdTitulo = check.intv(dataRow, "Idtitulo");
                    mj_master_aprovechamientos.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    mj_master_aprovechamientos.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    mj_master_aprovechamientos.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                    lista.Add(mj_master_aprovechamientos);
                }

                // The list is returned after the loop, and finally closes the connection
                // afterwards.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Fetches one row by IdAprovechamiento. It returns a filled model only when the query
        /// yields exactly one row, and null both when no row matches and when more than one does,
        /// so the result cannot tell those two cases apart. For example, an id stored once gives
        /// the model, and an id that is absent gives null.
        /// </summary>
        public MJ_Master_Aprovechamientos obtenerPorIdAprovechamiento(int IdAprovechamiento)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            // The key is an int and goes to queryObtenerPorIdAprovechamiento, which calls
            // CreaQueryObtenerPor with the table and column name.
            string sql = this.queryObtenerPorIdAprovechamiento(IdAprovechamiento);
            // The model is created before the query runs. On the single-row path its properties
            // are overwritten, and on the other paths it is dropped in favour of null.
            MJ_Master_Aprovechamientos modelo = new MJ_Master_Aprovechamientos();
            ValidaNullables check = new ValidaNullables();
            try
            {
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                // Fill runs the lookup, and every row it returns is counted next.
                SqlDA.Fill(dataTable);
                // cuenta drives the three branches below: exactly 1 fills the model, and more than
                // 1 or fewer than 1 both return null.
                int cuenta = dataTable.Rows.Count;
                if ((dataTable != null) && cuenta == 1)
                {
                    // Only index 0 is read. The branch is entered only when there is exactly one
                    // row, so no row is skipped.
                    DataRow dataRow = dataTable.Rows[0];
                    modelo.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    modelo.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    modelo.Idum = check.intd(dataRow, "Idum");
                    modelo.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    modelo.Fechafin = check.datetimev(dataRow, "Fechafin");
                    modelo.Nombre = check.stringd(dataRow, "Nombre");
                    modelo.Idedo = check.intv(dataRow, "Idedo");
                    modelo.Idmpio = check.intv(dataRow, "Idmpio");
                    modelo.Idoc = check.intv(dataRow, "Idoc");
                    modelo.Iddl = check.intv(dataRow, "Iddl");
                    modelo.Idacuifero = check.intv(dataRow, "Idacuifero");
                    modelo.Idrha = check.intv(dataRow, "Idrha");
                    modelo.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    modelo.Lat_min = check.floatv(dataRow, "Lat_Min");
                    modelo.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    modelo.Long_grd = check.intv(dataRow, "Long_Grd");
                    modelo.Long_min = check.floatv(dataRow, "Long_Min");
                    modelo.Long_seg = check.floatv(dataRow, "Long_Seg");
                    modelo.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    modelo.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    modelo.Diametro = check.stringd(dataRow, "Diametro");
                    modelo.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    modelo.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    modelo.Observaciones = check.stringd(dataRow, "Observaciones");
                    modelo.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    modelo.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    modelo.Idcambio = check.intv(dataRow, "Idcambio");
                    modelo.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    modelo.Idprestadora = check.intv(dataRow, "Idprestadora");
                    modelo.IdTitulo = check.intv(dataRow, "Idtitulo");
                    modelo.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    modelo.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    modelo.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                }
                else if (cuenta > 1)
                {
                    // Returns null for duplicate keys rather than picking one of the rows.
                    return null;
                }
                else if (cuenta < 1)
                {
                    // Returns null when no row matches the key.
                    return null;
                }

                // Reached only on the single-row path, because the other two branches return
                // first. The counts 0, 1 and more than 1 cover every case.
                return modelo;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The connection is closed whether a model, null or an exception leaves the
                // method.
                con.Close();
            }
        }

        /// <summary>
        /// Performs the same exactly-one lookup by the text key Id_Aprovechamiento. The string goes
        /// unchanged to CreaQueryObtenerPor, which decides how it is written into the SQL. A null
        /// or empty argument is passed on as is.
        /// </summary>
        public MJ_Master_Aprovechamientos obtenerPorId_Aprovechamiento(string Id_Aprovechamiento)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            // This is the only lookup whose key is a string. setQueryOrden in querySelectAll also
            // uses this column to order the full list.
            string sql = this.queryObtenerPorId_Aprovechamiento(Id_Aprovechamiento);
            MJ_Master_Aprovechamientos modelo = new MJ_Master_Aprovechamientos();
            ValidaNullables check = new ValidaNullables();
            try
            {
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                int cuenta = dataTable.Rows.Count;
                // As in the other single-row lookups, a key shared by two rows gives null, not the
                // first row.
                if ((dataTable != null) && cuenta == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    modelo.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    modelo.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    modelo.Idum = check.intd(dataRow, "Idum");
                    modelo.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    modelo.Fechafin = check.datetimev(dataRow, "Fechafin");
                    modelo.Nombre = check.stringd(dataRow, "Nombre");
                    modelo.Idedo = check.intv(dataRow, "Idedo");
                    modelo.Idmpio = check.intv(dataRow, "Idmpio");
                    modelo.Idoc = check.intv(dataRow, "Idoc");
                    modelo.Iddl = check.intv(dataRow, "Iddl");
                    modelo.Idacuifero = check.intv(dataRow, "Idacuifero");
                    modelo.Idrha = check.intv(dataRow, "Idrha");
                    modelo.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    modelo.Lat_min = check.floatv(dataRow, "Lat_Min");
                    modelo.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    modelo.Long_grd = check.intv(dataRow, "Long_Grd");
                    modelo.Long_min = check.floatv(dataRow, "Long_Min");
                    modelo.Long_seg = check.floatv(dataRow, "Long_Seg");
                    modelo.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    modelo.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    modelo.Diametro = check.stringd(dataRow, "Diametro");
                    modelo.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    modelo.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    modelo.Observaciones = check.stringd(dataRow, "Observaciones");
                    modelo.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    modelo.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    modelo.Idcambio = check.intv(dataRow, "Idcambio");
                    modelo.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    modelo.Idprestadora = check.intv(dataRow, "Idprestadora");
                    modelo.IdTitulo = check.intv(dataRow, "Idtitulo");
                    modelo.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    modelo.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    modelo.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                }
                else if (cuenta > 1)
                {
                    return null;
                }
                else if (cuenta < 1)
                {
                    return null;
                }

                // The filled model is returned only after the one-row branch has run.
                return modelo;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Looks up a row by IdUM with the same exactly-one rule. If
        /// actualizarAprovechamientoCambioMedidor has moved rows onto an IdUM that already had one,
        /// this returns null for that id.
        /// </summary>
        public MJ_Master_Aprovechamientos obtenerPorIdUM(int IdUM)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            // IdUM is passed to queryObtenerPorIdUM, which names the column IdUM.
            string sql = this.queryObtenerPorIdUM(IdUM);
            MJ_Master_Aprovechamientos modelo = new MJ_Master_Aprovechamientos();
            ValidaNullables check = new ValidaNullables();
            try
            {
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                int cuenta = dataTable.Rows.Count;
                // Exactly one row is needed. Zero rows or several give null further down.
                if ((dataTable != null) && cuenta == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    modelo.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    modelo.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    modelo.Idum = check.intd(dataRow, "Idum");
                    modelo.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    modelo.Fechafin = check.datetimev(dataRow, "Fechafin");
                    modelo.Nombre = check.stringd(dataRow, "Nombre");
                    modelo.Idedo = check.intv(dataRow, "Idedo");
                    modelo.Idmpio = check.intv(dataRow, "Idmpio");
                    modelo.Idoc = check.intv(dataRow, "Idoc");
                    modelo.Iddl = check.intv(dataRow, "Iddl");
                    modelo.Idacuifero = check.intv(dataRow, "Idacuifero");
                    modelo.Idrha = check.intv(dataRow, "Idrha");
                    modelo.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    modelo.Lat_min = check.floatv(dataRow, "Lat_Min");
                    modelo.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    modelo.Long_grd = check.intv(dataRow, "Long_Grd");
                    modelo.Long_min = check.floatv(dataRow, "Long_Min");
                    modelo.Long_seg = check.floatv(dataRow, "Long_Seg");
                    modelo.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    modelo.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    modelo.Diametro = check.stringd(dataRow, "Diametro");
                    modelo.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    modelo.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    modelo.Observaciones = check.stringd(dataRow, "Observaciones");
                    modelo.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    modelo.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    modelo.Idcambio = check.intv(dataRow, "Idcambio");
                    modelo.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    modelo.Idprestadora = check.intv(dataRow, "Idprestadora");
                    modelo.IdTitulo = check.intv(dataRow, "Idtitulo");
                    modelo.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    modelo.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    modelo.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                }
                else if (cuenta > 1)
                {
                    return null;
                }
                else if (cuenta < 1)
                {
                    return null;
                }

                return modelo;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Looks up a row by IdTitulo with the same exactly-one rule. The query names the column
        /// IdTitulo, while the row is read back from "Idtitulo".
        /// </summary>
        public MJ_Master_Aprovechamientos obtenerPorIdTitulo(int idTitulo)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            // The int argument is passed to queryObtenerPorIdTitulo unchanged.
            string sql = this.queryObtenerPorIdTitulo(idTitulo);
            MJ_Master_Aprovechamientos modelo = new MJ_Master_Aprovechamientos();
            ValidaNullables check = new ValidaNullables();
            try
            {
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                int cuenta = dataTable.Rows.Count;
                // Two rows with the same IdTitulo make this return null.
                if ((dataTable != null) && cuenta == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    modelo.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    modelo.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    modelo.Idum = check.intd(dataRow, "Idum");
                    modelo.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    modelo.Fechafin = check.datetimev(dataRow, "Fechafin");
                    modelo.Nombre = check.stringd(dataRow, "Nombre");
                    modelo.Idedo = check.intv(dataRow, "Idedo");
                    modelo.Idmpio = check.intv(dataRow, "Idmpio");
                    modelo.Idoc = check.intv(dataRow, "Idoc");
                    modelo.Iddl = check.intv(dataRow, "Iddl");
                    modelo.Idacuifero = check.intv(dataRow, "Idacuifero");
                    modelo.Idrha = check.intv(dataRow, "Idrha");
                    modelo.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    modelo.Lat_min = check.floatv(dataRow, "Lat_Min");
                    modelo.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    modelo.Long_grd = check.intv(dataRow, "Long_Grd");
                    modelo.Long_min = check.floatv(dataRow, "Long_Min");
                    modelo.Long_seg = check.floatv(dataRow, "Long_Seg");
                    modelo.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    modelo.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    modelo.Diametro = check.stringd(dataRow, "Diametro");
                    modelo.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    modelo.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    modelo.Observaciones = check.stringd(dataRow, "Observaciones");
                    modelo.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    modelo.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    modelo.Idcambio = check.intv(dataRow, "Idcambio");
                    modelo.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    modelo.Idprestadora = check.intv(dataRow, "Idprestadora");
                    modelo.IdTitulo = check.intv(dataRow, "Idtitulo");
                    modelo.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    modelo.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    modelo.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                }
                else if (cuenta > 1)
                {
                    return null;
                }
                else if (cuenta < 1)
                {
                    return null;
                }

                // The model is returned only when exactly one row matched.
                return modelo;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Deletes the rows whose IdAprovechamiento equals the argument, using text built by
        /// CreaQueryEliminar. A missing id deletes nothing and raises no error. Any server error,
        /// such as a constraint violation, reaches the caller.
        /// </summary>
        public void eliminarPorIdAprovechamiento(int IdAprovechamiento)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            // The builder receives the table, the key column and the id. The method name
            // queryElimnarPorIdAprovechamiento is spelled as it stands here.
            string delete = this.queryElimnarPorIdAprovechamiento(IdAprovechamiento);
            // The command is created before the try, as in the update methods.
            SqlCommand deleteCommand = new SqlCommand(delete, con);
            try
            {

                deleteCommand.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                // SqlException is caught first and rethrown, so server errors leave through this
                // clause.
                throw ex;
            }
            catch
            {
                // Any other exception leaves through this bare throw. Between the two clauses,
                // every failure still reaches the caller.
                throw;
            }
            finally
            {
                // Close runs after either catch clause has rethrown.
                con.Close();
            }
        }

        /// <summary>
        /// Returns a list of the rows matching IdAprovechamiento instead of a single model. A
        /// missing id gives an empty list. obtenerPorIdAprovechamiento applies the exactly-one rule
        /// to the same key.
        /// </summary>
        public List<MJ_Master_Aprovechamientos> listaPorIdAprovechamiento(int IdAprovechamiento)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprovechamientos> lista = new List<MJ_Master_Aprovechamientos>();
            MJ_Master_Aprovechamientos mj_master_aprovechamientos;
            ValidaNullables check = new ValidaNullables();
            // Uses the CreaQuerySelectAllWhere builder keyed on IdAprovechamiento.
            string sql = this.querySelectAllPorIdAprovechamiento(IdAprovechamiento);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                // Each matching row becomes its own model, so duplicates of the key all appear in
                // the list.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_aprovechamientos = new MJ_Master_Aprovechamientos();

                    mj_master_aprovechamientos.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    mj_master_aprovechamientos.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    mj_master_aprovechamientos.Idum = check.intd(dataRow, "Idum");
                    mj_master_aprovechamientos.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    mj_master_aprovechamientos.Fechafin = check.datetimev(dataRow, "Fechafin");
                    mj_master_aprovechamientos.Nombre = check.stringd(dataRow, "Nombre");
                    mj_master_aprovechamientos.Idedo = check.intv(dataRow, "Idedo");
                    mj_master_aprovechamientos.Idmpio = check.intv(dataRow, "Idmpio");
                    mj_master_aprovechamientos.Idoc = check.intv(dataRow, "Idoc");
                    mj_master_aprovechamientos.Iddl = check.intv(dataRow, "Iddl");
                    mj_master_aprovechamientos.Idacuifero = check.intv(dataRow, "Idacuifero");
                    mj_master_aprovechamientos.Idrha = check.intv(dataRow, "Idrha");
                    mj_master_aprovechamientos.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    mj_master_aprovechamientos.Lat_min = check.floatv(dataRow, "Lat_Min");
                    mj_master_aprovechamientos.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    mj_master_aprovechamientos.Long_grd = check.intv(dataRow, "Long_Grd");
                    mj_master_aprovechamientos.Long_min = check.floatv(dataRow, "Long_Min");
                    mj_master_aprovechamientos.Long_seg = check.floatv(dataRow, "Long_Seg");
                    mj_master_aprovechamientos.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    mj_master_aprovechamientos.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    mj_master_aprovechamientos.Diametro = check.stringd(dataRow, "Diametro");
                    mj_master_aprovechamientos.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    mj_master_aprovechamientos.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    mj_master_aprovechamientos.Observaciones = check.stringd(dataRow, "Observaciones");
                    mj_master_aprovechamientos.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    mj_master_aprovechamientos.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    mj_master_aprovechamientos.Idcambio = check.intv(dataRow, "Idcambio");
                    mj_master_aprovechamientos.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    mj_master_aprovechamientos.Idprestadora = check.intv(dataRow, "Idprestadora");
                    mj_master_aprovechamientos.IdTitulo = check.intv(dataRow, "Idtitulo");
                    mj_master_aprovechamientos.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    mj_master_aprovechamientos.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    mj_master_aprovechamientos.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                    lista.Add(mj_master_aprovechamientos);
                }

                // The list may hold zero, one or several entries.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Has the same name as the method above but a different meaning. The two ints are a row
        /// range handed to CreaQuerySelectPaginado, with IdAprovechamiento as the key column, so
        /// this returns one page of the table rather than rows with a given id. How the bounds are
        /// counted is set by that builder.
        /// </summary>
        public List<MJ_Master_Aprovechamientos> listaPorIdAprovechamiento(int filaInicio, int filaFin)
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprovechamientos> lista = new List<MJ_Master_Aprovechamientos>();
            MJ_Master_Aprovechamientos mj_master_aprovechamientos;
            ValidaNullables check = new ValidaNullables();
            // filaInicio and filaFin are passed through with no check that the start lies before
            // the end.
            string sql = this.querySelectAllPaginadoPorIdAprovechamiento(filaInicio, filaFin);

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                // A page with no rows gives an empty list.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_aprovechamientos = new MJ_Master_Aprovechamientos();

                    mj_master_aprovechamientos.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    mj_master_aprovechamientos.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    mj_master_aprovechamientos.Idum = check.intd(dataRow, "Idum");
                    mj_master_aprovechamientos.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    mj_master_aprovechamientos.Fechafin = check.datetimev(dataRow, "Fechafin");
                    mj_master_aprovechamientos.Nombre = check.stringd(dataRow, "Nombre");
                    mj_master_aprovechamientos.Idedo = check.intv(dataRow, "Idedo");
                    mj_master_aprovechamientos.Idmpio = check.intv(dataRow, "Idmpio");
                    mj_master_aprovechamientos.Idoc = check.intv(dataRow, "Idoc");
                    mj_master_aprovechamientos.Iddl = check.intv(dataRow, "Iddl");
                    mj_master_aprovechamientos.Idacuifero = check.intv(dataRow, "Idacuifero");
                    mj_master_aprovechamientos.Idrha = check.intv(dataRow, "Idrha");
                    mj_master_aprovechamientos.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    mj_master_aprovechamientos.Lat_min = check.floatv(dataRow, "Lat_Min");
                    mj_master_aprovechamientos.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    mj_master_aprovechamientos.Long_grd = check.intv(dataRow, "Long_Grd");
                    mj_master_aprovechamientos.Long_min = check.floatv(dataRow, "Long_Min");
                    mj_master_aprovechamientos.Long_seg = check.floatv(dataRow, "Long_Seg");
                    mj_master_aprovechamientos.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    mj_master_aprovechamientos.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    mj_master_aprovechamientos.Diametro = check.stringd(dataRow, "Diametro");
                    mj_master_aprovechamientos.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    mj_master_aprovechamientos.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    mj_master_aprovechamientos.Observaciones = check.stringd(dataRow, "Observaciones");
                    mj_master_aprovechamientos.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    mj_master_aprovechamientos.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    mj_master_aprovechamientos.Idcambio = check.intv(dataRow, "Idcambio");
                    mj_master_aprovechamientos.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    mj_master_aprovechamientos.Idprestadora = check.intv(dataRow, "Idprestadora");
                    mj_master_aprovechamientos.IdTitulo = check.intv(dataRow, "Idtitulo");
                    mj_master_aprovechamientos.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    mj_master_aprovechamientos.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    mj_master_aprovechamientos.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                    lista.Add(mj_master_aprovechamientos);
                }

                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns the rows that setQueryIsNull selects on the IDCambio column. The mapping is the
        /// same as in lista.
        /// </summary>
        public List<MJ_Master_Aprovechamientos> listaDeAprovechamientosActivos()
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprovechamientos> lista = new List<MJ_Master_Aprovechamientos>();
            MJ_Master_Aprovechamientos mj_master_aprovechamientos;
            ValidaNullables check = new ValidaNullables();
            // The filter column is IDCambio. The reader below takes the same value from
            // "Idcambio".
            string sql = this.queryListaAprovechamientosActivos();

            try
            {
                DataTable dataTable = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter(sql, con);
                SqlDA.Fill(dataTable);
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    mj_master_aprovechamientos = new MJ_Master_Aprovechamientos();

                    mj_master_aprovechamientos.Idaprovechamiento = check.intd(dataRow, "Idaprovechamiento");
                    mj_master_aprovechamientos.Id_aprovechamiento = check.stringd(dataRow, "Id_Aprovechamiento");
                    mj_master_aprovechamientos.Idum = check.intd(dataRow, "Idum");
                    mj_master_aprovechamientos.Fechainicio = check.datetimed(dataRow, "Fechainicio");
                    mj_master_aprovechamientos.Fechafin = check.datetimev(dataRow, "Fechafin");
                    mj_master_aprovechamientos.Nombre = check.stringd(dataRow, "Nombre");
                    mj_master_aprovechamientos.Idedo = check.intv(dataRow, "Idedo");
                    mj_master_aprovechamientos.Idmpio = check.intv(dataRow, "Idmpio");
                    mj_master_aprovechamientos.Idoc = check.intv(dataRow, "Idoc");
                    mj_master_aprovechamientos.Iddl = check.intv(dataRow, "Iddl");
                    mj_master_aprovechamientos.Idacuifero = check.intv(dataRow, "Idacuifero");
                    mj_master_aprovechamientos.Idrha = check.intv(dataRow, "Idrha");
                    mj_master_aprovechamientos.Lat_grd = check.intv(dataRow, "Lat_Grd");
                    mj_master_aprovechamientos.Lat_min = check.floatv(dataRow, "Lat_Min");
                    mj_master_aprovechamientos.Lat_seg = check.floatv(dataRow, "Lat_Seg");
                    mj_master_aprovechamientos.Long_grd = check.intv(dataRow, "Long_Grd");
                    mj_master_aprovechamientos.Long_min = check.floatv(dataRow, "Long_Min");
                    mj_master_aprovechamientos.Long_seg = check.floatv(dataRow, "Long_Seg");
                    mj_master_aprovechamientos.Domicilio_aprov = check.stringd(dataRow, "Domicilio_Aprov");
                    mj_master_aprovechamientos.Fecha_instalacion = check.datetimev(dataRow, "Fecha_Instalacion");
                    mj_master_aprovechamientos.Diametro = check.stringd(dataRow, "Diametro");
                    mj_master_aprovechamientos.Nombre_resp_tecnico = check.stringd(dataRow, "Nombre_Resp_Tecnico");
                    mj_master_aprovechamientos.Telefono_resp_tecnico = check.stringd(dataRow, "Telefono_Resp_Tecnico");
                    mj_master_aprovechamientos.Observaciones = check.stringd(dataRow, "Observaciones");
                    mj_master_aprovechamientos.Usuariocambio = check.stringd(dataRow, "Usuariocambio");
                    mj_master_aprovechamientos.Fechacambio = check.datetimev(dataRow, "Fechacambio");
                    mj_master_aprovechamientos.Idcambio = check.intv(dataRow, "Idcambio");
                    mj_master_aprovechamientos.Idtipoaprovechamiento = check.intv(dataRow, "Idtipoaprovechamiento");
                    mj_master_aprovechamientos.Idprestadora = check.intv(dataRow, "Idprestadora");
                    mj_master_aprovechamientos.IdTitulo = check.intv(dataRow, "Idtitulo");
                    mj_master_aprovechamientos.IdGiro = check.intv(dataRow, "IdGiroIndustrial");
                    mj_master_aprovechamientos.IdGrupo = check.intv(dataRow, "IdGrupoEmpresa");
                    mj_master_aprovechamientos.IdTipoUso = check.intv(dataRow, "IdTipoUso");

                    lista.Add(mj_master_aprovechamientos);
                }

                // The result may be empty if every row has an IDCambio value.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns the largest IdAprovechamiento in the table, or 0 when the table has none. With
        /// ids 3, 7 and 12, it returns 12.
        /// </summary>
        public int ObtenerMaximoIdAprovechamiento()
        {
            SqlConnection con = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            // MAX over an empty table still returns one row, but its value is NULL. The DBNull
            // test below handles that case.
            string query = "select max(IdAprovechamiento) as Maximo from Master_Aprovechamientos ";
            // 0 is the result whenever the test below fails.
            int maximo = 0;
            try
            {
                SqlDataAdapter SqlDA = new SqlDataAdapter(query, con);
                SqlDA.Fill(dataTable);
                int cuenta = dataTable.Rows.Count;
                // All three conditions must hold before the value is read: exactly one result row,
                // and a first column that is not DBNull.
                if ((dataTable != null) && cuenta == 1 && dataTable.Rows[0].ItemArray[0] != DBNull.Value)
                {
                    // The value is turned into text and parsed back. Parse throws on text that is
                    // not a valid Int32, and that exception reaches the caller after finally
                    // closes the connection.
                    maximo = Int32.Parse(dataTable.Rows[0].ItemArray[0].ToString());
                }

                // Returns 0 for an empty table, so a caller cannot tell an empty table from one
                // whose largest id is 0.
                return maximo;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        }
  
        #region [ CRUD ]    
        /// <summary>
        /// Builds the INSERT text for Master_AprovechamientosMedusa from every model property. The
        /// appends match queryAgregar one for one, so a column added to one builder belongs at the
        /// same position in the other. No column names are given, so each value's place in this
        /// sequence is what ties it to its column.
        /// </summary>
        private string queryAgregarMedusa(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            CreaQueryInsert crea = new CreaQueryInsert();
            StringBuilder sb = new StringBuilder();

            // The text starts with SetStart for the schema-qualified target table and ends with
            // setEnd after the last value.
            sb.Append(crea.SetStart("[dbo].[Master_AprovechamientosMedusa]"));
            // Only this first value passes true as the third argument, and every value between the
            // first and the last passes false, false.
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idaprovechamiento, false, true));
            sb.Append(crea.setString(mj_master_aprovechamientos.Id_aprovechamiento, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idum, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fechainicio, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fechafin, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Nombre, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idedo, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idmpio, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idoc, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Iddl, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idacuifero, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idrha, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Lat_grd, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Lat_min, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Lat_seg, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Long_grd, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Long_min, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Long_seg, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Domicilio_aprov, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fecha_instalacion, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Diametro, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Nombre_resp_tecnico, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Telefono_resp_tecnico, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Observaciones, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Usuariocambio, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fechacambio, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idcambio, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idtipoaprovechamiento, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idprestadora, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdTitulo, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdGiro, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdGrupo, false, false));
            // IdTipoUso is the last value and the only one that passes true as the second
            // argument. A new column appended after it would take this flag, and IdTipoUso would
            // go back to false, false.
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdTipoUso, true, false));
            sb.Append(crea.setEnd());
            return sb.ToString();
        }
        /// <summary>
        /// Matches queryAgregarMedusa except for the target table [dbo].[Master_Aprovechamientos].
        /// agregar uses this builder.
        /// </summary>
        private string queryAgregar(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            CreaQueryInsert crea = new CreaQueryInsert();
            StringBuilder sb = new StringBuilder();

            // This table name is the only line that differs from the Medusa builder.
            sb.Append(crea.SetStart("[dbo].[Master_Aprovechamientos]"));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idaprovechamiento, false, true));
            sb.Append(crea.setString(mj_master_aprovechamientos.Id_aprovechamiento, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idum, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fechainicio, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fechafin, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Nombre, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idedo, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idmpio, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idoc, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Iddl, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idacuifero, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idrha, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Lat_grd, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Lat_min, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Lat_seg, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Long_grd, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Long_min, false, false));
            sb.Append(crea.setFloat(mj_master_aprovechamientos.Long_seg, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Domicilio_aprov, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fecha_instalacion, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Diametro, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Nombre_resp_tecnico, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Telefono_resp_tecnico, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Observaciones, false, false));
            sb.Append(crea.setString(mj_master_aprovechamientos.Usuariocambio, false, false));
            sb.Append(crea.setDateYMD(mj_master_aprovechamientos.Fechacambio, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idcambio, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idtipoaprovechamiento, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.Idprestadora, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdTitulo, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdGiro, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdGrupo, false, false));
            sb.Append(crea.setInt(mj_master_aprovechamientos.IdTipoUso, true, false));
            sb.Append(crea.setEnd());
            return sb.ToString();
        }
        /// <summary>
        /// Builds an UPDATE that sets every column by name from the model and ends with a WHERE on
        /// IdAprovechamiento, so the model's Idaprovechamiento picks the row. Each call here names
        /// its column, which shows how properties pair with columns, for example Idum with IdUM,
        /// IdGiro with IdGiroIndustrial and IdGrupo with IdGrupoEmpresa.
        /// </summary>
        private string queryActualizar(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {

            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate crea = new CreaQueryUpdate();

            // setStart receives the table name with a trailing space and false as its second
            // argument. All five update builders in this region use the same call.
            sb.Append(crea.setStart("[dbo].[Master_Aprovechamientos] ", false));
            // IdAprovechamiento is the first SET pair and passes true as the fourth argument. It
            // receives the same value that setWhere uses below, so the row's key stays the same.
            sb.Append(crea.setInt("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento, false, true));
            sb.Append(crea.setString("Id_Aprovechamiento", mj_master_aprovechamientos.Id_aprovechamiento, false, false));
            // From here on, each pair passes false, false until the last column.
            sb.Append(crea.setInt("IdUM", mj_master_aprovechamientos.Idum, false, false));

            sb.Append(crea.setDateYMD("FechaInicio", mj_master_aprovechamientos.Fechainicio, false, false));
            sb.Append(crea.setDateYMD("FechaFin", mj_master_aprovechamientos.Fechafin, false, false));
            sb.Append(crea.setString("Nombre", mj_master_aprovechamientos.Nombre, false, false));
            sb.Append(crea.setInt("IdEdo", mj_master_aprovechamientos.Idedo, false, false));
            sb.Append(crea.setInt("IdMpio", mj_master_aprovechamientos.Idmpio, false, false));
            sb.Append(crea.setInt("IdOC", mj_master_aprovechamientos.Idoc, false, false));
            sb.Append(crea.setInt("IdDl", mj_master_aprovechamientos.Iddl, false, false));
            sb.Append(crea.setInt("IdAcuifero", mj_master_aprovechamientos.Idacuifero, false, false));
            sb.Append(crea.setInt("IdRHA", mj_master_aprovechamientos.Idrha, false, false));
            sb.Append(crea.setInt("Lat_grd", mj_master_aprovechamientos.Lat_grd, false, false));
            // Minutes and seconds are written with setFloat and degrees with setInt, matching the
            // floatv and intv reads.
            sb.Append(crea.setFloat("Lat_min", mj_master_aprovechamientos.Lat_min, false, false));
            sb.Append(crea.setFloat("Lat_seg", mj_master_aprovechamientos.Lat_seg, false, false));
            sb.Append(crea.setInt("Long_grd", mj_master_aprovechamientos.Long_grd, false, false));
            sb.Append(crea.setFloat("Long_min", mj_master_aprovechamientos.Long_min, false, false));
            sb.Append(crea.setFloat("Long_seg", mj_master_aprovechamientos.Long_seg, false, false));            
            sb.Append(crea.setString("Domicilio_Aprov", mj_master_aprovechamientos.Domicilio_aprov, false, false));
            sb.Append(crea.setDateYMD("Fecha_Instalacion", mj_master_aprovechamientos.Fecha_instalacion, false, false));
            sb.Append(crea.setString("Diametro", mj_master_aprovechamientos.Diametro, false, false));
            sb.Append(crea.setString("Nombre_Resp_Tecnico", mj_master_aprovechamientos.Nombre_resp_tecnico, false, false));
            sb.Append(crea.setString("Telefono_Resp_Tecnico", mj_master_aprovechamientos.Telefono_resp_tecnico, false, false));
            sb.Append(crea.setString("Observaciones", mj_master_aprovechamientos.Observaciones, false, false));
            sb.Append(crea.setString("UsuarioCambio", mj_master_aprovechamientos.Usuariocambio, false, false));
            sb.Append(crea.setDateYMD("FechaCambio", mj_master_aprovechamientos.Fechacambio, false, false));
            sb.Append(crea.setInt("IDCambio", mj_master_aprovechamientos.Idcambio, false, false));
            sb.Append(crea.setInt("IdTipoAprovechamiento", mj_master_aprovechamientos.Idtipoaprovechamiento, false, false));
            sb.Append(crea.setInt("IdPrestadora", mj_master_aprovechamientos.Idprestadora, false, false));
            sb.Append(crea.setInt("IdTitulo", mj_master_aprovechamientos.IdTitulo, false, false));
            sb.Append(crea.setInt("IdGiroIndustrial", mj_master_aprovechamientos.IdGiro, false, false));
            sb.Append(crea.setInt("IdGrupoEmpresa", mj_master_aprovechamientos.IdGrupo, false, false));
            // IdTipoUso is the last SET pair and passes true as the third argument. setWhere
            // follows directly, so a new column belongs before this line, with the flag moved to
            // it.
            sb.Append(crea.setInt("IdTipoUso", mj_master_aprovechamientos.IdTipoUso, true, false));
            // The WHERE column and value come from the same property that the first SET pair
            // writes.
            sb.Append(crea.setWhere("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento));
            return sb.ToString(); 
        }
        /// <summary>
        /// Builds an UPDATE for only the six coordinate columns, followed by the WHERE on
        /// IdAprovechamiento. No key pair is set here.
        /// </summary>
        private string queryActualizarCoordenadas(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate crea = new CreaQueryUpdate();

            sb.Append(crea.setStart("[dbo].[Master_Aprovechamientos] ", false));
            sb.Append(crea.setInt("Lat_grd", mj_master_aprovechamientos.Lat_grd, false, false));
            sb.Append(crea.setFloat("Lat_min", mj_master_aprovechamientos.Lat_min, false, false));
            sb.Append(crea.setFloat("Lat_seg", mj_master_aprovechamientos.Lat_seg, false, false));
            sb.Append(crea.setInt("Long_grd", mj_master_aprovechamientos.Long_grd, false, false));
            sb.Append(crea.setFloat("Long_min", mj_master_aprovechamientos.Long_min, false, false));
            // Long_seg ends the SET list and passes true as the third argument.
            sb.Append(crea.setFloat("Long_seg", mj_master_aprovechamientos.Long_seg, true, false));
            // The row is chosen by the model's Idaprovechamiento, so that property must be set.
            sb.Append(crea.setWhere("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento));
            return sb.ToString();
        }
        /// <summary>
        /// Builds the single-row lookup text. The table, the key column name and the value are
        /// passed to CreaQueryObtenerPor.setQuery.
        /// </summary>
        private string queryObtenerPorIdAprovechamiento(int IdAprovechamiento)
        {
            CreaQueryObtenerPor crea = new CreaQueryObtenerPor();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "IdAprovechamiento", IdAprovechamiento);
        }
        /// <summary>
        /// Here setQuery is called with a string value instead of an int, because
        /// Id_Aprovechamiento is a text key.
        /// </summary>
        private string queryObtenerPorId_Aprovechamiento(string Id_Aprovechamiento)
        {
            CreaQueryObtenerPor crea = new CreaQueryObtenerPor();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "Id_Aprovechamiento", Id_Aprovechamiento);
        }
        /// <summary>
        /// Lookup text for obtenerPorIdUM, keyed on the IdUM column.
        /// </summary>
        private string queryObtenerPorIdUM(int IdUM)
        {
            CreaQueryObtenerPor crea = new CreaQueryObtenerPor();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "IdUM", IdUM);
        }
        /// <summary>
        /// Lookup text for obtenerPorIdTitulo, keyed on the IdTitulo column.
        /// </summary>
        private string queryObtenerPorIdTitulo(int IdTitulo)
        {
            CreaQueryObtenerPor crea = new CreaQueryObtenerPor();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "IdTitulo", IdTitulo);
        }
        /// <summary>
        /// Passes Id_Aprovechamiento as the second argument of setQueryOrden for the full-table
        /// read in lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect crea = new CreaQuerySelect();
            return crea.setQueryOrden("[dbo].[Master_Aprovechamientos]", "Id_Aprovechamiento");
        }
        /// <summary>
        /// Builds a single-column UPDATE for actualizarIdPrestadora.
        /// </summary>
        private string queryActualizarIdPrestadora(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate crea = new CreaQueryUpdate();

            sb.Append(crea.setStart("[dbo].[Master_Aprovechamientos] ", false));
            // IdPrestadora is both the only SET pair and the last one, so it passes true as the
            // third argument and false as the fourth.
            sb.Append(crea.setInt("IdPrestadora", mj_master_aprovechamientos.Idprestadora, true, false));

            sb.Append(crea.setWhere("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento));
            return sb.ToString();
        }
        /// <summary>
        /// Builds the SET list used by actualizarSustitucion: IdAprovechamiento, with the same
        /// value as the WHERE key, followed by FechaFin as the last pair.
        /// </summary>
        private string queryActualizarSustitucion(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate crea = new CreaQueryUpdate();

            sb.Append(crea.setStart("[dbo].[Master_Aprovechamientos] ", false));
            sb.Append(crea.setInt("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento, false, true));
            // FechaFin is written with setDateYMD, the same setter the full update uses for dates.
            sb.Append(crea.setDateYMD("FechaFin", mj_master_aprovechamientos.Fechafin, true, false));            
            sb.Append(crea.setWhere("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento));
            return sb.ToString();
        }
        /// <summary>
        /// Sets the three classification columns for actualizarAprovechamientosGiroGrupoTipo. Like
        /// queryActualizar, it leads with IdAprovechamiento as a first pair equal to the WHERE key.
        /// </summary>
        private string queryActualizarAprovechamientosGiro(MJ_Master_Aprovechamientos mj_master_aprovechamientos)
        {
            StringBuilder sb = new StringBuilder();
            CreaQueryUpdate crea = new CreaQueryUpdate();

            sb.Append(crea.setStart("[dbo].[Master_Aprovechamientos] ", false));
            sb.Append(crea.setInt("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento, false, true));            
            sb.Append(crea.setInt("IdGiroIndustrial", mj_master_aprovechamientos.IdGiro, false, false));
            sb.Append(crea.setInt("IdGrupoEmpresa", mj_master_aprovechamientos.IdGrupo, false, false));
            // IdTipoUso closes the SET list here as well, passing true as the third argument.
            sb.Append(crea.setInt("IdTipoUso", mj_master_aprovechamientos.IdTipoUso, true, false));
            sb.Append(crea.setWhere("IdAprovechamiento", mj_master_aprovechamientos.Idaprovechamiento));
            return sb.ToString();
        }
        /// <summary>
        /// Builds the DELETE text for eliminarPorIdAprovechamiento, keyed on IdAprovechamiento
        /// through CreaQueryEliminar.
        /// </summary>
        private string queryElimnarPorIdAprovechamiento(int IdAprovechamiento)
        {
            CreaQueryEliminar crea = new CreaQueryEliminar();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "IdAprovechamiento", IdAprovechamiento);
        }        
        /// <summary>
        /// Builds a select of all columns with a WHERE on IdAprovechamiento. The one-argument
        /// listaPorIdAprovechamiento uses it.
        /// </summary>
        private string querySelectAllPorIdAprovechamiento(int IdAprovechamiento)
        {
            CreaQuerySelectAllWhere crea = new CreaQuerySelectAllWhere();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "IdAprovechamiento", IdAprovechamiento);
        }
        /// <summary>
        /// Uses the same builder keyed on IdPrestadora, for listaporIdPrestadora.
        /// </summary>
        private string querySelectAllPorIdPrestadora(int IdPrestadora)
        {
            CreaQuerySelectAllWhere crea = new CreaQuerySelectAllWhere();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "IdPrestadora", IdPrestadora);
        }
        /// <summary>
        /// Builds a null-test query on IdPrestadora. listaIdPrestadoraNulo appends an AND clause to
        /// this text, so the builder's output has to end with its condition.
        /// </summary>
        private string querySelectAllPorIdPrestadoraisNull()
        {
            CreaQuerySelectAllWhereIsNullONotNull crea = new CreaQuerySelectAllWhereIsNullONotNull();
            return crea.setQueryIsNull("[dbo].[Master_Aprovechamientos]", "IdPrestadora");
        }
        /// <summary>
        /// Builds the paged select for the two-argument listaPorIdAprovechamiento. filaInicio and
        /// filaFin are passed through unchanged, with IdAprovechamiento as the key column.
        /// </summary>
        private string querySelectAllPaginadoPorIdAprovechamiento(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado crea = new CreaQuerySelectPaginado();
            return crea.setQuery("[dbo].[Master_Aprovechamientos]", "IdAprovechamiento", filaInicio, filaFin);
        }

        /// <summary>
        /// Builds a null-test query on IDCambio for listaDeAprovechamientosActivos. The column is
        /// written IDCambio here and in queryActualizar, while the readers use "Idcambio".
        /// </summary>
        private string queryListaAprovechamientosActivos()
        {
            CreaQuerySelectAllWhereIsNullONotNull crea = new CreaQuerySelectAllWhereIsNullONotNull();
            return crea.setQueryIsNull("[dbo].[Master_Aprovechamientos]", "IDCambio");
        }
        #endregion
    }
}
