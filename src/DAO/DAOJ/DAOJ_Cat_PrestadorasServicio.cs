/*
 * Reads and writes rows of the Cat_PrestadorasServicio table and maps each row to an
 * MJ_Cat_PrestadorasServicio model. Every public method takes its own connection from a new
 * DataAccessManager, gets its SQL text from a private helper, runs it, and closes the connection
 * in a finally block whether the call succeeds or throws. Inserts and updates send their values as
 * named parameters filled by agregarParametros, with nulls turned into DBNull by valorONulo. Reads
 * fill a DataTable through SqlDataAdapter, then copy each row's columns into a model through
 * ValidaNullables. The catch blocks rethrow, so callers see every database error after the
 * connection is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Each method works on its own connection and keeps no fields, so an instance holds no state
    /// between calls.
    /// </summary>
    public class DAOJ_Cat_PrestadorasServicio : IDAOJ_Cat_PrestadorasServicio
    {


        /// <summary>
        /// Inserts one row from the model's fields; the Id field is not written by the INSERT text,
        /// so the stored row's Id comes from the database.
        /// </summary>
        public void agregar(MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio)
        {
            DataAccessManager dtAccess = new DataAccessManager();
            // The command below runs on this connection as GetConnection1 returns it; nothing here
            // opens it, so ExecuteNonQuery depends on it already being usable.
            SqlConnection con = dtAccess.GetConnection1();

            // The insert text names nine @-parameters, and agregarParametros must supply every one
            // of them, or SQL Server rejects the statement for an undeclared variable.
            string query = queryAgregar(mj_cat_prestadorasservicio);

            try
            {
                SqlCommand command = new SqlCommand(query, con);
                // The same parameter set is shared with actualizar, so adding a column means
                // editing both query builders and this one helper.
                agregarParametros(command, mj_cat_prestadorasservicio);
                command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs after a success and after a rethrow alike, so a failed insert still
                // releases the connection.
                con.Close();
            }
        }

        /// <summary>
        /// Overwrites every editable column of the row whose Id equals the model's Id; if no row
        /// has that Id, the statement changes nothing and no error is raised.
        /// </summary>
        public void actualizar(MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio)
        {
            DataAccessManager dtAccess = new DataAccessManager();
            SqlConnection con = dtAccess.GetConnection1();

            // The UPDATE text uses @Id only in its WHERE clause, and agregarParametros supplies
            // @Id from the model, so the model must carry the target row's Id.
            string query = queryActualizar(mj_cat_prestadorasservicio);
            SqlCommand command = new SqlCommand(query, con);
            // Parameters are attached before the try, so a failure while building them is thrown
            // without reaching the finally block below.
            agregarParametros(command, mj_cat_prestadorasservicio);

            try
            {
                command.ExecuteNonQuery();
            } catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
            }
        }


        /**
         *  Este método retorna una lista que contiene los campos de todos los registros
         *  de la tabla Cat_PrestadorasServicio.
         *
         *  Si existe un error en el proceso, se propaga la excepción.
         */
        public List<MJ_Cat_PrestadorasServicio> lista()
        {
            DataAccessManager dtAccess = new DataAccessManager();
            SqlConnection con = dtAccess.GetConnection1();

            List<MJ_Cat_PrestadorasServicio> lsmj_cat_prestadorasservicio = new List<MJ_Cat_PrestadorasServicio>();
            MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio;
            // A single ValidaNullables instance converts every column of every row in the loop
            // below.
            ValidaNullables validaNullables = new ValidaNullables();

            // The SELECT text comes from CreaQuerySelect with only the table name, so any filter
            // or column list is decided there.
            string query = querySelectAll();

            try
            {
                // Proceso normal
                System.Data.DataTable dtt = new System.Data.DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, con);
                // Fill runs the query and loads all result rows into dtt; an empty table gives an
                // empty list, not null.
                dataAdapter.Fill(dtt);

                // Each row gets a fresh model object, so list entries never share state; the list
                // keeps the order of the rows as the query returns them.
                foreach (System.Data.DataRow dr in dtt.Rows)
                {
                    mj_cat_prestadorasservicio = new MJ_Cat_PrestadorasServicio();

                    // Id and Id_Estatus go through intd, and the eight text columns go through
                    // stringd, so any DBNull handling is left to those helpers.
                    mj_cat_prestadorasservicio.Id = validaNullables.intd(dr, "Id");
                    mj_cat_prestadorasservicio.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_cat_prestadorasservicio.Razonsocial = validaNullables.stringd(dr, "Razonsocial");
                    mj_cat_prestadorasservicio.Rfc = validaNullables.stringd(dr, "Rfc");
                    mj_cat_prestadorasservicio.Telefono = validaNullables.stringd(dr, "Telefono");
                    mj_cat_prestadorasservicio.Direccionfiscal = validaNullables.stringd(dr, "Direccionfiscal");
                    mj_cat_prestadorasservicio.Representante = validaNullables.stringd(dr, "Representante");
                    // DataRow looks up column names without regard to case when there is no exact
                    // match, so "Tel_Representante" here and "Tel_representante" in the property
                    // name need not match in case.
                    mj_cat_prestadorasservicio.Tel_representante = validaNullables.stringd(dr, "Tel_Representante");
                    mj_cat_prestadorasservicio.Email_representante = validaNullables.stringd(dr, "Email_Representante");
                    mj_cat_prestadorasservicio.Id_estatus = validaNullables.intd(dr, "Id_Estatus");


                    lsmj_cat_prestadorasservicio.Add(mj_cat_prestadorasservicio);
                }
                // The return value is fixed before the finally block runs, so closing the
                // connection afterwards does not affect the list handed back.
                return lsmj_cat_prestadorasservicio;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Fill opens and closes a closed connection itself, but an already open one stays
                // open, so this Close is what ends the connection in that case.
                con.Close();
            }
        } // termina método lista


        /**
         *  Este método retorna el registro que corresponda con el Id pasado como
         *  parámetro.
         *  
         *  Si no hay algún registro, o bien hay más de uno, regresa null
         */
        public MJ_Cat_PrestadorasServicio obtenerPorId(int Id)
        {
            // usado para conectarme a la DB
            DataAccessManager dtAccess = new DataAccessManager();
            SqlConnection con = dtAccess.GetConnection1();

            // preparo "contenedor" para vaciar los datos provenientes de DB
            System.Data.DataTable dtt = new System.Data.DataTable();

            // The Id goes to CreaQueryObtenerPor as an int, and no SQL parameter is added below,
            // so the builder decides how the value appears in the SQL text.
            string query = queryObtenerPorId(Id);

            /**
             * Aquí creo el objeto Modelo que regreso como resultado del query
             * realizado.
             */
            MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio = new MJ_Cat_PrestadorasServicio();

            // The model is created before the query runs and is returned with its fields filled
            // only when exactly one row matches.
            ValidaNullables validaNullables = new ValidaNullables();


            try
            {
                // Proceso normal
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, con);
                // The adapter opens the connection if it is closed, so this path can work even
                // with a connection that the write methods could not use.
                dataAdapter.Fill(dtt);

                // The row count decides the result: 1 row fills the model, and 0 or several rows
                // return null. For example, with two rows that have the same Id, counterRegs is 2
                // and the caller gets null, not the first row.
                int counterRegs = dtt.Rows.Count; // Cuantos registros me devuelve la búsqueda?
                if (dtt != null && counterRegs == 1)
                {
                    System.Data.DataRow dr = dtt.Rows[0];

                    mj_cat_prestadorasservicio.Id = validaNullables.intd(dr, "Id");
                    mj_cat_prestadorasservicio.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_cat_prestadorasservicio.Razonsocial = validaNullables.stringd(dr, "Razonsocial");
                    mj_cat_prestadorasservicio.Rfc = validaNullables.stringd(dr, "Rfc");
                    mj_cat_prestadorasservicio.Telefono = validaNullables.stringd(dr, "Telefono");
                    mj_cat_prestadorasservicio.Direccionfiscal = validaNullables.stringd(dr, "Direccionfiscal");
                    mj_cat_prestadorasservicio.Representante = validaNullables.stringd(dr, "Representante");
                    mj_cat_prestadorasservicio.Tel_representante = validaNullables.stringd(dr, "Tel_Representante");
                    mj_cat_prestadorasservicio.Email_representante = validaNullables.stringd(dr, "Email_Representante");
                    mj_cat_prestadorasservicio.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                }
                else
                {
                    // Both branches return null, so callers cannot tell "not found" from
                    // "ambiguous" by the result alone.
                    if(counterRegs > 1)
                    {
                        return null;
                    }

                    if (counterRegs < 1)
                    {
                        return null;
                    }
                }

                // Reached only in the single-row case, because both other counts have returned
                // already.
                return mj_cat_prestadorasservicio;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        } // termina método obtenerPorId


        /**
         *  Este método retorna el registro que corresponda con el nombrePrestadora pasado como
         *  parámetro.
         *  
         *  Si no hay algún registro, o bien hay más de uno, regresa null
         */
        public MJ_Cat_PrestadorasServicio obtenerPorNombrePrestadora(string nombrePrestadora)
        {
            // usado para conectarme a la DB
            DataAccessManager dtAccess = new DataAccessManager();
            SqlConnection con = dtAccess.GetConnection1();

            // preparo "contenedor" para vaciar los datos provenientes de DB
            System.Data.DataTable dtt = new System.Data.DataTable();

            // The name never goes into the SQL text; the query keeps a @Nombre placeholder and the
            // value is bound on the next lines.
            string query = querySelectAllPorNombre(nombrePrestadora);

            /**
             * Aquí creo el objeto Modelo que regreso como resultado del query
             * realizado.
             */
            MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio = new MJ_Cat_PrestadorasServicio();

            ValidaNullables validaNullables = new ValidaNullables();


            try
            {
                // Proceso normal
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, con);
                // The parameter is attached to the adapter's SelectCommand before Fill, which is
                // the only way the placeholder gets a value; a null name becomes DBNull, and with
                // standard "=" comparison that matches no row, so the method returns null.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@Nombre", valorONulo(nombrePrestadora));
                dataAdapter.Fill(dtt);

                // Same rule as obtenerPorId: one match fills the model, while zero or duplicate
                // names return null; for example, two providers both named the same give null.
                int counterRegs = dtt.Rows.Count; // Cuantos registros me devuelve la búsqueda?
                if (dtt != null && counterRegs == 1)
                {
                    System.Data.DataRow dr = dtt.Rows[0];

                    mj_cat_prestadorasservicio.Id = validaNullables.intd(dr, "Id");
                    mj_cat_prestadorasservicio.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_cat_prestadorasservicio.Razonsocial = validaNullables.stringd(dr, "Razonsocial");
                    mj_cat_prestadorasservicio.Rfc = validaNullables.stringd(dr, "Rfc");
                    mj_cat_prestadorasservicio.Telefono = validaNullables.stringd(dr, "Telefono");
                    mj_cat_prestadorasservicio.Direccionfiscal = validaNullables.stringd(dr, "Direccionfiscal");
                    mj_cat_prestadorasservicio.Representante = validaNullables.stringd(dr, "Representante");
                    mj_cat_prestadorasservicio.Tel_representante = validaNullables.stringd(dr, "Tel_Representante");
                    mj_cat_prestadorasservicio.Email_representante = validaNullables.stringd(dr, "Email_Representante");
                    mj_cat_prestadorasservicio.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                }
                else
                {
                    if (counterRegs > 1)
                    {
                        return null;
                    }

                    if (counterRegs < 1)
                    {
                        return null;
                    }
                }

                // Returns the model filled from the only matching row.
                return mj_cat_prestadorasservicio;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closes the connection after the success path, after either null return and after
                // any rethrown exception.
                con.Close();
            }
        } // termina método obtenerPorNombrePrestadora


        /**
         *  Este metodo elimina el registro que corresponda con el Id pasado como
         *  parámetro.
         */
        public void eliminarPorId(int Id)
        {
            DataAccessManager dtAccess = new DataAccessManager();
            SqlConnection con = dtAccess.GetConnection1();
            // The delete text comes from CreaQueryEliminar with the Id as an int and no bound
            // parameter; deleting an Id that does not exist affects no rows and raises no error.
            string query = queryElimnarPorId(Id);
            SqlCommand command = new SqlCommand(query, con);

            try
            {
                // SqlException and every other exception both leave this method through the catch
                // blocks below, and the finally still closes the connection.
                command.ExecuteNonQuery();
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
                con.Close();
            }
        } // termina método eliminarPorId


        /**
         *  Este método retorna una lista que contiene todos los registros de la
         *  tabla Cat_PrestadorasServicio, que corresponden con el Id pasado en el parametro.
         *
         *  Si existe un error en el proceso, se propaga la excepción.
         */
        public List<MJ_Cat_PrestadorasServicio> listaPorId(int Id)
        {
            DataAccessManager dtAccess = new DataAccessManager();
            SqlConnection con = dtAccess.GetConnection1();

            List<MJ_Cat_PrestadorasServicio> lsmj_cat_prestadorasservicio = new List<MJ_Cat_PrestadorasServicio>();
            MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio;
            ValidaNullables validaNullables = new ValidaNullables();

            // Unlike obtenerPorId, this returns every row the filter matches as a list, so no
            // match gives an empty list and duplicates are all kept.
            string query = querySelectAllPorId(Id);

            try
            {
                // Proceso normal
                System.Data.DataTable dtt = new System.Data.DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, con);
                // The WHERE clause comes from CreaQuerySelectAllWhere on the Id column; no
                // parameters are bound on the adapter.
                dataAdapter.Fill(dtt);

                foreach (System.Data.DataRow dr in dtt.Rows)
                {
                    mj_cat_prestadorasservicio = new MJ_Cat_PrestadorasServicio();

                    mj_cat_prestadorasservicio.Id = validaNullables.intd(dr, "Id");
                    mj_cat_prestadorasservicio.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_cat_prestadorasservicio.Razonsocial = validaNullables.stringd(dr, "Razonsocial");
                    mj_cat_prestadorasservicio.Rfc = validaNullables.stringd(dr, "Rfc");
                    mj_cat_prestadorasservicio.Telefono = validaNullables.stringd(dr, "Telefono");
                    mj_cat_prestadorasservicio.Direccionfiscal = validaNullables.stringd(dr, "Direccionfiscal");
                    mj_cat_prestadorasservicio.Representante = validaNullables.stringd(dr, "Representante");
                    mj_cat_prestadorasservicio.Tel_representante = validaNullables.stringd(dr, "Tel_Representante");
                    mj_cat_prestadorasservicio.Email_representante = validaNullables.stringd(dr, "Email_Representante");
                    mj_cat_prestadorasservicio.Id_estatus = validaNullables.intd(dr, "Id_Estatus");


                    lsmj_cat_prestadorasservicio.Add(mj_cat_prestadorasservicio);
                }
                // The list is empty, not null, when no row has the given Id.
                return lsmj_cat_prestadorasservicio;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        } // termina método listaPorId


        /**
         *  Este método retorna una lista que contiene los registros de la
         *  tabla Cat_PrestadorasServicio, que se van a mostrar. La lista depende de los parámetros
         *  Pasados.
         * 
         *  Si existe un error en el proceso, se propaga la excepción.
         */
        public List<MJ_Cat_PrestadorasServicio> listaPorId(int filaInicio, int filaFin)
        {
            DataAccessManager dtAccess = new DataAccessManager();
            SqlConnection con = dtAccess.GetConnection1();

            List<MJ_Cat_PrestadorasServicio> lsmj_cat_prestadorasservicio = new List<MJ_Cat_PrestadorasServicio>();
            MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio;
            ValidaNullables validaNullables = new ValidaNullables();

            // filaInicio and filaFin go straight to CreaQuerySelectPaginado together with the Id
            // column, so how the range is bounded and ordered is decided by that builder and not
            // checked here.
            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                // Proceso normal
                System.Data.DataTable dtt = new System.Data.DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(query, con);
                dataAdapter.Fill(dtt);

                // Rows are copied in the order the paged query returns them, with the same
                // column-to-property mapping as lista.
                foreach (System.Data.DataRow dr in dtt.Rows)
                {
                    mj_cat_prestadorasservicio = new MJ_Cat_PrestadorasServicio();

                    mj_cat_prestadorasservicio.Id = validaNullables.intd(dr, "Id");
                    mj_cat_prestadorasservicio.Nombre = validaNullables.stringd(dr, "Nombre");
                    mj_cat_prestadorasservicio.Razonsocial = validaNullables.stringd(dr, "Razonsocial");
                    mj_cat_prestadorasservicio.Rfc = validaNullables.stringd(dr, "Rfc");
                    mj_cat_prestadorasservicio.Telefono = validaNullables.stringd(dr, "Telefono");
                    mj_cat_prestadorasservicio.Direccionfiscal = validaNullables.stringd(dr, "Direccionfiscal");
                    mj_cat_prestadorasservicio.Representante = validaNullables.stringd(dr, "Representante");
                    mj_cat_prestadorasservicio.Tel_representante = validaNullables.stringd(dr, "Tel_Representante");
                    mj_cat_prestadorasservicio.Email_representante = validaNullables.stringd(dr, "Email_Representante");
                    mj_cat_prestadorasservicio.Id_estatus = validaNullables.intd(dr, "Id_Estatus");


                    lsmj_cat_prestadorasservicio.Add(mj_cat_prestadorasservicio);
                }
                return lsmj_cat_prestadorasservicio;
            }
            catch
            {
                throw;
            }
            finally
            {
                con.Close();
            }
        } // termina método listaPorId

        /// <summary>
        /// Builds fixed parameterized INSERT text; the model argument is not read here, because its
        /// values arrive through agregarParametros.
        /// </summary>
        private string queryAgregar(MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio)
        {
            StringBuilder query = new StringBuilder();

            query.Append("INSERT INTO [dbo].[Cat_PrestadorasServicio] ");
            query.Append("(Nombre, RazonSocial, RFC, Telefono, DireccionFiscal, Representante, Tel_Representante, Email_Representante, Id_Estatus) ");
            // The column order in this VALUES list must match the column list above one-for-one;
            // the parameters themselves are bound by name, not by position.
            query.Append("VALUES (@Nombre, @RazonSocial, @RFC, @Telefono, @DireccionFiscal, @Representante, @Tel_Representante, @Email_Representante, @Id_Estatus)");

            return query.ToString();
        }

        /// <summary>
        /// Adds ten named parameters through AddWithValue, which infers each SQL type from the
        /// runtime type of the value; a DBNull value gives no type to infer from.
        /// </summary>
        private static void agregarParametros(SqlCommand command, MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio)
        {
            // Both INSERT and UPDATE receive @Id; the UPDATE needs it for its WHERE clause, while
            // the INSERT text does not refer to it.
            command.Parameters.AddWithValue("@Id", valorONulo(mj_cat_prestadorasservicio.Id));
            command.Parameters.AddWithValue("@Nombre", valorONulo(mj_cat_prestadorasservicio.Nombre));
            command.Parameters.AddWithValue("@RazonSocial", valorONulo(mj_cat_prestadorasservicio.Razonsocial));
            command.Parameters.AddWithValue("@RFC", valorONulo(mj_cat_prestadorasservicio.Rfc));
            command.Parameters.AddWithValue("@Telefono", valorONulo(mj_cat_prestadorasservicio.Telefono));
            command.Parameters.AddWithValue("@DireccionFiscal", valorONulo(mj_cat_prestadorasservicio.Direccionfiscal));
            command.Parameters.AddWithValue("@Representante", valorONulo(mj_cat_prestadorasservicio.Representante));
            command.Parameters.AddWithValue("@Tel_Representante", valorONulo(mj_cat_prestadorasservicio.Tel_representante));
            command.Parameters.AddWithValue("@Email_Representante", valorONulo(mj_cat_prestadorasservicio.Email_representante));
            command.Parameters.AddWithValue("@Id_Estatus", valorONulo(mj_cat_prestadorasservicio.Id_estatus));
        }

        /// <summary>
        /// Maps a null reference to DBNull.Value, because ADO.NET does not send a parameter whose
        /// value is plain null; any non-null value, including a boxed int such as 0, passes through
        /// unchanged.
        /// </summary>
        private static object valorONulo(object valor)
        {
            return valor ?? DBNull.Value;
        }

        /// <summary>
        /// Builds a lookup on the Id column by passing the table name, the column and the int value
        /// to CreaQueryObtenerPor.
        /// </summary>
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor queryGene = new CreaQueryObtenerPor();
            return queryGene.setQuery("[dbo].[Cat_PrestadorasServicio]", "Id", Id);
        }

        /// <summary>
        /// Builds a select on the table through CreaQuerySelect; the table name is the only input.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect queryGene = new CreaQuerySelect();
            return queryGene.setQuery("[dbo].[Cat_PrestadorasServicio]");
        }

        /// <summary>
        /// Builds the UPDATE text, in which every editable column is assigned from its matching
        /// parameter; as with the insert, the model argument is not read here.
        /// </summary>
        private string queryActualizar(MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio)
        {
            StringBuilder query = new StringBuilder();

            query.Append("UPDATE [dbo].[Cat_PrestadorasServicio] SET ");
            query.Append("Nombre = @Nombre, ");
            query.Append("RazonSocial = @RazonSocial, ");
            query.Append("RFC = @RFC, ");
            query.Append("Telefono = @Telefono, ");
            query.Append("DireccionFiscal = @DireccionFiscal, ");
            query.Append("Representante = @Representante, ");
            query.Append("Tel_Representante = @Tel_Representante, ");
            query.Append("Email_Representante = @Email_Representante, ");
            query.Append("Id_Estatus = @Id_Estatus ");
            // Without this clause every row in the table would be overwritten; it limits the
            // update to the row whose Id matches the @Id parameter.
            query.Append("WHERE Id = @Id");

            return query.ToString();
        }

        /// <summary>
        /// Builds a delete on the Id column through CreaQueryEliminar with the table name, the
        /// column and the int value.
        /// </summary>
        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar queryGene = new CreaQueryEliminar();
            return queryGene.setQuery("[dbo].[Cat_PrestadorasServicio]", "Id", Id);
        }

        /// <summary>
        /// Builds a filtered select on the Id column through CreaQuerySelectAllWhere, and
        /// listaPorId(int) uses it.
        /// </summary>
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere queryGene = new CreaQuerySelectAllWhere();
            return queryGene.setQuery("[dbo].[Cat_PrestadorasServicio]", "Id", Id);
        }

        private string querySelectAllPorNombre(string nombrePrestadora)
        {
            return "SELECT * FROM [dbo].[Cat_PrestadorasServicio] WHERE Nombre = @Nombre";
        }

        /// <summary>
        /// Builds the paged select on the Id column through CreaQuerySelectPaginado, passing the
        /// start and end values exactly as the caller gave them.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado queryGene = new CreaQuerySelectPaginado();
            return queryGene.setQuery("[dbo].[Cat_PrestadorasServicio]", "Id", filaInicio, filaFin);
        }
    }
}
