/*
 * Reads and writes rows of [dbo].[Cat_Supervisores] as MJ_Cat_Supervisores models through ADO.NET.
 * Each public method gets its own SqlConnection from DataAccessManager.GetConnection1 and closes
 * it in a finally block. Each method first asks a private builder for SQL text, either a fixed
 * parameterized statement or one made by the CreaQuery helpers from table name, column and value.
 * It then runs that text with ExecuteNonQuery or fills a DataTable through SqlDataAdapter. Inserts
 * and updates share agregarParametros, which binds nine fields through valorONulo, and reads copy
 * each DataRow into a new model through ValidaNullables. Exceptions reach the caller after the
 * connection is closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

using MODELS.ModelosJ;

using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// The class has no fields, so instances hold no state and each method call stands alone.
    /// </summary>
    public class DAOJ_Cat_Supervisores : IDAOJ_Cat_Supervisores
    {
        //BEGIN OF THE IMPLEMENTATED METHODS
        public void agregar(MJ_Cat_Supervisores mj_cat_supervisores)
        {
            // A new connection per call: none is shared between methods, and the finally block
            // closes it even when the command throws.
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            // The text holds only @-placeholders, so the model's values never enter the SQL string
            // itself.
            string queryAgregar = this.queryAgregar(mj_cat_supervisores);
            
            try
            {
                // ExecuteNonQuery needs an open connection and no Open call is made here, so this
                // path requires GetConnection1 to hand the connection back already open.
                SqlCommand insert = new SqlCommand(queryAgregar, cnn);
                // Binds the nine placeholders named in queryAgregar; each one there needs a
                // matching AddWithValue or the server rejects the insert for a missing parameter.
                this.agregarParametros(insert, mj_cat_supervisores);
                insert.ExecuteNonQuery();
            }
            catch
            {
                // Rethrows the original exception; the finally block still closes the connection
                // as it propagates.
                throw;
            }
            finally
            {
                cnn.Close();
            }

        }

        /// <summary>
        /// Overwrites all nine editable columns of the row whose Id equals the model's Id. The
        /// affected-row count from ExecuteNonQuery is discarded, so an Id that matches no row
        /// changes nothing and raises no error.
        /// </summary>
        public void actualizar(MJ_Cat_Supervisores mj_cat_supervisores)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            string queryActualizar = this.queryActualizar(mj_cat_supervisores);
            SqlCommand comm = new SqlCommand(queryActualizar, cnn);
            this.agregarParametros(comm, mj_cat_supervisores);
            // SqlClient binds parameters by name, so adding @Id after the shared nine still lines
            // up with the WHERE clause of queryActualizar.
            comm.Parameters.AddWithValue("@Id", mj_cat_supervisores.Id);
            try
            {
                comm.ExecuteNonQuery();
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
        /// Returns every row the CreaQuerySelect text yields, one new model per DataRow; an empty
        /// table gives an empty list, not null.
        /// </summary>
        public List<MJ_Cat_Supervisores> lista()
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Supervisores> mj_cat_supervisores_list = new List<MJ_Cat_Supervisores>();

            MJ_Cat_Supervisores mj_cat_supervisores;
            ValidaNullables validaNullables = new ValidaNullables();
            string querySelectAll = this.querySelectAll();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(querySelectAll, cnn);
                // Fill opens a closed connection itself and buffers the whole result set in memory
                // before the loop starts.
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    // A fresh instance per row is required; reusing one object would leave every
                    // list entry pointing at the last row's values.
                    mj_cat_supervisores = new MJ_Cat_Supervisores();
                   mj_cat_supervisores.Id=validaNullables.intd(dr,"Id");
                   mj_cat_supervisores.Nombre=validaNullables.stringd(dr,"Nombre");
                   // DataRow lookup by name falls back to a case-insensitive match, so
                   // "Razonsocial" still finds the RazonSocial column used in the INSERT.
                   mj_cat_supervisores.Razonsocial=validaNullables.stringd(dr,"Razonsocial");
                   mj_cat_supervisores.Rfc=validaNullables.stringd(dr,"Rfc");
                   mj_cat_supervisores.Telefono=validaNullables.stringd(dr,"Telefono");
                   mj_cat_supervisores.Direccionfiscal=validaNullables.stringd(dr,"Direccionfiscal");
                   mj_cat_supervisores.Representante=validaNullables.stringd(dr,"Representante");
                   mj_cat_supervisores.Tel_representante=validaNullables.stringd(dr,"Tel_Representante");
                   mj_cat_supervisores.Email_representante=validaNullables.stringd(dr, "Email_Representante");
                   mj_cat_supervisores.Id_estatus=validaNullables.intd(dr, "Id_Estatus");
                   mj_cat_supervisores_list.Add(mj_cat_supervisores);
                }
                return mj_cat_supervisores_list;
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
        /// Returns a filled model only when the query yields exactly one row. Zero rows (for
        /// example an Id that is not stored) and more than one row both return null, so callers
        /// must check for null before use.
        /// </summary>
        public MJ_Cat_Supervisores obtenerPorId(int Id)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            DataTable cat_supervisores = new DataTable();

            string queryObtenerPorId = this.queryObtenerPorId(Id);

            MJ_Cat_Supervisores mj_cat_supervisores = new MJ_Cat_Supervisores();

            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(queryObtenerPorId, cnn);

                sda.Fill(cat_supervisores);

                Int32 rowCount = cat_supervisores.Rows.Count;

                if (cat_supervisores != null)
                {
                    if (rowCount == 1)
                    {
                        DataRow dr = cat_supervisores.Rows[0];
                            mj_cat_supervisores.Id=validaNullables.intd(dr,"Id");
                            mj_cat_supervisores.Nombre=validaNullables.stringd(dr,"Nombre");
                            mj_cat_supervisores.Razonsocial=validaNullables.stringd(dr,"Razonsocial");
                            mj_cat_supervisores.Rfc=validaNullables.stringd(dr,"Rfc");
                            mj_cat_supervisores.Telefono=validaNullables.stringd(dr,"Telefono");
                            mj_cat_supervisores.Direccionfiscal=validaNullables.stringd(dr,"Direccionfiscal");
                            mj_cat_supervisores.Representante=validaNullables.stringd(dr,"Representante");
                            mj_cat_supervisores.Tel_representante=validaNullables.stringd(dr,"Tel_Representante");
                            mj_cat_supervisores.Email_representante=validaNullables.stringd(dr,"Email_Representante");
                            mj_cat_supervisores.Id_estatus=validaNullables.intd(dr,"Id_Estatus");
                    }
                    else if (rowCount > 1)
                    {
                        return null;
                    }
                    else if (rowCount < 1)
                    {
                        return null;
                    }
                }

                // Reached after the single-row branch has copied its ten fields into the model.
                return mj_cat_supervisores;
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
        /// Exact match on Nombre under the same one-row rule as obtenerPorId: two supervisors
        /// sharing a name return null just as no match does.
        /// </summary>
        public MJ_Cat_Supervisores obtenerPorNombreSupervisor(string nombre)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            DataTable cat_supervisores = new DataTable();

            string queryObtenerPorNombre = this.queryObtenerPorNombre(nombre);

            MJ_Cat_Supervisores mj_cat_supervisores = new MJ_Cat_Supervisores();

            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                SqlCommand select = new SqlCommand(queryObtenerPorNombre, cnn);
                // A null name becomes DBNull.Value, and under the default ANSI_NULLS setting
                // Nombre = NULL matches no row, so the method then returns null.
                select.Parameters.AddWithValue("@Nombre", this.valorONulo(nombre));
                // The adapter runs this prepared command, so the @Nombre parameter carries into
                // the SELECT it executes.
                SqlDataAdapter sda = new SqlDataAdapter(select);

                sda.Fill(cat_supervisores);

                Int32 rowCount = cat_supervisores.Rows.Count;

                if (cat_supervisores != null)
                {
                    if (rowCount == 1)
                    {
                        DataRow dr = cat_supervisores.Rows[0];
                        mj_cat_supervisores.Id = validaNullables.intd(dr, "Id");
                        mj_cat_supervisores.Nombre = validaNullables.stringd(dr, "Nombre");
                        mj_cat_supervisores.Razonsocial = validaNullables.stringd(dr, "Razonsocial");
                        mj_cat_supervisores.Rfc = validaNullables.stringd(dr, "Rfc");
                        mj_cat_supervisores.Telefono = validaNullables.stringd(dr, "Telefono");
                        mj_cat_supervisores.Direccionfiscal = validaNullables.stringd(dr, "Direccionfiscal");
                        mj_cat_supervisores.Representante = validaNullables.stringd(dr, "Representante");
                        mj_cat_supervisores.Tel_representante = validaNullables.stringd(dr, "Tel_Representante");
                        mj_cat_supervisores.Email_representante = validaNullables.stringd(dr, "Email_Representante");
                        mj_cat_supervisores.Id_estatus = validaNullables.intd(dr, "Id_Estatus");
                    }
                    else if (rowCount > 1)
                    {
                        return null;
                    }
                    else if (rowCount < 1)
                    {
                        return null;
                    }
                }

                return mj_cat_supervisores;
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
        /// Deletes by Id through text that CreaQueryEliminar builds from the table, the column "Id"
        /// and the value; no parameter is added to the command. The affected-row count is
        /// discarded, so deleting an absent Id is silent.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            string queryElimnarPorId = this.queryElimnarPorId(Id);
            SqlCommand delete = new SqlCommand(queryElimnarPorId, cnn);
            try
            {
                delete.ExecuteNonQuery();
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
                cnn.Close();
            }
        }

        /// <summary>
        /// Unlike obtenerPorId, this returns a list. It holds every row that
        /// CreaQuerySelectAllWhere selects for "Id" equal to the value, mapped as in lista, and an
        /// unknown Id gives an empty list instead of null.
        /// </summary>
        public List<MJ_Cat_Supervisores> listaPorId(int Id)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Supervisores> mj_cat_supervisores_list = new List<MJ_Cat_Supervisores>();

            MJ_Cat_Supervisores mj_cat_supervisores;
            ValidaNullables validaNullables = new ValidaNullables();

            string querySelectAllPorId = this.querySelectAllPorId(Id);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(querySelectAllPorId, cnn);
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_supervisores = new MJ_Cat_Supervisores();
                   mj_cat_supervisores.Id=validaNullables.intd(dr,"Id");
                   mj_cat_supervisores.Nombre=validaNullables.stringd(dr,"Nombre");
                   mj_cat_supervisores.Razonsocial=validaNullables.stringd(dr,"Razonsocial");
                   mj_cat_supervisores.Rfc=validaNullables.stringd(dr,"Rfc");
                   mj_cat_supervisores.Telefono=validaNullables.stringd(dr,"Telefono");
                   mj_cat_supervisores.Direccionfiscal=validaNullables.stringd(dr,"Direccionfiscal");
                   mj_cat_supervisores.Representante=validaNullables.stringd(dr,"Representante");
                   mj_cat_supervisores.Tel_representante=validaNullables.stringd(dr,"Tel_Representante");
                   mj_cat_supervisores.Email_representante=validaNullables.stringd(dr,"Email_Representante");
                   mj_cat_supervisores.Id_estatus=validaNullables.intd(dr,"Id_Estatus");
                   mj_cat_supervisores_list.Add(mj_cat_supervisores);
                }
                return mj_cat_supervisores_list;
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
        /// Overload chosen by argument count: the two ints are the row bounds passed with "Id" to
        /// CreaQuerySelectPaginado. Which rows fall in range, and whether the bounds are inclusive,
        /// is decided by the text that helper returns. Rows are mapped as in lista.
        /// </summary>
        public List<MJ_Cat_Supervisores> listaPorId(int filaInicio, int filaFin)
        {
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Supervisores> mj_cat_supervisores_list = new List<MJ_Cat_Supervisores>();

            MJ_Cat_Supervisores mj_cat_supervisores;
            ValidaNullables validaNullables = new ValidaNullables();

            string querySelectAllPaginadoPorId = this.querySelectAllPaginadoPorId(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(querySelectAllPaginadoPorId, cnn);
                sda.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_supervisores = new MJ_Cat_Supervisores();
                   mj_cat_supervisores.Id=validaNullables.intd(dr,"Id");
                   mj_cat_supervisores.Nombre=validaNullables.stringd(dr,"Nombre");
                   mj_cat_supervisores.Razonsocial=validaNullables.stringd(dr,"Razonsocial");
                   mj_cat_supervisores.Rfc=validaNullables.stringd(dr,"Rfc");
                   mj_cat_supervisores.Telefono=validaNullables.stringd(dr,"Telefono");
                   mj_cat_supervisores.Direccionfiscal=validaNullables.stringd(dr,"Direccionfiscal");
                   mj_cat_supervisores.Representante=validaNullables.stringd(dr,"Representante");
                   mj_cat_supervisores.Tel_representante=validaNullables.stringd(dr,"Tel_Representante");
                   mj_cat_supervisores.Email_representante=validaNullables.stringd(dr,"Email_Representante");
                   mj_cat_supervisores.Id_estatus=validaNullables.intd(dr,"Id_Estatus");
                   mj_cat_supervisores_list.Add(mj_cat_supervisores);
                }
                return mj_cat_supervisores_list;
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
        //END OF IMPLEMENTATED METHODS








        //BEGIN OF THE QUERYS
        private string queryAgregar(MJ_Cat_Supervisores mj_cat_supervisores)
        {
            // The model argument is not read: the statement is fixed and values arrive only
            // through agregarParametros. Id is absent from the column list, so the insert supplies
            // no value for it.
            StringBuilder str = new StringBuilder();
            str.Append("INSERT INTO [dbo].[Cat_Supervisores] ");
            str.Append("(Nombre, RazonSocial, RFC, Telefono, DireccionFiscal, Representante, Tel_Representante, Email_Representante, Id_Estatus) ");
            str.Append("VALUES (@Nombre, @RazonSocial, @RFC, @Telefono, @DireccionFiscal, @Representante, @Tel_Representante, @Email_Representante, @Id_Estatus)");
            return str.ToString();
        }

        private string queryActualizar(MJ_Cat_Supervisores mj_cat_supervisores)
        {
            StringBuilder str = new StringBuilder();
            str.Append("UPDATE [dbo].[Cat_Supervisores] SET ");
            str.Append("Nombre = @Nombre, RazonSocial = @RazonSocial, RFC = @RFC, Telefono = @Telefono, ");
            str.Append("DireccionFiscal = @DireccionFiscal, Representante = @Representante, ");
            str.Append("Tel_Representante = @Tel_Representante, Email_Representante = @Email_Representante, ");
            str.Append("Id_Estatus = @Id_Estatus ");
            str.Append("WHERE Id = @Id");
            return str.ToString();
        }

        /// <summary>
        /// Shared by agregar and actualizar, so these nine names must stay in step with both
        /// statements; a renamed placeholder on either side surfaces as a SqlException when the
        /// command runs.
        /// </summary>
        private void agregarParametros(SqlCommand cmd, MJ_Cat_Supervisores mj_cat_supervisores)
        {
            cmd.Parameters.AddWithValue("@Nombre", this.valorONulo(mj_cat_supervisores.Nombre));
            cmd.Parameters.AddWithValue("@RazonSocial", this.valorONulo(mj_cat_supervisores.Razonsocial));
            cmd.Parameters.AddWithValue("@RFC", this.valorONulo(mj_cat_supervisores.Rfc));
            cmd.Parameters.AddWithValue("@Telefono", this.valorONulo(mj_cat_supervisores.Telefono));
            cmd.Parameters.AddWithValue("@DireccionFiscal", this.valorONulo(mj_cat_supervisores.Direccionfiscal));
            cmd.Parameters.AddWithValue("@Representante", this.valorONulo(mj_cat_supervisores.Representante));
            cmd.Parameters.AddWithValue("@Tel_Representante", this.valorONulo(mj_cat_supervisores.Tel_representante));
            cmd.Parameters.AddWithValue("@Email_Representante", this.valorONulo(mj_cat_supervisores.Email_representante));
            cmd.Parameters.AddWithValue("@Id_Estatus", this.valorONulo(mj_cat_supervisores.Id_estatus));
        }

        /// <summary>
        /// A parameter whose value is null counts as not supplied, and SQL Server rejects the
        /// command; DBNull.Value sends SQL NULL instead. Example: a null Telefono stores NULL,
        /// while "" is stored as an empty string.
        /// </summary>
        private object valorONulo(object valor)
        {
            return valor ?? DBNull.Value;
        }

        /// <summary>
        /// CreaQueryObtenerPor gets the table, the key column and the Id. obtenerPorId adds no
        /// parameters, so the value travels inside the returned text.
        /// </summary>
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor cqop = new CreaQueryObtenerPor();
            return cqop.setQuery("[dbo].[Cat_Supervisores]", "Id", Id);
        }
        private string queryObtenerPorNombre(string nombre)
        {
            return "SELECT * FROM [dbo].[Cat_Supervisores] WHERE Nombre = @Nombre";
        }

        private string querySelectAll()
        {
            CreaQuerySelect cq = new CreaQuerySelect();
            return cq.setQuery("[dbo].[Cat_Supervisores]");
        }

        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar ceo = new CreaQueryEliminar();
            return ceo.setQuery("[dbo].[Cat_Supervisores]", "Id", Id);
        }

        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere cqs = new CreaQuerySelectAllWhere();
            return cqs.setQuery("[dbo].[Cat_Supervisores]", "Id", Id);
        }
        private string querySelectAllPorNombre(string nombreSupervisor)
        {
            CreaQuerySelectAllWhere cqs = new CreaQuerySelectAllWhere();
            return cqs.setQuery("[dbo].[Cat_Supervisores]", "Nombre", nombreSupervisor);
        }

        /// <summary>
        /// The table and "Id" go first, then the start and end row numbers in that order.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado cqsp = new CreaQuerySelectPaginado();
            return cqsp.setQuery("[dbo].[Cat_Supervisores]", "Id", filaInicio, filaFin);
        }
        //END OF THE QUERYS      
    }
}
