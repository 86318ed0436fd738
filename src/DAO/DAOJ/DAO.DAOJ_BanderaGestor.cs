/*
 * Reads and writes rows of [dbo].[BanderasGestor] (Idbandera, Fecha, Nombre) for the
 * MJ_BanderaGestor model. Each public method takes a fresh connection from DataAccessManager,
 * builds its SQL in a private method from the region at the end, runs it, and closes the
 * connection in finally, so calls share no state. Inserts and updates share parametrosBandera.
 * Reads fill a DataTable and map each row into a new model through ValidaNullables. Only
 * listaPorNombre sends its filter as a command parameter; the id-based queries come from the Crea*
 * builders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;

using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public class DAOJ_BanderaGestor : IDAOJ_BanderaGestor
    {
        /// <summary>
        /// Inserts one row positionally from the model. A SqlException is logged to the debug
        /// output with only the class name and then rethrown. The connection is closed either way.
        /// </summary>
        public void agregar(MJ_BanderaGestor mj_banderagestor)
        {

            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            string query = this.queryAgregar(mj_banderagestor);
            try
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                this.parametrosBandera(cmd, mj_banderagestor);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {

                Debug.WriteLine("Error de sql en " + this.GetType().Name);
                throw e;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }

        /// <summary>
        /// Rewrites the row whose IdBandera matches the model's. A missing row leaves the table
        /// unchanged and raises no error, since the affected count is ignored.
        /// </summary>
        public void actualizar(MJ_BanderaGestor mj_banderagestor)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            string query = this.queryActualizar(mj_banderagestor);
            SqlCommand cmd = new SqlCommand(query, conn);
            this.parametrosBandera(cmd, mj_banderagestor);

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { conn.Close(); }

        }

        /// <summary>
        /// Returns all rows as a new list, which is empty for an empty table. The three-column
        /// mapping is repeated in obtenerPorIdBandera, both listaPorIdBandera overloads and
        /// listaPorNombre, so column changes must be made in all five places.
        /// </summary>
        public List<MJ_BanderaGestor> lista()
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            List<MJ_BanderaGestor> listabanderaGestor = new List<MJ_BanderaGestor>();
            MJ_BanderaGestor mj_barderagestor;
            ValidaNullables nullables = new ValidaNullables();
            string query = querySelectAll();

            try
            {

                DataTable dtBanderaGestor = new DataTable();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dtBanderaGestor);
                foreach (DataRow row in dtBanderaGestor.Rows)
                {

                    mj_barderagestor = new MJ_BanderaGestor();
                    mj_barderagestor.Idbandera = nullables.intd(row, "Idbandera");
                    mj_barderagestor.Fecha = nullables.datetimed(row, "Fecha");
                    mj_barderagestor.Nombre = nullables.stringd(row, "Nombre");

                    listabanderaGestor.Add(mj_barderagestor);
                }

                return listabanderaGestor;

            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }

        }
        
        /// <summary>
        /// Returns the model only when exactly one row has the id. Zero or several matches both
        /// return null, here with no debug message, so a caller cannot tell the two cases apart.
        /// </summary>
        public MJ_BanderaGestor obtenerPorIdBandera(int id_Bandera)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();

            DataTable dt_obtenerPor = new DataTable();
            string query = this.queryObtenerPorIdBandera(id_Bandera);
            MJ_BanderaGestor mj_barderagestor = new MJ_BanderaGestor();
            ValidaNullables nullables = new ValidaNullables();
            try
            {
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dt_obtenerPor);

                int returnCount = dt_obtenerPor.Rows.Count;

                if (dt_obtenerPor != null && returnCount == 1)
                {
                    DataRow row = dt_obtenerPor.Rows[0];

                    mj_barderagestor.Idbandera = nullables.intd(row,"Idbandera");
                    mj_barderagestor.Fecha = nullables.datetimed(row,"Fecha");
                    mj_barderagestor.Nombre = nullables.stringd(row,"Nombre");
                }
                else if (returnCount > 1)
                {
                    return null;
                }
                else if (returnCount < 1)
                {
                    return null;
                }

                return mj_barderagestor;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }
        
        /// <summary>
        /// Deletes by IdBandera with the statement from CreaQueryEliminar. An unknown id changes
        /// nothing and raises no error.
        /// </summary>
        public void eliminarPorIdBandera(int IdBandera)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();

            string query = this.queryElimnarPorIdBandera(IdBandera);
            SqlCommand cmd = new SqlCommand(query, conn);

            try
            {

                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }
        
        /// <summary>
        /// Filtered listing through CreaQuerySelectAllWhere that returns every matching row, so a
        /// duplicated id gives several entries where obtenerPorIdBandera would return null. It
        /// differs from the paged overload below only in its argument count.
        /// </summary>
        public List<MJ_BanderaGestor> listaPorIdBandera(int IdBandera)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            List<MJ_BanderaGestor> listabanderaGestor = new List<MJ_BanderaGestor>();
            MJ_BanderaGestor mj_barderagestor;
            ValidaNullables nullables = new ValidaNullables();
            string query = querySelectAllPorIdBandera(IdBandera);

            try
            {
                DataTable dtBanderaGestor = new DataTable();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dtBanderaGestor);
                foreach (DataRow row in dtBanderaGestor.Rows)
                {

                    mj_barderagestor = new MJ_BanderaGestor();
                    mj_barderagestor.Idbandera = nullables.intd(row, "Idbandera");
                    mj_barderagestor.Fecha = nullables.datetimed(row, "Fecha");
                    mj_barderagestor.Nombre = nullables.stringd(row, "Nombre");

                    listabanderaGestor.Add(mj_barderagestor);
                }

                return listabanderaGestor;

            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }
        
        public List<MJ_BanderaGestor> listaPorNombre(string Nombre)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            List<MJ_BanderaGestor> listabanderaGestor = new List<MJ_BanderaGestor>();
            MJ_BanderaGestor mj_barderagestor;
            ValidaNullables nullables = new ValidaNullables();
            string query = querySelectAllPorNombre(Nombre);

            try
            {
                DataTable dtBanderaGestor = new DataTable();
                SqlCommand cmd = new SqlCommand(query, conn);
                agregarParametro(cmd, "@Nombre", Nombre);
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(cmd);
                sqlAdapter.Fill(dtBanderaGestor);
                foreach (DataRow row in dtBanderaGestor.Rows)
                {

                    mj_barderagestor = new MJ_BanderaGestor();
                    mj_barderagestor.Idbandera = nullables.intd(row, "Idbandera");
                    mj_barderagestor.Fecha = nullables.datetimed(row, "Fecha");
                    mj_barderagestor.Nombre = nullables.stringd(row, "Nombre");

                    listabanderaGestor.Add(mj_barderagestor);
                }

                return listabanderaGestor;

            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
        }
                
        /// <summary>
        /// Paged overload of listaPorIdBandera, chosen when two ints are passed. filaInicio and
        /// filaFin go unchanged to CreaQuerySelectPaginado with IdBandera as the column, and that
        /// builder decides bounds and ordering.
        /// </summary>
        public List<MJ_BanderaGestor> listaPorIdBandera(int filaInicio, int filaFin)
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();
            List<MJ_BanderaGestor> listabanderaGestor = new List<MJ_BanderaGestor>();
            MJ_BanderaGestor mj_barderagestor;
            ValidaNullables nullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdBandera(filaInicio, filaFin);

            try
            {

                DataTable dtBanderaGestor = new DataTable();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dtBanderaGestor);
                foreach (DataRow row in dtBanderaGestor.Rows)
                {

                    mj_barderagestor = new MJ_BanderaGestor();
                    mj_barderagestor.Idbandera = nullables.intd(row, "Idbandera");
                    mj_barderagestor.Fecha = nullables.datetimed(row, "Fecha");
                    mj_barderagestor.Nombre = nullables.stringd(row, "Nombre");

                    listabanderaGestor.Add(mj_barderagestor);
                }

                return listabanderaGestor;
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }

        }
        
        /// <summary>
        /// On an empty table MAX returns NULL, and the DBNull value is read as 0.
        /// </summary>
        public int maximoIdBandera()
        {
            SqlConnection conn;
            DataAccessManager cnn = new DataAccessManager();
            conn = cnn.GetConnection1();

            int maxBandera;
            string query = queryMaximoIdBandera();
            DataTable dtmaximoBandera = new DataTable();


            try
            {
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(query, conn);
                sqlAdapter.Fill(dtmaximoBandera);
                DataRow row = dtmaximoBandera.Rows[0];

                // Example: with ids 1, 2 and 5 stored, MaxBandera is 5. The alias must match the
                // one written in queryMaximoIdBandera.
                maxBandera = row["MaxBandera"] == DBNull.Value ? 0 : Convert.ToInt32(row["MaxBandera"]);
            }
            catch
            {
                throw;
            }
            finally { conn.Close(); }
            return maxBandera;
        }

        #region condiciones para consultas MJ_BanderaGestor
        private string queryAgregar(MJ_BanderaGestor mj_banderagestor)
        {

            StringBuilder consulta = new StringBuilder();

            consulta.Append("INSERT INTO [dbo].[BanderasGestor] VALUES (");
            consulta.Append("@IdBandera, @Fecha, @Nombre)");

            return consulta.ToString();
        }

        /// <summary>
        /// Shared by insert and update. Fecha is typed as SqlDbType.Date, so any time of day is
        /// dropped. The cast to object lets ?? fall back to DBNull.Value when the value is null.
        /// </summary>
        private void parametrosBandera(SqlCommand cmd, MJ_BanderaGestor mj_banderagestor)
        {
            agregarParametro(cmd, "@IdBandera", mj_banderagestor.Idbandera);
            cmd.Parameters.Add("@Fecha", SqlDbType.Date).Value = (object)mj_banderagestor.Fecha ?? DBNull.Value;
            agregarParametro(cmd, "@Nombre", mj_banderagestor.Nombre);
        }

        /// <summary>
        /// AddWithValue infers the type from the value. DBNull.Value makes the column NULL instead
        /// of leaving the parameter unsupplied.
        /// </summary>
        private static void agregarParametro(SqlCommand cmd, string nombre, object valor)
        {
            cmd.Parameters.AddWithValue(nombre, valor ?? DBNull.Value);
        }

        private string queryObtenerPorIdBandera(int IdBandera)
        {
            CreaQueryObtenerPor crea_Query = new CreaQueryObtenerPor();
            return crea_Query.setQuery("[dbo].[BanderasGestor]", "IdBandera", IdBandera);
        }
        
        private string querySelectAll()
        {
            CreaQuerySelect crea_Query = new CreaQuerySelect();
            return crea_Query.setQuery("[dbo].[BanderasGestor]");
        }
        
        private string queryActualizar(MJ_BanderaGestor mj_banderagestor)
        {

            StringBuilder consulta = new StringBuilder();

            consulta.Append("UPDATE [dbo].[BanderasGestor] SET ");
            consulta.Append("IdBandera = @IdBandera, Fecha = @Fecha, Nombre = @Nombre");

            consulta.Append(" WHERE IdBandera = @IdBandera");

            return consulta.ToString();
        }
        
        private string queryElimnarPorIdBandera(int IdBandera)
        {
            CreaQueryEliminar crea_query = new CreaQueryEliminar();
            return crea_query.setQuery("[dbo].[BanderasGestor]", "IdBandera", IdBandera);
        }
        
        private string querySelectAllPorIdBandera(int IdBandera)
        {
            CreaQuerySelectAllWhere crea_query = new CreaQuerySelectAllWhere();
            return crea_query.setQuery("[dbo].[BanderasGestor]", "IdBandera", IdBandera);
        }
        
        private string querySelectAllPorNombre(string Nombre)
        {
            return "SELECT * FROM [dbo].[BanderasGestor] WHERE Nombre = @Nombre";
        }
        
        private string querySelectAllPaginadoPorIdBandera(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado crea_query = new CreaQuerySelectPaginado();
            return crea_query.setQuery("[dbo].[BanderasGestor]", "IdBandera", filaInicio, filaFin);
        }
        
        /// <summary>
        /// The alias MaxBandera must match the column name that maximoIdBandera reads.
        /// </summary>
        private string queryMaximoIdBandera()
        {
            string query = "SELECT MAX(IdBandera) as MaxBandera from [dbo].[BanderasGestor]";

            return query;
        }
        #endregion
    }
}
