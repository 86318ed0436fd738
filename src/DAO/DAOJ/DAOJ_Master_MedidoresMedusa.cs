/*
 * Reads and writes meter records in the table [dbo].[Master_medidoresMedusa] and reads the views
 * VW_Master_Medidores and VW_DATOSGENERALES_ACTIVOSconPrestadora through ADO.NET. Each public
 * method takes a connection from DataAccessManager.GetConnection1 and builds its SQL inline, in a
 * private query method or through a Crea* builder. It then runs the SQL and, for reads, copies
 * each DataRow into a model through ValidaNullables, closing the connection in a finally block
 * around the execution. The insert and the full update share agregarParametros, so the @ names in
 * queryAgregar and queryActualizar must match the parameters it adds. The single-record lookups
 * return a model only when exactly one row matches, while the list methods return an empty list
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DAO;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
namespace DAO.DAOJ
{

    /// <summary>
    /// Has no fields, so calls share no state; every method gets its own connection, DataTable and
    /// model objects and releases the connection before returning.
    /// </summary>
    public class DAOJ_Master_MedidoresMedusa
    {

        /// <summary>
        /// Inserts one meter row with every column of the model, including ID_Medidor, which the
        /// insert text names explicitly, so the caller has to set Id_medidor first.
        /// obtieneMaximo_IDMedidor reports the current highest value of that column. A duplicate
        /// key or other constraint failure surfaces as the SqlException thrown by ExecuteNonQuery.
        /// </summary>
        public void agregar(MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            // The text holds only placeholders; all values reach the database through the
            // parameters added on the next lines, so serials or descriptions containing quotes
            // need no escaping.
            String query = queryAgregar(MJ_Master_MedidoresMedusa);
            try
            {
                SqlCommand comando = new SqlCommand(query, conexion);
                agregarParametros(comando, MJ_Master_MedidoresMedusa);
                // ExecuteNonQuery needs an open connection and nothing in this method opens it, so
                // the connection returned by GetConnection1 must already be open; the same holds
                // for every other method here that calls ExecuteNonQuery or ExecuteScalar.
                comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // throw; passes the original exception up with its stack trace, and the finally
                // block below still runs before it leaves the method.
                throw;
            }
            finally
            {
                // Runs after success and after failure alike, so the connection is released even
                // when the insert throws.
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns the highest ID_Medidor produced by the query from queryObtieneMaximoID, or 0
        /// when the scalar comes back as empty text.
        /// </summary>
        public int obtieneMaximo_IDMedidor(String campo, String tabla)
        {
            int max = 0;
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            String queryObtieneMaximo = queryObtieneMaximoID(campo, tabla);
            try
            {
                SqlCommand comando = new SqlCommand(queryObtieneMaximo, conexion);
                // When the scalar is DBNull, which SQL returns for an aggregate over no rows,
                // DBNull.ToString gives the empty string. Example: a scalar of 12 becomes "12" and
                // then 12, while text that is not an integer makes Int32.Parse throw a
                // FormatException.
                String maximo = comando.ExecuteScalar().ToString();
                // The empty-string check keeps max at its starting 0, so an empty table reports 0
                // instead of failing in Int32.Parse.
                if (maximo != "")
                    max = Int32.Parse(maximo);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
            return max;
        }

        /// <summary>
        /// Changes only ID_Estatus of one meter. Both arguments are ints, so they are written into
        /// the text without quotes.
        /// </summary>
        public void actualizarEstatus(int ID_Medidor, int estatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            // Example: ID_Medidor 7 and estatus 3 give "update Master_medidoresMedusa set
            // ID_Estatus=3 where ID_Medidor=7". When no row has that id, nothing changes and no
            // error is raised.
            String queryActualizar = "update Master_medidoresMedusa set ID_Estatus=" + estatus + " where ID_Medidor=" + ID_Medidor;
            SqlCommand comando = new SqlCommand(queryActualizar, conexion);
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
                // Closes the connection whether the update succeeded or threw.
                conexion.Close();
            }
        }

        /// <summary>
        /// Overwrites every column except ID_Medidor for the row whose ID_Medidor equals the
        /// model's Id_medidor. Because it binds through the same agregarParametros as agregar,
        /// fields left null in the model become NULL in the database rather than keeping their old
        /// values, so callers should load the full record first, for example with
        /// obtenerPorID_Medidor.
        /// </summary>
        public void actualizar(MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String query = queryActualizar(MJ_Master_MedidoresMedusa);
            SqlCommand comando = new SqlCommand(query, conexion);
            // @ID_Medidor, added here with the other thirteen values, is the key in the WHERE
            // clause of queryActualizar.
            agregarParametros(comando, MJ_Master_MedidoresMedusa);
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
                conexion.Close();
            }
        }

        /// <summary>
        /// Writes only ID_Medidor, ID_Estatus, FechaRetiro and FechaTerminoOperaciones for one
        /// meter, leaving the other columns untouched. Unlike actualizar, it runs literal SQL from
        /// CreaQueryUpdate and adds no parameters to the command.
        /// </summary>
        public void actualizarSustituciones(MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String queryActualizar = queryActualizarSustituciones(MJ_Master_MedidoresMedusa);
            SqlCommand comando = new SqlCommand(queryActualizar, conexion);
            try
            {
                // A row count of zero, when the id does not exist, is not checked, so that case
                // returns normally.
                comando.ExecuteNonQuery();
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
        /// Returns every row selected by the setQueryFechaRetiroNula query from
        /// querySelectAllPorFechaRetiroIsNull, with all fourteen columns mapped into
        /// MJ_Master_MedidoresMedusa.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> lista()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorFechaRetiroIsNull();
            try
            {
                DataTable dt = new DataTable();
                // SqlDataAdapter.Fill opens a closed connection itself and restores its state
                // afterwards, so this read works whether or not the connection arrives open.
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                // Each row gets a fresh model. The column-to-property mapping below, with its mix
                // of ValidaNullables helpers per column, recurs in every reader of
                // Master_medidoresMedusa in this class, so a new column has to be added to each of
                // them.
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                // Returning inside try still runs finally, so the connection is closed before the
                // caller receives the list.
                return lista;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Same mapping as lista, but the inline SQL keeps only rows that have no FechaRetiro and
        /// have ID_Estatus 1, ordered by Serie_Medidor.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> listaActivos()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            // Every value in this query is a literal, so it needs no parameters.
            String query = "select * from Master_medidoresMedusa where FechaRetiro is null and ID_Estatus=1  order by Serie_Medidor ";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                return lista;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Reads VW_Master_Medidores filtered on ID_Estatus into MJV_VW_Master_Medidores. That
        /// model holds Marca, Modelo and Estatus read with stringd instead of the numeric brand and
        /// model ids of the table model. RazonSocial is not filled here.
        /// </summary>
        public List<MJV_VW_Master_Medidores> listaVW_Master_Medidores(int ID_estatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_VW_Master_Medidores> lista = new List<MJV_VW_Master_Medidores>();
            MJV_VW_Master_Medidores MJ_Medidores;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllVistaMedidoresPorIdEstatus(ID_estatus);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Medidores = new MJV_VW_Master_Medidores();
                    MJ_Medidores.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Medidores.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    // The view model has no property named after the installation date; FechaAlta
                    // carries the view's Fechainstalacion column.
                    MJ_Medidores.FechaAlta = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Medidores.Marca = valida.stringd(dr, "Marca");
                    MJ_Medidores.Modelo = valida.stringd(dr, "Modelo");
                    MJ_Medidores.Estatus = valida.stringd(dr, "Estatus");
                    MJ_Medidores.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Medidores.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Medidores.Id_estatus = valida.intd(dr, "Id_Estatus");
                    lista.Add(MJ_Medidores);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// This overload reads the view VW_Master_Medidores by provider and status, with RazonSocial,
        /// Marca, Modelo and Estatus as names.
        /// </summary>
        public List<MJV_VW_Master_Medidores> listaVW_Master_MedidoresXIdPrestadora(int idPrestadora, int ID_estatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_VW_Master_Medidores> lista = new List<MJV_VW_Master_Medidores>();
            MJV_VW_Master_Medidores MJ_Medidores;
            ValidaNullables valida = new ValidaNullables();
            // The two-variable builder filters the view on Idprestadora and ID_Estatus together.
            // Both values are ints, and the query runs without added parameters.
            String query = new CreaQueryListaPorDosVariables().setQuery("[dbo].[VW_Master_Medidores]", "Idprestadora", idPrestadora, "ID_Estatus", ID_estatus);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Medidores = new MJV_VW_Master_Medidores();
                    MJ_Medidores.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Medidores.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    // The column is named FechaInstalacion here and Fechainstalacion in the
                    // overload above. Both end up in FechaAlta.
                    MJ_Medidores.FechaAlta = valida.datetimev(dr, "FechaInstalacion");
                    // RazonSocial is filled only by this method, so models from
                    // listaVW_Master_Medidores leave it unset.
                    MJ_Medidores.RazonSocial = valida.stringd(dr, "RazonSocial");
                    MJ_Medidores.Marca = valida.stringd(dr, "Marca");
                    MJ_Medidores.Modelo = valida.stringd(dr, "Modelo");
                    MJ_Medidores.Estatus = valida.stringd(dr, "Estatus");
                    MJ_Medidores.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Medidores.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Medidores.Id_estatus = valida.intd(dr, "Id_Estatus");
                    lista.Add(MJ_Medidores);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns the single row with this ID_Medidor, or null when none or more than one row
        /// matches. A caller cannot tell those two null cases apart. listaPorID_Medidor returns
        /// every match instead.
        /// </summary>
        public MJ_Master_MedidoresMedusa obtenerPorID_Medidor(int ID_Medidor)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            String query = queryObtenerPorID_Medidor(ID_Medidor);
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                SqlDataAdapter adapatador = new SqlDataAdapter(query, conexion);
                adapatador.Fill(dt);
                // Example: one matching row yields the filled model, zero rows take the last
                // branch and two rows take the middle branch, and both of those return null.
                int totalFielsds = dt.Rows.Count;
                if ((dt != null) && (totalFielsds == 1))
                {
                    DataRow dr = dt.Rows[0];
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                }
                else if (totalFielsds > 1)
                {
                    // Several rows with one ID_Medidor are treated as no answer, so a partly
                    // filled model is never returned.
                    return null;
                }
                else if (totalFielsds < 1)
                {
                    return null;
                }
                // Reached only after the exactly-one-row branch, because the other two counts
                // return earlier.
                return MJ_Master_MedidoresMedusa;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Looks up a serial only among rows with ID_Estatus 1. A serial stored only under other
        /// statuses gives null, as does a serial found in more than one status-1 row.
        /// </summary>
        public MJ_Master_MedidoresMedusa obtenerPorSerie_Medidor(string serie_medidor)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            // The status 1 is written into the text, and the serial stays behind the @serie
            // placeholder, which is bound below.
            String query = querySelectAllPorSerie_MedidoryID_Estatus(serie_medidor, 1);
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                SqlDataAdapter adapatador = new SqlDataAdapter(query, conexion);
                // A null serial is sent as the empty string, so a null argument searches for rows
                // whose serial is empty instead of failing for a missing parameter value. The cast
                // to object lets the ?? expression pass either value to AddWithValue.
                adapatador.SelectCommand.Parameters.AddWithValue("@serie", (object)serie_medidor ?? "");
                adapatador.Fill(dt);
                int totalFiels = dt.Rows.Count;
                if ((dt != null) && (totalFiels == 1))
                {
                    DataRow dr = dt.Rows[0];
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                }
                else if (totalFiels > 1)
                {
                    return null;
                }
                else if (totalFiels < 1)
                {
                    return null;
                }
                return MJ_Master_MedidoresMedusa;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Same lookup as obtenerPorSerie_Medidor, restricted to ID_Estatus 3 instead of 1. A
        /// caller that wants either status has to call both methods.
        /// </summary>
        public MJ_Master_MedidoresMedusa obtenerPorSerie_MedidorEstatus3(string serie_medidor)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            String query = querySelectAllPorSerie_MedidoryID_Estatus(serie_medidor, 3);
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                SqlDataAdapter adapatador = new SqlDataAdapter(query, conexion);
                // Same null-to-empty handling for the serial as in obtenerPorSerie_Medidor.
                adapatador.SelectCommand.Parameters.AddWithValue("@serie", (object)serie_medidor ?? "");
                adapatador.Fill(dt);
                int totalFiels = dt.Rows.Count;
                if ((dt != null) && (totalFiels == 1))
                {
                    DataRow dr = dt.Rows[0];
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                }
                else if (totalFiels > 1)
                {
                    return null;
                }
                else if (totalFiels < 1)
                {
                    return null;
                }
                return MJ_Master_MedidoresMedusa;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }


        /// <summary>
        /// Finds the row that matches the serial, brand id and model id of the given model, so a
        /// caller can detect an existing meter before inserting. A result means exactly one match,
        /// while null means no match or several.
        /// </summary>
        public MJ_Master_MedidoresMedusa VerificarMedidorExistente(MJ_Master_MedidoresMedusa medidoresMedusa)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            // The serial travels as @serie, while the two ids are written into the text. Example:
            // Idmarca 2 and Idmodelo 5 end the query with "idMarca= 2   and idModelo=5".
            String query = "select * from Master_MedidoresMedusa where Serie_Medidor=@serie  and idMarca= "+medidoresMedusa.Idmarca+"   and idModelo="+medidoresMedusa.Idmodelo;
            // Allocated before the query runs, but returned only when exactly one row matched.
            // Otherwise the method returns null and this object is dropped.
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                SqlDataAdapter adapatador = new SqlDataAdapter(query, conexion);
                // A null serial on the model is sent as the empty string, as in the serial lookups
                // above.
                adapatador.SelectCommand.Parameters.AddWithValue("@serie", (object)medidoresMedusa.Serie_medidor ?? "");
                adapatador.Fill(dt);
                int totalFiels = dt.Rows.Count;
                if ((dt != null) && (totalFiels == 1))
                {
                    DataRow dr = dt.Rows[0];
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                }
                else if (totalFiels > 1)
                {
                    return null;
                }
                else if (totalFiels < 1)
                {
                    return null;
                }
                return MJ_Master_MedidoresMedusa;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns meters of one provider and status whose ID_Medidor has no row in
        /// Master_UnidadMedicion. The result is mapped into the smaller MJ_Master_Medidores model,
        /// which gets no Idmarca, Idmodelo or Descripcion.
        /// </summary>
        public List<MJ_Master_Medidores> listaPorIdPrestadoraYEstatusSinUnidadMedicion(int idPrestadora, int idestatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_Medidores> lista = new List<MJ_Master_Medidores>();
            MJ_Master_Medidores MJ_Master_Medidores;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorIdPrestadorayEstatus(idPrestadora, idestatus);
            // The appended text begins with "and", so it forms valid SQL only while the builder's
            // query ends inside its WHERE clause. An ORDER BY added by the builder would have to
            // move after this clause.
            query = query + "  and ID_Medidor not in (select ID_Medidor  from Master_UnidadMedicion)";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_Medidores = new MJ_Master_Medidores();
                    MJ_Master_Medidores.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_Medidores.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_Medidores.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_Medidores.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_Medidores.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_Medidores.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_Medidores.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_Medidores.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_Medidores.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_Medidores.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_Medidores.Idprestadora = valida.intv(dr, "Idprestadora");
                    lista.Add(MJ_Master_Medidores);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Deletes by ID_Medidor through the CreaQueryEliminar query. Any database error, such as a
        /// constraint blocking the delete, reaches the caller as the SqlException from
        /// ExecuteNonQuery.
        /// </summary>
        public void eliminarPorID_Medidor(int ID_Medidor)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            String queryElimimarPorID_Medidor = queryElimnarPorID_Medidor(ID_Medidor);
            SqlCommand comando = new SqlCommand(queryElimimarPorID_Medidor, conexion);
            try
            {
                comando.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns every row with this ID_Medidor as a list. Unlike obtenerPorID_Medidor, several
        /// matches are all kept rather than turning into null, and no match gives an empty list.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> listaPorID_Medidor(int ID_Medidor)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorID_Medidor(ID_Medidor);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Overload chosen by passing two ints. It returns the rows between filaInicio and filaFin
        /// in the page that CreaQuerySelectPaginado builds for [dbo].[Master_medidoresMedusa] with
        /// ID_Medidor as its column argument.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> listaPorID_Medidor(int filaInicio, int filaFin)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPaginadoPorID_Medidor(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns every row the ID_Estatus query selects, with the full fourteen-column mapping.
        /// The same query text is the base that listaPorID_EstatusConUnidadMedicion extends.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> listaPorID_Estatus(int ID_Estatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorID_Estatus(ID_Estatus);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns meters of the given status that appear in Master_UnidadMedicion and whose serial
        /// has no row with ID_Estatus 1, ordered by serial.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> listaPorID_EstatusConUnidadMedicion(int ID_Estatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorID_Estatus(ID_Estatus);
            // The "and" continues the builder's WHERE clause. It keeps only meters whose
            // ID_Medidor is listed in Master_UnidadMedicion.
            query = query + " and ID_Medidor in (select ID_Medidor from Master_UnidadMedicion ) ";
            // Example with ID_Estatus 3: a serial that has both a status-3 row and a status-1 row
            // is dropped, while a serial whose only rows are status 3 stays if its ID_Medidor is
            // in Master_UnidadMedicion.
            query = query + " and Serie_Medidor not in (select Serie_Medidor from Master_medidoresMedusa where ID_Estatus =1) ";
            // ORDER BY must stay the last clause appended, because any further "and" after it
            // would make the SQL invalid.
            query = query + " order by Serie_Medidor";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Applies the same provider, status and Master_UnidadMedicion exclusion as
        /// listaPorIdPrestadoraYEstatusSinUnidadMedicion, but returns the full
        /// MJ_Master_MedidoresMedusa model with Idmarca, Idmodelo and Descripcion.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> listaPorIdPrestadoraYEstatusSinUnidadMediciones(int idPrestadora, int idestatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorIdPrestadorayEstatusSinUnidadMedicion(idPrestadora, idestatus);
            // Same precondition as the other appended exclusion: the builder's text must end in
            // its WHERE clause for this "and" to attach to it.
            query = query + "  and ID_Medidor not in (select ID_Medidor  from Master_UnidadMedicion)";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Applies the provider-and-status filter without the Master_UnidadMedicion exclusion, so
        /// meters that already have a measurement unit are included.
        /// </summary>
        public List<MJ_Master_MedidoresMedusa> listaPorIdPrestadoraYEstatus(int idPrestadora, int idestatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_Master_MedidoresMedusa> lista = new List<MJ_Master_MedidoresMedusa>();
            MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorIdPrestadorayEstatus(idPrestadora, idestatus);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    MJ_Master_MedidoresMedusa = new MJ_Master_MedidoresMedusa();
                    MJ_Master_MedidoresMedusa.Id_medidor = valida.intd(dr, "Id_Medidor");
                    MJ_Master_MedidoresMedusa.Id_estatus = valida.intd(dr, "Id_Estatus");
                    MJ_Master_MedidoresMedusa.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    MJ_Master_MedidoresMedusa.Fechainstalacion = valida.datetimev(dr, "Fechainstalacion");
                    MJ_Master_MedidoresMedusa.Fecharetiro = valida.datetimev(dr, "Fecharetiro");
                    MJ_Master_MedidoresMedusa.Fechainiciooperaciones = valida.datetimed(dr, "Fechainiciooperaciones");
                    MJ_Master_MedidoresMedusa.Fechaterminooperaciones = valida.datetimev(dr, "Fechaterminooperaciones");
                    MJ_Master_MedidoresMedusa.Fecharegistro = valida.datetimed(dr, "Fecharegistro");
                    MJ_Master_MedidoresMedusa.Idtipomedidor = valida.intv(dr, "Idtipomedidor");
                    MJ_Master_MedidoresMedusa.Diametromedidor = valida.stringd(dr, "Diametromedidor");
                    MJ_Master_MedidoresMedusa.Idprestadora = valida.intv(dr, "Idprestadora");
                    MJ_Master_MedidoresMedusa.Idmarca = valida.intd(dr, "Idmarca");
                    MJ_Master_MedidoresMedusa.Idmodelo = valida.intd(dr, "Idmodelo");
                    MJ_Master_MedidoresMedusa.Descripcion = valida.stringd(dr, "Descripcion");
                    lista.Add(MJ_Master_MedidoresMedusa);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Reads VW_DATOSGENERALES_ACTIVOSconPrestadora filtered on ID_Oc and keeps only
        /// Id_medidor, Serie_medidor and Idprestadora from each row. Any other view columns are
        /// ignored.
        /// </summary>
        public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdOc(int idOc)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
            MJV_VW_DATOSGENERALES_ACTIVOS mjv_vw_DATOSGENERALES_ACTIVOS;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorID_OC(idOc);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mjv_vw_DATOSGENERALES_ACTIVOS = new MJV_VW_DATOSGENERALES_ACTIVOS();
                    mjv_vw_DATOSGENERALES_ACTIVOS.Id_medidor = valida.intd(dr, "Id_Medidor");
                    mjv_vw_DATOSGENERALES_ACTIVOS.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    mjv_vw_DATOSGENERALES_ACTIVOS.Idprestadora = valida.intv(dr, "Idprestadora");
                    lista.Add(mjv_vw_DATOSGENERALES_ACTIVOS);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Same view and mapping as listaPorIdOc, filtered on the IdDl column instead of ID_Oc.
        /// </summary>
        public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIddl(int idDl)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
            MJV_VW_DATOSGENERALES_ACTIVOS mjv_vw_DATOSGENERALES_ACTIVOS;
            ValidaNullables valida = new ValidaNullables();
            String query = querySelectAllPorID_DL(idDl);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(query, conexion);
                adaptador.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mjv_vw_DATOSGENERALES_ACTIVOS = new MJV_VW_DATOSGENERALES_ACTIVOS();
                    mjv_vw_DATOSGENERALES_ACTIVOS.Id_medidor = valida.intd(dr, "Id_Medidor");
                    mjv_vw_DATOSGENERALES_ACTIVOS.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    mjv_vw_DATOSGENERALES_ACTIVOS.Idprestadora = valida.intv(dr, "Idprestadora");
                    lista.Add(mjv_vw_DATOSGENERALES_ACTIVOS);
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// The column list and the values list name the same fourteen columns in the same order.
        /// Any column added to one list has to be added to the other and to agregarParametros.
        /// </summary>
        private String queryAgregar(MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa)
        {
            StringBuilder query = new StringBuilder();
            query.Append("insert into [dbo].[Master_medidoresMedusa] ");
            query.Append("(ID_Medidor, ID_Estatus, Serie_Medidor, FechaInstalacion, FechaRetiro, FechaInicioOperaciones, FechaTerminoOperaciones, FechaRegistro, IdTipoMedidor, DiametroMedidor, IdPrestadora, IdMarca, IdModelo, Descripcion) ");
            query.Append("values (@ID_Medidor, @ID_Estatus, @Serie_Medidor, @FechaInstalacion, @FechaRetiro, @FechaInicioOperaciones, @FechaTerminoOperaciones, @FechaRegistro, @IdTipoMedidor, @DiametroMedidor, @IdPrestadora, @IdMarca, @IdModelo, @Descripcion)");
            return query.ToString();
        }

        /// <summary>
        /// Adds the fourteen parameters named by queryAgregar and queryActualizar. A placeholder
        /// added to either text without a matching parameter here makes SQL Server reject the
        /// command. AddWithValue infers each SQL type from the runtime value, while the five dates
        /// are given SqlDbType.Date explicitly.
        /// </summary>
        private void agregarParametros(SqlCommand comando, MJ_Master_MedidoresMedusa medidor)
        {
            // valorParametro receives the value boxed as object. A nullable with no value boxes to
            // null and is therefore sent as DBNull.
            comando.Parameters.AddWithValue("@ID_Medidor", valorParametro(medidor.Id_medidor));
            comando.Parameters.AddWithValue("@ID_Estatus", valorParametro(medidor.Id_estatus));
            comando.Parameters.AddWithValue("@Serie_Medidor", valorParametro(medidor.Serie_medidor));
            // SqlDbType.Date stores only the calendar day, and valorFecha has already removed the
            // time of day, so the value sent and the value stored agree.
            comando.Parameters.Add("@FechaInstalacion", SqlDbType.Date).Value = valorFecha(medidor.Fechainstalacion);
            comando.Parameters.Add("@FechaRetiro", SqlDbType.Date).Value = valorFecha(medidor.Fecharetiro);
            comando.Parameters.Add("@FechaInicioOperaciones", SqlDbType.Date).Value = valorFecha(medidor.Fechainiciooperaciones);
            comando.Parameters.Add("@FechaTerminoOperaciones", SqlDbType.Date).Value = valorFecha(medidor.Fechaterminooperaciones);
            comando.Parameters.Add("@FechaRegistro", SqlDbType.Date).Value = valorFecha(medidor.Fecharegistro);
            comando.Parameters.AddWithValue("@IdTipoMedidor", valorParametro(medidor.Idtipomedidor));
            comando.Parameters.AddWithValue("@DiametroMedidor", valorParametro(medidor.Diametromedidor));
            comando.Parameters.AddWithValue("@IdPrestadora", valorParametro(medidor.Idprestadora));
            comando.Parameters.AddWithValue("@IdMarca", valorParametro(medidor.Idmarca));
            comando.Parameters.AddWithValue("@IdModelo", valorParametro(medidor.Idmodelo));
            comando.Parameters.AddWithValue("@Descripcion", valorParametro(medidor.Descripcion));
        }

        /// <summary>
        /// A SqlParameter whose Value is null is treated by ADO.NET as not supplied and makes the
        /// command fail, so null is replaced by DBNull.Value, which stores SQL NULL. Non-null
        /// values pass through unchanged.
        /// </summary>
        private static object valorParametro(object valor)
        {
            return valor ?? DBNull.Value;
        }

        /// <summary>
        /// Example: a value holding a date plus a time of day is sent as midnight of that same
        /// date, while a null date is sent as DBNull.
        /// </summary>
        private static object valorFecha(DateTime? fecha)
        {
            return fecha.HasValue ? (object)fecha.Value.Date : DBNull.Value;
        }

        /// <summary>
        /// Builds a literal UPDATE with CreaQueryUpdate. It sets the key column to its own value,
        /// writes status and the two end dates, and then adds the WHERE on ID_Medidor. The third
        /// flag is true only on the FechaTerminoOperaciones call, the one right before setWhere, so
        /// adding or reordering columns means reviewing those flags.
        /// </summary>
        private String queryActualizarSustituciones(MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate queryUpdate = new CreaQueryUpdate();
            query.Append(queryUpdate.setStart("[dbo].[Master_medidoresMedusa] ", false));
            query.Append(queryUpdate.setInt("ID_Medidor", MJ_Master_MedidoresMedusa.Id_medidor, false, false));
            query.Append(queryUpdate.setInt("ID_Estatus", MJ_Master_MedidoresMedusa.Id_estatus, false, false));
            query.Append(queryUpdate.setDateYMD("FechaRetiro", MJ_Master_MedidoresMedusa.Fecharetiro, false, false));
            query.Append(queryUpdate.setDateYMD("FechaTerminoOperaciones", MJ_Master_MedidoresMedusa.Fechaterminooperaciones, true, false));
            query.Append(queryUpdate.setWhere("ID_Medidor", MJ_Master_MedidoresMedusa.Id_medidor));
            return query.ToString();
        }

        /// <summary>
        /// ID_Medidor appears only in the WHERE clause, so the key itself is never changed. Every
        /// other placeholder here is one that agregarParametros supplies.
        /// </summary>
        private String queryActualizar(MJ_Master_MedidoresMedusa MJ_Master_MedidoresMedusa)
        {
            StringBuilder query = new StringBuilder();
            query.Append("update [dbo].[Master_medidoresMedusa] set ");
            query.Append("ID_Estatus=@ID_Estatus, Serie_Medidor=@Serie_Medidor, FechaInstalacion=@FechaInstalacion, FechaRetiro=@FechaRetiro, ");
            query.Append("FechaInicioOperaciones=@FechaInicioOperaciones, FechaTerminoOperaciones=@FechaTerminoOperaciones, FechaRegistro=@FechaRegistro, ");
            query.Append("IdTipoMedidor=@IdTipoMedidor, DiametroMedidor=@DiametroMedidor, IdPrestadora=@IdPrestadora, IdMarca=@IdMarca, IdModelo=@IdModelo, Descripcion=@Descripcion ");
            query.Append("where ID_Medidor=@ID_Medidor");
            return query.ToString();
        }

        /// <summary>
        /// Builds the query for rows whose ID_Medidor equals the value. obtenerPorID_Medidor
        /// accepts the result only when it has exactly one row.
        /// </summary>
        private String queryObtenerPorID_Medidor(int ID_Medidor)
        {
            CreaQueryObtenerPor queryObtenerPor = new CreaQueryObtenerPor();
            return queryObtenerPor.setQuery("[dbo].[Master_medidoresMedusa]", "ID_Medidor", ID_Medidor);

        }

        private String querySelectAll()
        {
            CreaQuerySelect querySelect = new CreaQuerySelect();
            return querySelect.setQuery("[dbo].[Master_medidoresMedusa]");
        }

        private String querySelectAllVistaMedidores()
        {
            CreaQuerySelect querySelect = new CreaQuerySelect();
            return querySelect.setQuery("[dbo].[VW_Master_Medidores]");
        }
        /// <summary>
        /// Filters VW_Master_Medidores on ID_Estatus for listaVW_Master_Medidores. The status is
        /// passed as an int to the builder.
        /// </summary>
        private String querySelectAllVistaMedidoresPorIdEstatus(int IdEstatus)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[VW_Master_Medidores]", "ID_Estatus", IdEstatus);
        }

        /// <summary>
        /// Builds the delete keyed on ID_Medidor that eliminarPorID_Medidor runs.
        /// </summary>
        private String queryElimnarPorID_Medidor(int ID_Medidor)
        {
            CreaQueryEliminar queryEliminar = new CreaQueryEliminar();
            return queryEliminar.setQuery("[dbo].[Master_medidoresMedusa]", "ID_Medidor", ID_Medidor);
        }

        private String querySelectAllPorSerie_Medidor(String serie_medidor)
        {
            return "select * from [dbo].[Master_medidoresMedusa] where Serie_Medidor=@serie";
        }

        private String querySelectAllPorSerie_MedidoryID_Estatus(String serie_medidor, int ID_Estatus)
        {
            return "select * from [dbo].[Master_medidoresMedusa] where Serie_Medidor=@serie and ID_Estatus=" + ID_Estatus;
        }

        /// <summary>
        /// Builds the query for every row with this ID_Medidor, used by the list overload of
        /// listaPorID_Medidor.
        /// </summary>
        private String querySelectAllPorID_Medidor(int ID_Medidor)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[Master_medidoresMedusa]", "ID_Medidor", ID_Medidor);
        }

        /// <summary>
        /// Passes the table, the ID_Medidor column and both row bounds to CreaQuerySelectPaginado
        /// for the two-int overload of listaPorID_Medidor.
        /// </summary>
        private String querySelectAllPaginadoPorID_Medidor(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado querySelectPaginado = new CreaQuerySelectPaginado();
            return querySelectPaginado.setQuery("[dbo].[Master_medidoresMedusa]", "ID_Medidor", filaInicio, filaFin);
        }

        /// <summary>
        /// Shared by listaPorID_Estatus and listaPorID_EstatusConUnidadMedicion. The second appends
        /// clauses starting with "and", so a change to this text affects both methods.
        /// </summary>
        private String querySelectAllPorID_Estatus(int ID_Estatus)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[Master_medidoresMedusa]", "ID_Estatus", ID_Estatus);
        }

        /// <summary>
        /// Calls the builder with the same table and arguments as
        /// querySelectAllPorIdPrestadorayEstatus, so both methods return identical text. The
        /// Master_UnidadMedicion exclusion comes only from the clause the caller appends.
        /// </summary>
        private String querySelectAllPorIdPrestadorayEstatusSinUnidadMedicion(int idPrestadora, int ID_Estatus)
        {
            CreaQueryListaPorDosVariables querySelectAllWhere = new CreaQueryListaPorDosVariables();
            return querySelectAllWhere.setQuery("[dbo].[Master_medidoresMedusa]", "Idprestadora", idPrestadora, "ID_Estatus", ID_Estatus);
        }

        /// <summary>
        /// Base query for listaPorIdPrestadoraYEstatus and
        /// listaPorIdPrestadoraYEstatusSinUnidadMedicion. The second extends it with a NOT IN
        /// clause, so it has to stay open-ended in its WHERE clause.
        /// </summary>
        private String querySelectAllPorIdPrestadorayEstatus(int idPrestadora, int ID_Estatus)
        {
            CreaQueryListaPorDosVariables querySelectAllWhere = new CreaQueryListaPorDosVariables();
            return querySelectAllWhere.setQuery("[dbo].[Master_medidoresMedusa]", "Idprestadora", idPrestadora, "ID_Estatus", ID_Estatus);
        }

        /// <summary>
        /// Builds the query that obtieneMaximo_IDMedidor runs, from the fixed column ID_Medidor and
        /// table [dbo].[Master_medidoresMedusa].
        /// </summary>
        private String queryObtieneMaximoID(string campo, String tabla)
        {
            CreaQueryObtieneMaximo queryObtieneMaximo = new CreaQueryObtieneMaximo();
            return queryObtieneMaximo.setQuery("ID_Medidor", "[dbo].[Master_medidoresMedusa]");
        }

        /// <summary>
        /// Builds the query that lista runs, from setQueryFechaRetiroNula with the table and the
        /// Serie_Medidor column.
        /// </summary>
        private String querySelectAllPorFechaRetiroIsNull()
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQueryFechaRetiroNula("[dbo].[Master_medidoresMedusa]", "Serie_Medidor");
        }

        /// <summary>
        /// Filters VW_DATOSGENERALES_ACTIVOSconPrestadora on ID_Oc for listaPorIdOc.
        /// </summary>
        private String querySelectAllPorID_OC(int ID_Oc)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora]", "ID_Oc", ID_Oc);
        }
        /// <summary>
        /// Filters the same view on IdDl for listaPorIddl. Only the column name differs from
        /// querySelectAllPorID_OC.
        /// </summary>
        private String querySelectAllPorID_DL(int IdDl)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora]", "IdDl", IdDl);
        }
    }
}
