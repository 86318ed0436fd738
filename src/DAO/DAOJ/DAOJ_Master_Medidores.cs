/*
 * Reads and writes rows of the Master_Medidores table, and reads the
 * VW_DATOSGENERALES_ACTIVOSconPrestadora view, through ADO.NET. Each public method gets a new
 * connection from DataAccessManager.GetConnection1 and gets its SQL from one private builder near
 * the end of the class. It then runs the SQL and closes the connection in a finally block, so no
 * connection or state passes from one call to the next. Some statements are parameterized: the
 * insert, the full update and the lookups by series and status. The rest are text produced by
 * query-builder classes such as CreaQueryUpdate and CreaQuerySelectAllWhere. Reads fill a
 * DataTable and copy each row into a model object through ValidaNullables. Single-row lookups
 * return null unless exactly one row matches.
 */
using DAO;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO.DAOJ
{
    /// <summary>
    /// Declares no fields, so each call stands on its own and nothing set by one method is seen by
    /// another; the public methods are the members of IDAOJ_Master_Medidores.
    /// </summary>
    public class DAOJ_Master_Medidores : IDAOJ_Master_Medidores
    {
        /// <summary>
        /// Inserts one row with all eleven columns taken from the model. The values travel as
        /// parameters filled by agregarParametros, and ID_Medidor is written from the model's
        /// Id_medidor rather than produced here.
        /// </summary>
        public void agregar(MJ_Master_Medidores mj_master_medidores)
        {
            // The connection is taken before the try so that the finally block can close it on
            // every path, including when building the command or running it throws.
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_master_medidores);
            
            try
            {
                SqlCommand comando = new SqlCommand(query, conn);
                // The parameter names added here must match the placeholders in queryAgregar one
                // for one. If a placeholder has no parameter, SQL Server rejects the command and
                // the exception reaches the caller.
                agregarParametros(comando, mj_master_medidores);
                // There is no Open call in this method, so ExecuteNonQuery runs on the connection
                // in the state GetConnection1 hands it back.
                comando.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Close runs after success and after a failure alike. The rethrown exception still
                // reaches the caller once the connection is closed.
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the single value produced by the query from queryObtieneMaximoID, converted to
        /// int. It returns 0 when that value prints as empty text.
        /// </summary>
        public int obtieneMaximo_IDMedidor(string campo, string tabla)
        {
            int valorMaximo = 0;

            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dtDatos = new DataTable();
            string query = queryObtieneMaximoID(campo, tabla);
            try
            {
                SqlCommand comando = new SqlCommand(query, conn);
                // ExecuteScalar yields the first column of the first row, and its text decides the
                // result. For example, "57" becomes 57, empty text leaves valorMaximo at 0, and
                // non-numeric text makes int.Parse throw a FormatException that propagates after
                // the connection is closed.
                string resultado = comando.ExecuteScalar().ToString();
                if (resultado != "")
                    valorMaximo = int.Parse(resultado);

            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
            return valorMaximo;
        }

        /// <summary>
        /// Sets ID_Estatus on the rows whose ID_Medidor matches. Both values are ints, so the text
        /// is plain digits: estatus 3 and ID_Medidor 15 give "update Master_medidores set
        /// ID_Estatus=3 where ID_Medidor=15". If no row matches, nothing changes and no error is
        /// raised.
        /// </summary>
        public void actualizarEstatus(int ID_Medidor, int estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();


            string queryActualizar = "update Master_medidores set ID_Estatus=" + estatus + " where ID_Medidor=" + ID_Medidor + "";
            SqlCommand comando = new SqlCommand(queryActualizar, conn);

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
        /// Overwrites all eleven columns of the row whose ID_Medidor equals the model's Id_medidor.
        /// It reuses the same parameter set as agregar, so a property holding null writes NULL. For
        /// example, a null Fecharetiro clears the stored date instead of keeping it.
        /// </summary>
        public void actualizar(MJ_Master_Medidores mj_master_medidores)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizarParametrizado();
                       
            SqlCommand comando = new SqlCommand(query, conn);
            // A single @ID_Medidor parameter serves both the SET list and the WHERE clause, so the
            // key column is rewritten with its own value. Changing Id_medidor on the model
            // therefore targets a different row; it does not rename the one that was read.
            agregarParametros(comando, mj_master_medidores);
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
        /// Writes only the columns named in queryActualizarSustituciones (ID_Medidor, ID_Estatus,
        /// FechaRetiro and FechaTerminoOperaciones), for the row chosen by the model's Id_medidor.
        /// The values are embedded in the SQL text by CreaQueryUpdate rather than sent as
        /// parameters.
        /// </summary>
        public void actualizarSustituciones(MJ_Master_Medidores mj_master_medidores)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string queryActualizar = queryActualizarSustituciones(mj_master_medidores);
            
            SqlCommand comando = new SqlCommand(queryActualizar, conn);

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
        /// Returns one MJ_Master_Medidores for each row selected by the query from
        /// querySelectAllPorFechaRetiroIsNull. The list is empty, not null, when no row matches.
        /// </summary>
        public System.Collections.Generic.List<MJ_Master_Medidores> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Master_Medidores> lista = new System.Collections.Generic.List<MJ_Master_Medidores>();
            MJ_Master_Medidores mj_master_medidores;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPorFechaRetiroIsNull();
            try
            {
                DataTable dtDatos = new DataTable();
                // SqlDataAdapter.Fill opens the connection itself if it is closed and returns it
                // to its earlier state afterwards; the finally block closes it in any case.
                SqlDataAdapter adapta = new SqlDataAdapter(query, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    mj_master_medidores = new MJ_Master_Medidores();
                                       
                    // This eleven-column mapping is repeated unchanged in every method that builds
                    // MJ_Master_Medidores. A column added to the table has to be added to each
                    // copy, as well as to the insert, to agregarParametros and to the update.
                    // DataRow looks names up without regard to case when there is no exact match,
                    // so "Fechainstalacion" still finds a column spelled FechaInstalacion.
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones= vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");
                    lista.Add(mj_master_medidores);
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
        /// Looks up a row by ID_Medidor through the text query from queryObtenerPorID_Medidor. It
        /// returns a filled model only when exactly one row comes back; zero rows and two or more
        /// rows both give null.
        /// </summary>
        public MJ_Master_Medidores obtenerPorID_Medidor(int ID_Medidor)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dtDatos = new DataTable();
            string query = queryObtenerPorID_Medidor(ID_Medidor);
            MJ_Master_Medidores mj_master_medidores = new MJ_Master_Medidores();
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter adapta = new SqlDataAdapter(query, conn);
                adapta.Fill(dtDatos);
                int cantidadRegistros = dtDatos.Rows.Count;
                // Which branch runs depends on the count: 1 fills the model from Rows[0], 2 or
                // more takes the branch that returns null, and 0 takes the last branch, which also
                // returns null.
                if (dtDatos != null && cantidadRegistros == 1)
                {
                    DataRow dt = dtDatos.Rows[0];
                                       
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor= vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");

                }
                else if (cantidadRegistros > 1)
                {
                    return null;
                }
                else if (cantidadRegistros < 1)
                {
                    return null;
                }
                // Reached only after the single-row branch, because every other count has already
                // returned null.
                return mj_master_medidores;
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
        /// Finds the row with the given series whose ID_Estatus is 1, following the same
        /// exactly-one rule as obtenerPorID_Medidor. A series that has rows only in other statuses
        /// gives null.
        /// </summary>
        public MJ_Master_Medidores obtenerPorSerie_Medidor(String serie_medidor)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dtDatos = new DataTable();
            // The command is bound to conn, so closing conn in the finally block also ends the
            // command's use of it. The series travels as a parameter, not as text.
            SqlCommand comandoSelect = comandoSelectPorSerie_MedidoryID_Estatus(serie_medidor, 1, conn);
            MJ_Master_Medidores mj_master_medidores = new MJ_Master_Medidores();
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                // An adapter built from a command runs that command with its parameters. Here it
                // sends @Serie_Medidor and the fixed @ID_Estatus value of 1.
                SqlDataAdapter adapta = new SqlDataAdapter(comandoSelect);
                adapta.Fill(dtDatos);
                int cantidadRegistros = dtDatos.Rows.Count;
                if (dtDatos != null && cantidadRegistros == 1)
                {
                    DataRow dt = dtDatos.Rows[0];

                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");

                }
                else if (cantidadRegistros > 1)
                {
                    return null;
                }
                else if (cantidadRegistros < 1)
                {
                    return null;
                }
                return mj_master_medidores;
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
        /// Works the same way as obtenerPorSerie_Medidor but matches rows whose ID_Estatus is 3. It
        /// returns null when no such row exists or when more than one does.
        /// </summary>
        public MJ_Master_Medidores obtenerPorSerie_MedidorEstatus3(String serie_medidor)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dtDatos = new DataTable();
            // The only difference from obtenerPorSerie_Medidor is the status value of 3 passed to
            // the shared command builder.
            SqlCommand comandoSelect = comandoSelectPorSerie_MedidoryID_Estatus(serie_medidor, 3, conn);
            MJ_Master_Medidores mj_master_medidores = new MJ_Master_Medidores();
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            try
            {
                SqlDataAdapter adapta = new SqlDataAdapter(comandoSelect);
                adapta.Fill(dtDatos);
                int cantidadRegistros = dtDatos.Rows.Count;
                if (dtDatos != null && cantidadRegistros == 1)
                {
                    DataRow dt = dtDatos.Rows[0];

                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");

                }
                else if (cantidadRegistros > 1)
                {
                    return null;
                }
                else if (cantidadRegistros < 1)
                {
                    return null;
                }
                return mj_master_medidores;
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
        /// Runs the statement built by queryElimnarPorID_Medidor for the given ID and returns
        /// nothing. Errors from the server propagate to the caller after the connection is closed.
        /// </summary>
        public void eliminarPorID_Medidor(int ID_Medidor)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorID_Medidor(ID_Medidor);
                       
            SqlCommand comando = new SqlCommand(query, conn);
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
        /// Returns every row that the query from querySelectAllPorID_Medidor selects for the given
        /// ID, mapped the same way as in lista. The list is empty when none match.
        /// </summary>
        public System.Collections.Generic.List<MJ_Master_Medidores> listaPorID_Medidor(int ID_Medidor)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Master_Medidores> lista = new System.Collections.Generic.List<MJ_Master_Medidores>();
            MJ_Master_Medidores mj_master_medidores;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPorID_Medidor(ID_Medidor);
            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(query, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    mj_master_medidores = new MJ_Master_Medidores();
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion= vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");
                    lista.Add(mj_master_medidores);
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
        /// This overload reads a range of rows; filaInicio and filaFin go unchanged to
        /// CreaQuerySelectPaginado. It returns one model per row that query yields, possibly none.
        /// </summary>
        public System.Collections.Generic.List<MJ_Master_Medidores> listaPorID_Medidor(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Master_Medidores> lista = new System.Collections.Generic.List<MJ_Master_Medidores>();
            MJ_Master_Medidores mj_master_medidores;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPaginadoPorID_Medidor(filaInicio, filaFin);
            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(query, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    mj_master_medidores = new MJ_Master_Medidores();
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");
                    lista.Add(mj_master_medidores);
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
        /// Returns every Master_Medidores row selected for the given ID_Estatus, as an empty list
        /// when there are none.
        /// </summary>
        public System.Collections.Generic.List<MJ_Master_Medidores> listaPorID_Estatus(int ID_Estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Master_Medidores> lista = new System.Collections.Generic.List<MJ_Master_Medidores>();
            MJ_Master_Medidores mj_master_medidores;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string query = querySelectAllPorID_Estatus(ID_Estatus);
            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(query, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    mj_master_medidores = new MJ_Master_Medidores();
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");
                    lista.Add(mj_master_medidores);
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
        /// Returns the rows with the given status that have an entry in Master_UnidadMedicion and
        /// whose series is not also held by a status-1 row, sorted by Serie_Medidor.
        /// </summary>
        public System.Collections.Generic.List<MJ_Master_Medidores> listaPorID_EstatusConUnidadMedicion(int ID_Estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Master_Medidores> lista = new System.Collections.Generic.List<MJ_Master_Medidores>();
            MJ_Master_Medidores mj_master_medidores;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            // The clauses appended below all start with "and", so this builder's text has to end
            // in a WHERE condition for the combined SQL to be valid.
            string query = querySelectAllPorID_Estatus(ID_Estatus);
            //CONSIDERA UNIDAD DE MEDICION
            query += " and ID_Medidor in (select ID_Medidor from Master_UnidadMedicion ) ";
            // For example, with ID_Estatus 3, a series "A1" that has a row in status 3 and another
            // row in status 1 is dropped here. A series that appears only in status 3 is kept.
            query += " and Serie_Medidor not in (select Serie_Medidor from Master_Medidores where ID_Estatus =1) ";
            // The ORDER BY has to come after every appended condition, so any new filter must be
            // inserted above this line.
            query += " order by Serie_Medidor";
            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(query, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    mj_master_medidores = new MJ_Master_Medidores();
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");
                    lista.Add(mj_master_medidores);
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
        /// Returns the rows for the given provider id and status that have no entry in
        /// Master_UnidadMedicion. This is the opposite of the Master_UnidadMedicion filter in
        /// listaPorID_EstatusConUnidadMedicion.
        /// </summary>
        public System.Collections.Generic.List<MJ_Master_Medidores> listaPorIdPrestadoraYEstatusSinUnidadMedicion(int idPrestadora ,int idestatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Master_Medidores> lista = new System.Collections.Generic.List<MJ_Master_Medidores>();
            MJ_Master_Medidores mj_master_medidores;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string querySelect = querySelectAllPorIdPrestadorayEstatus(idPrestadora, idestatus);
            // The appended condition starts with "and", so it relies on the builder's text ending
            // in its WHERE condition on Idprestadora and ID_Estatus.
            querySelect += "  and ID_Medidor not in (select ID_Medidor  from Master_UnidadMedicion)";
            
            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(querySelect, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    mj_master_medidores = new MJ_Master_Medidores();
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");
                    lista.Add(mj_master_medidores);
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
        /// Returns every row matching both the provider id and the status, with no
        /// Master_UnidadMedicion filter, as an empty list when none match.
        /// </summary>
        public System.Collections.Generic.List<MJ_Master_Medidores> listaPorIdPrestadoraYEstatus(int idPrestadora, int idestatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_Master_Medidores> lista = new System.Collections.Generic.List<MJ_Master_Medidores>();
            MJ_Master_Medidores mj_master_medidores;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string querySelect = querySelectAllPorIdPrestadorayEstatus(idPrestadora, idestatus);

            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(querySelect, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    mj_master_medidores = new MJ_Master_Medidores();
                    mj_master_medidores.Id_medidor = vn.intd(dt, "Id_Medidor");
                    mj_master_medidores.Id_estatus = vn.intd(dt, "Id_Estatus");
                    mj_master_medidores.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    mj_master_medidores.Fechainstalacion = vn.datetimev(dt, "Fechainstalacion");
                    mj_master_medidores.Fecharetiro = vn.datetimev(dt, "Fecharetiro");
                    mj_master_medidores.Fechainiciooperaciones = vn.datetimed(dt, "Fechainiciooperaciones");
                    mj_master_medidores.Fechaterminooperaciones = vn.datetimev(dt, "Fechaterminooperaciones");
                    mj_master_medidores.Fecharegistro = vn.datetimed(dt, "Fecharegistro");
                    mj_master_medidores.Idtipomedidor = vn.intv(dt, "Idtipomedidor");
                    mj_master_medidores.Diametromedidor = vn.stringd(dt, "Diametromedidor");
                    mj_master_medidores.Idprestadora = vn.intv(dt, "Idprestadora");
                    lista.Add(mj_master_medidores);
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
        /// Reads the view VW_DATOSGENERALES_ACTIVOSconPrestadora filtered by ID_Oc and maps each
        /// row into MJV_VW_DATOSGENERALES_ACTIVOS instead of MJ_Master_Medidores.
        /// </summary>
        public System.Collections.Generic.List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdOc(int idOc)            
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new System.Collections.Generic.List<MJV_VW_DATOSGENERALES_ACTIVOS>();
            MJV_VW_DATOSGENERALES_ACTIVOS datosgralesactivo;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string querySelect = querySelectAllPorID_OC(idOc);
            
            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(querySelect, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    datosgralesactivo = new MJV_VW_DATOSGENERALES_ACTIVOS();
                    // Only Id_medidor, Serie_medidor and Idprestadora are copied from each view
                    // row. Any other property of the result keeps whatever value the constructor
                    // gives it.
                    datosgralesactivo.Id_medidor = vn.intd(dt, "Id_Medidor");
                    datosgralesactivo.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    datosgralesactivo.Idprestadora = vn.intv(dt, "Idprestadora");
                    
                    lista.Add(datosgralesactivo);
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
        /// Works the same way as listaPorIdOc, but filters the view by IdDl and copies the same
        /// three fields per row.
        /// </summary>
        public System.Collections.Generic.List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIddl(int idDl)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new System.Collections.Generic.List<MJV_VW_DATOSGENERALES_ACTIVOS>();
            MJV_VW_DATOSGENERALES_ACTIVOS datosgralesactivo;
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables vn = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            string querySelect = querySelectAllPorID_DL(idDl);

            try
            {
                DataTable dtDatos = new DataTable();
                SqlDataAdapter adapta = new SqlDataAdapter(querySelect, conn);
                adapta.Fill(dtDatos);
                foreach (DataRow dt in dtDatos.Rows)
                {
                    datosgralesactivo = new MJV_VW_DATOSGENERALES_ACTIVOS();
                    datosgralesactivo.Id_medidor = vn.intd(dt, "Id_Medidor");
                    datosgralesactivo.Serie_medidor = vn.stringd(dt, "Serie_Medidor");
                    datosgralesactivo.Idprestadora = vn.intv(dt, "Idprestadora");

                    lista.Add(datosgralesactivo);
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
        /// Builds fixed insert text with no values embedded. Its eleven placeholders must stay in
        /// step with the names added by agregarParametros, and the column list must stay in the
        /// same order as the values list.
        /// </summary>
        private string queryAgregar(MJ_Master_Medidores mj_master_medidores)
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.Append("insert into [dbo].[Master_Medidores] ");
            queryBuilder.Append("(ID_Medidor, ID_Estatus, Serie_Medidor, FechaInstalacion, FechaRetiro, FechaInicioOperaciones, FechaTerminoOperaciones, FechaRegistro, IdTipoMedidor, DiametroMedidor, IdPrestadora) ");
            queryBuilder.Append("values (@ID_Medidor, @ID_Estatus, @Serie_Medidor, @FechaInstalacion, @FechaRetiro, @FechaInicioOperaciones, @FechaTerminoOperaciones, @FechaRegistro, @IdTipoMedidor, @DiametroMedidor, @IdPrestadora)");
            return queryBuilder.ToString();
        }

        /// <summary>
        /// Shared by agregar and actualizar, so both the insert and the full update see the same
        /// eleven values. AddWithValue infers each SQL type from the runtime type of the value
        /// passed.
        /// </summary>
        private void agregarParametros(SqlCommand comando, MJ_Master_Medidores mj_master_medidores)
        {
            comando.Parameters.AddWithValue("@ID_Medidor", valorParametro(mj_master_medidores.Id_medidor));
            comando.Parameters.AddWithValue("@ID_Estatus", valorParametro(mj_master_medidores.Id_estatus));
            comando.Parameters.AddWithValue("@Serie_Medidor", valorParametro(mj_master_medidores.Serie_medidor));
            comando.Parameters.AddWithValue("@FechaInstalacion", valorParametro(mj_master_medidores.Fechainstalacion));
            comando.Parameters.AddWithValue("@FechaRetiro", valorParametro(mj_master_medidores.Fecharetiro));
            comando.Parameters.AddWithValue("@FechaInicioOperaciones", valorParametro(mj_master_medidores.Fechainiciooperaciones));
            comando.Parameters.AddWithValue("@FechaTerminoOperaciones", valorParametro(mj_master_medidores.Fechaterminooperaciones));
            comando.Parameters.AddWithValue("@FechaRegistro", valorParametro(mj_master_medidores.Fecharegistro));
            comando.Parameters.AddWithValue("@IdTipoMedidor", valorParametro(mj_master_medidores.Idtipomedidor));
            comando.Parameters.AddWithValue("@DiametroMedidor", valorParametro(mj_master_medidores.Diametromedidor));
            comando.Parameters.AddWithValue("@IdPrestadora", valorParametro(mj_master_medidores.Idprestadora));
        }

        /// <summary>
        /// Turns null into DBNull.Value, because a parameter whose value is null is treated as
        /// missing rather than as SQL NULL. A nullable struct with no value boxes to null, so it
        /// also becomes DBNull.
        /// </summary>
        private static object valorParametro(object valor)
        {
            return valor ?? DBNull.Value;
        }

        /// <summary>
        /// Builds a parameterized select on the caller's connection; the caller owns the connection
        /// and closes it. A null series becomes DBNull, and "Serie_Medidor = NULL" matches no row
        /// under the default ANSI_NULLS setting, so the lookup then returns null.
        /// </summary>
        private SqlCommand comandoSelectPorSerie_MedidoryID_Estatus(string serie_medidor, int ID_Estatus, SqlConnection conn)
        {
            SqlCommand comando = new SqlCommand("select * from [dbo].[Master_Medidores] where Serie_Medidor = @Serie_Medidor and ID_Estatus = @ID_Estatus", conn);
            comando.Parameters.AddWithValue("@Serie_Medidor", valorParametro(serie_medidor));
            comando.Parameters.AddWithValue("@ID_Estatus", ID_Estatus);
            return comando;
        }
        /// <summary>
        /// Hands the table, key column and ID to CreaQueryObtenerPor; the resulting text is filled
        /// directly by obtenerPorID_Medidor.
        /// </summary>
        private string queryObtenerPorID_Medidor(int ID_Medidor)        
        {
            CreaQueryObtenerPor cqo = new CreaQueryObtenerPor();
            return cqo.setQuery("[dbo].[Master_Medidores]", "ID_Medidor", ID_Medidor);
        }
        private string querySelectAll()
        {
            CreaQuerySelect cqs = new CreaQuerySelect();
            return cqs.setQuery("[dbo].[Master_Medidores]");
        }

        /// <summary>
        /// Builds update text for the four columns used by actualizarSustituciones, with the row
        /// chosen by setWhere on ID_Medidor. The final set call passes true as its third argument,
        /// unlike the three before it.
        /// </summary>
        private string queryActualizarSustituciones(MJ_Master_Medidores mj_master_medidores)
        {
            StringBuilder queryBuilder = new StringBuilder();

            CreaQueryUpdate cqu = new CreaQueryUpdate();
            queryBuilder.Append(cqu.setStart("[dbo].[Master_Medidores] ", false));
            queryBuilder.Append(cqu.setInt("ID_Medidor", mj_master_medidores.Id_medidor, false, false));
            queryBuilder.Append(cqu.setInt("ID_Estatus", mj_master_medidores.Id_estatus, false, false));
            queryBuilder.Append(cqu.setDateYMD("FechaRetiro", mj_master_medidores.Fecharetiro, false, false));
            queryBuilder.Append(cqu.setDateYMD("FechaTerminoOperaciones", mj_master_medidores.Fechaterminooperaciones, true, false));
            queryBuilder.Append(cqu.setWhere("ID_Medidor", mj_master_medidores.Id_medidor));
            return queryBuilder.ToString();
        }


        private string queryActualizar(MJ_Master_Medidores mj_master_medidores)
        {
            StringBuilder queryBuilder = new StringBuilder();

            CreaQueryUpdate cqu = new CreaQueryUpdate();
            queryBuilder.Append(cqu.setStart("[dbo].[Master_Medidores] ", false));
            queryBuilder.Append(cqu.setInt("ID_Medidor", mj_master_medidores.Id_medidor, false, false));
            queryBuilder.Append(cqu.setInt("ID_Estatus", mj_master_medidores.Id_estatus, false, false));
            queryBuilder.Append(cqu.setString("Serie_Medidor", mj_master_medidores.Serie_medidor, false, false));
            queryBuilder.Append(cqu.setDateYMD("FechaInstalacion", mj_master_medidores.Fechainstalacion, false, false));
            queryBuilder.Append(cqu.setDateYMD("FechaRetiro", mj_master_medidores.Fecharetiro, false, false));
            queryBuilder.Append(cqu.setDateYMD("FechaInicioOperaciones", mj_master_medidores.Fechainiciooperaciones, false, false));
            queryBuilder.Append(cqu.setDateYMD("FechaTerminoOperaciones", mj_master_medidores.Fechaterminooperaciones, false, false));
            queryBuilder.Append(cqu.setDateYMD("FechaRegistro", mj_master_medidores.Fecharegistro, false, false));
            queryBuilder.Append(cqu.setInt("IdTipoMedidor", mj_master_medidores.Idtipomedidor, false, false));
            queryBuilder.Append(cqu.setString("DiametroMedidor", mj_master_medidores.Diametromedidor, false, false));
            queryBuilder.Append(cqu.setInt("IdPrestadora", mj_master_medidores.Idprestadora, true, false));

            queryBuilder.Append(cqu.setWhere("ID_Medidor", mj_master_medidores.Id_medidor));
            return queryBuilder.ToString();
        }

        /// <summary>
        /// Builds fixed update text whose placeholders use the same names as agregarParametros.
        /// That match lets actualizar reuse the insert's parameter set unchanged.
        /// </summary>
        private string queryActualizarParametrizado()
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.Append("update [dbo].[Master_Medidores] set ");
            queryBuilder.Append("ID_Medidor = @ID_Medidor, ID_Estatus = @ID_Estatus, Serie_Medidor = @Serie_Medidor, ");
            queryBuilder.Append("FechaInstalacion = @FechaInstalacion, FechaRetiro = @FechaRetiro, FechaInicioOperaciones = @FechaInicioOperaciones, ");
            queryBuilder.Append("FechaTerminoOperaciones = @FechaTerminoOperaciones, FechaRegistro = @FechaRegistro, IdTipoMedidor = @IdTipoMedidor, ");
            queryBuilder.Append("DiametroMedidor = @DiametroMedidor, IdPrestadora = @IdPrestadora ");
            queryBuilder.Append("where ID_Medidor = @ID_Medidor");
            return queryBuilder.ToString();
        }
        /// <summary>
        /// Hands the table, key column and ID to CreaQueryEliminar; eliminarPorID_Medidor runs the
        /// result as a non-query.
        /// </summary>
        private string queryElimnarPorID_Medidor(int ID_Medidor)
        {
            CreaQueryEliminar cqe = new CreaQueryEliminar();
            return cqe.setQuery("[dbo].[Master_Medidores]", "ID_Medidor", ID_Medidor);
        }
        private string querySelectAllPorSerie_Medidor(string serie_medidor)
        {
            CreaQuerySelectAllWhere cqsaw = new CreaQuerySelectAllWhere();
            return cqsaw.setQuery("[dbo].[Master_MedidoresMedusa]", "Serie_Medidor", serie_medidor);
        }


        private string querySelectAllPorSerie_MedidoryID_Estatus(string serie_medidor,int ID_Estatus)
        {
            CreaQueryListaPorDosVariables cclpdv = new CreaQueryListaPorDosVariables();          
            return cclpdv.setQuery("[dbo].[Master_Medidores]", "Serie_Medidor", serie_medidor, "ID_Estatus",ID_Estatus);
        }




        /// <summary>
        /// Gets the text used by lista from CreaQuerySelectAllWhere.setQueryFechaRetiroNula,
        /// passing Serie_Medidor as its second argument.
        /// </summary>
        private string querySelectAllPorFechaRetiroIsNull()
        {
            CreaQuerySelectAllWhere c = new CreaQuerySelectAllWhere();
            return c.setQueryFechaRetiroNula("[dbo].[Master_Medidores]", "Serie_Medidor");
        }
        /// <summary>
        /// Builds the text for listaPorID_Medidor; its rows are mapped in full into
        /// MJ_Master_Medidores.
        /// </summary>
        private string querySelectAllPorID_Medidor(int ID_Medidor)
        {
            CreaQuerySelectAllWhere cqsaw = new CreaQuerySelectAllWhere();
            return cqsaw.setQuery("[dbo].[Master_Medidores]", "ID_Medidor", ID_Medidor);
        }
        /// <summary>
        /// Hands both bounds and ID_Medidor as the column to CreaQuerySelectPaginado for the paging
        /// overload of listaPorID_Medidor.
        /// </summary>
        private string querySelectAllPaginadoPorID_Medidor(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado cqsp = new CreaQuerySelectPaginado();
            return cqsp.setQuery("[dbo].[Master_Medidores]", "ID_Medidor", filaInicio, filaFin);
        }
        /// <summary>
        /// Shared by listaPorID_Estatus and listaPorID_EstatusConUnidadMedicion. The second of
        /// these appends extra conditions to this text.
        /// </summary>
        private string querySelectAllPorID_Estatus(int ID_Estatus)
        {
            CreaQuerySelectAllWhere cqsaw = new CreaQuerySelectAllWhere();
            return cqsaw.setQuery("[dbo].[Master_Medidores]", "ID_Estatus", ID_Estatus);
        }

        /// <summary>
        /// Shared by listaPorIdPrestadoraYEstatus and
        /// listaPorIdPrestadoraYEstatusSinUnidadMedicion. The Sin variant appends its condition to
        /// this text.
        /// </summary>
        private string querySelectAllPorIdPrestadorayEstatus(int idPrestadora,int ID_Estatus)
        {
            CreaQueryListaPorDosVariables cclpdv = new CreaQueryListaPorDosVariables();
            return cclpdv.setQuery("[dbo].[Master_Medidores]", "Idprestadora",idPrestadora, "ID_Estatus",ID_Estatus);
        }


        /// <summary>
        /// Asks CreaQueryObtieneMaximo for a query on the ID_Medidor column of Master_Medidores;
        /// obtieneMaximo_IDMedidor reads its one value through ExecuteScalar.
        /// </summary>
        private string queryObtieneMaximoID(string campo, string tabla)
        {
            CreaQueryObtieneMaximo cqom = new CreaQueryObtieneMaximo();

            return cqom.setQuery("ID_Medidor", "[dbo].[Master_Medidores]");
        }
        /// <summary>
        /// Selects from the view rather than from Master_Medidores, so its rows carry only the
        /// fields that listaPorIdOc copies.
        /// </summary>
        private string querySelectAllPorID_OC(int ID_Oc)
        {
            CreaQuerySelectAllWhere cqsaw = new CreaQuerySelectAllWhere();
            return cqsaw.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora]", "ID_Oc", ID_Oc);
        }
        /// <summary>
        /// Builds the same kind of query on the same view, filtered by IdDl, for listaPorIddl.
        /// </summary>
        private string querySelectAllPorID_DL(int IdDl)
        {
            CreaQuerySelectAllWhere cqsaw = new CreaQuerySelectAllWhere();
            return cqsaw.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora]", "IdDl", IdDl);
        }
    }
}
