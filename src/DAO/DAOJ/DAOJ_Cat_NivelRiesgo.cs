using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data access for [dbo].[Cat_NivelRiesgo], built the same way as the municipal catalogue. Each
    /// call opens its own connection and closes it in finally.
    /// </summary>
    public class DAOJ_Cat_NivelRiesgo : IDAOJ_Cat_NivelRiesgo
    {
        public void agregar(MJ_Cat_NivelRiesgo mj_cat_nivelriesgo)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryAgregar(mj_cat_nivelriesgo);

            try
            {
                SqlCommand cmd = new SqlCommand(query, cnn);
                // ExecuteNonQuery needs an open connection, so this depends on GetConnection1
                // returning it already opened.
                cmd.ExecuteNonQuery();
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

        public void actualizar(MJ_Cat_NivelRiesgo mj_cat_nivelriesgo)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryActualizar(mj_cat_nivelriesgo);

            SqlCommand cmd = new SqlCommand(query, cnn);

            try
            {
                // An Id with no row affects zero rows and raises nothing, because the affected-row
                // count is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                cnn.Close();
            }
        }

        /// <summary>
        /// The query comes from querySelectAllPorFechaFinIsNull, with Nivel as its column argument,
        /// not from querySelectAll. Changing the builder here changes which rows lista returns.
        /// </summary>
        public List<MJ_Cat_NivelRiesgo> lista()
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_NivelRiesgo> lista = new List<MJ_Cat_NivelRiesgo>();
            MJ_Cat_NivelRiesgo item;

            ValidaNullables validaNullables = new ValidaNullables();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = querySelectAllPorFechaFinIsNull();

            try
            {
                //Instanceamos el objeto DataTable
                DataTable tabla = new DataTable();

                //Instanceamos el objeto SqlDataAdapter
                SqlDataAdapter sda = new SqlDataAdapter(query, cnn);

                //Llenamos el DataTable con el DataAdapter
                sda.Fill(tabla);

                foreach (DataRow row in tabla.Rows)
                {
                    // A fresh instance per row keeps list entries independent. Moving the
                    // construction out of the loop would leave every entry sharing the last row's
                    // values.
                    item = new MJ_Cat_NivelRiesgo();
                    item.Id = validaNullables.intd(row, "Id");
                    item.Riesgo = validaNullables.stringd(row, "Riesgo");
                    item.Nivel = validaNullables.intd(row, "Nivel");
                    item.FechaFin = validaNullables.datetimev(row, "FechaFin");

                    //Agregar el objeto a la lista
                    lista.Add(item);
                }
                // No rows give an empty list, never null.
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
        /// Returns the single row with this Id, or null for zero rows or for duplicates. The two
        /// cases cannot be told apart by the caller.
        /// </summary>
        public MJ_Cat_NivelRiesgo obtenerPorId(int Id)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            System.Data.DataTable tabla = new System.Data.DataTable();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryObtenerPorId(Id);

            MJ_Cat_NivelRiesgo item = new MJ_Cat_NivelRiesgo();

            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                //Instanceamos el objeto SqlDataAdapter
                SqlDataAdapter sda = new SqlDataAdapter(query, cnn);

                //Llenamos el DataTable con el DataAdapter
                sda.Fill(tabla);

                int count = tabla.Rows.Count;

                // Only the one-row case fills item and returns it.
                if (tabla != null && count == 1)
                {
                    System.Data.DataRow row = tabla.Rows[0];

                    item.Id = validaNullables.intd(row, "Id");
                    item.Riesgo = validaNullables.stringd(row, "Riesgo");
                    item.Nivel = validaNullables.intd(row, "Nivel");
                    item.FechaFin = validaNullables.datetimev(row, "FechaFin");



                }
                else
                {
                    if (count > 1)
                    {
                        return null; //Error: hay mas de un registro con esa misma clave
                    }
                    else if (count < 1)
                    {
                        return null; // Error: no se encontró registro
                    }
                }
                return item;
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
        /// Deletes by Id. A missing Id is not reported, since zero affected rows is not an error
        /// for ExecuteNonQuery.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryElimnarPorId(Id);

            SqlCommand cmd = new SqlCommand(query, cnn);

            try
            {
                //Ejecutamos el comando
                //Si hay error, lanza excepción
                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                // Both catch branches rethrow, so the caller always sees the failure after the
                // connection is closed.
                throw e;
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
        /// The one-int overload filters by Id and returns every matching row, duplicates included.
        /// </summary>
        public List<MJ_Cat_NivelRiesgo> listaPorId(int Id)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_NivelRiesgo> lista = new List<MJ_Cat_NivelRiesgo>();
            MJ_Cat_NivelRiesgo item;

            ValidaNullables validaNullables = new ValidaNullables();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = querySelectAllPorId(Id);


            try
            {
                //Instanceamos el objeto DataTable
                DataTable tabla = new DataTable();

                //Instanceamos el objeto SqlDataAdapter
                SqlDataAdapter sda = new SqlDataAdapter(query, cnn);

                //Llenamos el DataTable con el DataAdapter
                sda.Fill(tabla);

                foreach (DataRow row in tabla.Rows)
                {
                    item = new MJ_Cat_NivelRiesgo();
                    item.Id = validaNullables.intd(row, "Id");
                    item.Riesgo = validaNullables.stringd(row, "Riesgo");
                    item.Nivel = validaNullables.intd(row, "Nivel");
                    item.FechaFin = validaNullables.datetimev(row, "FechaFin");

                    //Agregar el objeto a la lista
                    lista.Add(item);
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
        /// The two-int overload passes filaInicio and filaFin, with Id, to CreaQuerySelectPaginado.
        /// Overload resolution by argument count is the only thing separating it from the Id filter
        /// above.
        /// </summary>
        public List<MJ_Cat_NivelRiesgo> listaPorId(int filaInicio, int filaFin)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_NivelRiesgo> lista = new List<MJ_Cat_NivelRiesgo>();
            MJ_Cat_NivelRiesgo item;

            ValidaNullables validaNullables = new ValidaNullables();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = querySelectAllPaginadoPorId(filaInicio, filaFin);


            try
            {
                //Instanceamos el objeto DataTable
                DataTable tabla = new DataTable();

                //Instanceamos el objeto SqlDataAdapter
                SqlDataAdapter sda = new SqlDataAdapter(query, cnn);

                //Llenamos el DataTable con el DataAdapter
                sda.Fill(tabla);

                foreach (DataRow row in tabla.Rows)
                {
                    item = new MJ_Cat_NivelRiesgo();
                    item.Id = validaNullables.intd(row, "Id");
                    item.Riesgo = validaNullables.stringd(row, "Riesgo");
                    item.Nivel = validaNullables.intd(row, "Nivel");
                    item.FechaFin = validaNullables.datetimev(row, "FechaFin");

                    //Agregar el objeto a la lista
                    lista.Add(item);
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

        #region guts
        /// <summary>
        /// Values are appended without column names, so their order alone maps them to columns.
        /// Keep Id, Riesgo, Nivel and FechaFin in this sequence.
        /// </summary>
        private string queryAgregar(MJ_Cat_NivelRiesgo mj_cat_nivelriesgo)
        {
            CreaQueryInsert query = new CreaQueryInsert();
            StringBuilder texto = new StringBuilder();

            texto.Append(query.SetStart("[dbo].[Cat_NivelRiesgo]"));
            texto.Append(query.setInt(mj_cat_nivelriesgo.Id, false, true));
            texto.Append(query.setString(mj_cat_nivelriesgo.Riesgo, false, false));
            texto.Append(query.setInt(mj_cat_nivelriesgo.Nivel, false, false));
            // FechaFin is the last value and so carries (true, false). A field appended after it
            // must take that pair, and FechaFin must drop to (false, false).
            texto.Append(query.setDateYMD(mj_cat_nivelriesgo.FechaFin, true, false));
            texto.Append(query.setEnd());


            return texto.ToString();
        }
        private string queryActualizar(MJ_Cat_NivelRiesgo mj_cat_nivelriesgo)
        {
            StringBuilder texto = new StringBuilder();
            CreaQueryUpdate query = new CreaQueryUpdate();

            texto.Append(query.setStart("[dbo].[Cat_NivelRiesgo] ", false));
            texto.Append(query.setInt("Id", mj_cat_nivelriesgo.Id, false, true));
            texto.Append(query.setString("Riesgo", mj_cat_nivelriesgo.Riesgo, false, false));
            texto.Append(query.setInt("Nivel", mj_cat_nivelriesgo.Nivel, false, false));
            texto.Append(query.setDateYMD("FechaFin", mj_cat_nivelriesgo.FechaFin, true, false));

            // Id feeds both the SET list and the WHERE, so the key is rewritten with its own value
            // and never changes through this method.
            texto.Append(query.setWhere("Id", mj_cat_nivelriesgo.Id));

            return texto.ToString();
        }
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[Cat_NivelRiesgo]", "Id", Id);
        }
        private string querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[Cat_NivelRiesgo]");
        }
        private string querySelectAllPorFechaFinIsNull()
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQueryFechaFinNula("[dbo].[Cat_NivelRiesgo]", "Nivel");
        }
        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar query = new CreaQueryEliminar();

            return query.setQuery("[dbo].[Cat_NivelRiesgo]", "Id", Id);

        }
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[Cat_NivelRiesgo]", "Id", Id);
        }



        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            return query.setQuery("[dbo].[Cat_NivelRiesgo]", "Id", filaInicio, filaFin);
        }


        #endregion
    }
}
