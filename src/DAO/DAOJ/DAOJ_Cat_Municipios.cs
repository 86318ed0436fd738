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
    /// Data access for [dbo].[Cat_Municipios]. Each public method gets its own connection from
    /// DataAccessManager and closes it in a finally block, so no connection or state is kept
    /// between calls.
    /// </summary>
    public class DAOJ_Cat_Municipios : IDAOJ_Cat_Municipios
    {
        /// <summary>
        /// Inserts one row built from mj_cat_municipios. Any database error still reaches the
        /// caller, after the finally block has closed the connection.
        /// </summary>
        public void agregar(MJ_Cat_Municipios mj_cat_municipios)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryAgregar(mj_cat_municipios);

            try
            {
                SqlCommand cmd = new SqlCommand(query, cnn);
                // ExecuteNonQuery needs a connection that is already open, so this relies on
                // GetConnection1 returning one opened. The adapter-based methods below do not need
                // that, because Fill opens a closed connection by itself.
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

        /// <summary>
        /// Rewrites every column of the row whose IdMpio equals mj_cat_municipios.Idmpio.
        /// </summary>
        public void actualizar(MJ_Cat_Municipios mj_cat_municipios)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryActualizar(mj_cat_municipios);

            SqlCommand cmd = new SqlCommand(query, cnn);

            try
            {
                // Zero matching rows is not an error for ExecuteNonQuery, and the affected-row
                // count is discarded here. Updating an IdMpio that does not exist therefore
                // finishes silently.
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
        /// Returns one object per row of querySelectAll. A table with no rows gives an empty list,
        /// never null.
        /// </summary>
        public List<MJ_Cat_Municipios> lista()
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Municipios> lista = new List<MJ_Cat_Municipios>();
            MJ_Cat_Municipios item;

            ValidaNullables validaNullables = new ValidaNullables();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = querySelectAll();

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
                    // A new instance is made for every row. Reusing one object would make every
                    // list entry point to the same, last-read values.
                    item = new MJ_Cat_Municipios();
                    item.Idmpio = validaNullables.intd(row, "Idmpio");
                    item.Clv_mpio = validaNullables.stringd(row, "Clv_Mpio");
                    item.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    item.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    item.Nombre_mun = validaNullables.stringd(row, "Nombre_Mun");
                    item.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    item.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    item.Idcambio = validaNullables.intv(row, "Idcambio");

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
                // Fill leaves the connection in the state it found it. When GetConnection1 hands
                // back an open connection, this Close is what releases it.
                cnn.Close();
            }
        }

        /// <summary>
        /// Returns the single row with this IdMpio, or null when there are none or more than one.
        /// Callers must check for null before using the result.
        /// </summary>
        public MJ_Cat_Municipios obtenerPorIdMpio(int IdMpio)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            DataTable tabla = new DataTable();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryObtenerPorIdMpio(IdMpio);

            MJ_Cat_Municipios item = new MJ_Cat_Municipios();

            ValidaNullables validaNullables = new ValidaNullables();

            try
            {
                //Instanceamos el objeto SqlDataAdapter
                SqlDataAdapter sda = new SqlDataAdapter(query, cnn);

                //Llenamos el DataTable con el DataAdapter
                sda.Fill(tabla);

                int count = tabla.Rows.Count;

                // Only the one-row case fills item. The item created above is returned only from
                // this branch.
                if (tabla != null && count == 1)
                {
                    DataRow row = tabla.Rows[0];

                    item.Idmpio = validaNullables.intd(row, "Idmpio");
                    item.Clv_mpio = validaNullables.stringd(row, "Clv_Mpio");
                    item.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    item.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    item.Nombre_mun = validaNullables.stringd(row, "Nombre_Mun");
                    item.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    item.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    item.Idcambio = validaNullables.intv(row, "Idcambio");



                }
                else
                {
                    // The duplicate case and the not-found case give the same null, so a caller
                    // cannot tell them apart from the result.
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
        /// Deletes by IdMpio. As with actualizar, a missing id affects zero rows and raises
        /// nothing.
        /// </summary>
        public void eliminarPorIdMpio(int IdMpio)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = queryElimnarPorIdMpio(IdMpio);

            SqlCommand cmd = new SqlCommand(query, cnn);

            try
            {
                //Ejecutamos el comando
                //Si hay error, lanza excepción
                cmd.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                // Both catch branches rethrow, so no exception is swallowed here.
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
        /// With one int argument this overload filters by IdMpio and returns every match as a list.
        /// obtenerPorIdMpio, by contrast, turns duplicates into null.
        /// </summary>
        public List<MJ_Cat_Municipios> listaPorIdMpio(int IdMpio)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Municipios> lista = new List<MJ_Cat_Municipios>();
            MJ_Cat_Municipios item;

            ValidaNullables validaNullables = new ValidaNullables();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = querySelectAllPorIdMpio(IdMpio);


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
                    item = new MJ_Cat_Municipios();
                    item.Idmpio = validaNullables.intd(row, "Idmpio");
                    item.Clv_mpio = validaNullables.stringd(row, "Clv_Mpio");
                    item.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    item.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    item.Nombre_mun = validaNullables.stringd(row, "Nombre_Mun");
                    item.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    item.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    item.Idcambio = validaNullables.intv(row, "Idcambio");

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
        /// CveEStado goes through querySelectWhereLike, which pairs it with the Clv_Mpio column and
        /// passes nombre_mun as its last argument.
        /// </summary>
        public List<MJ_Cat_Municipios> listaPorCveEStado(string CveEStado)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Municipios> lista = new List<MJ_Cat_Municipios>();
            MJ_Cat_Municipios item;

            ValidaNullables validaNullables = new ValidaNullables();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = querySelectWhereLike(CveEStado);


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
                    item = new MJ_Cat_Municipios();
                    item.Idmpio = validaNullables.intd(row, "Idmpio");
                    item.Clv_mpio = validaNullables.stringd(row, "Clv_Mpio");
                    item.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    item.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    item.Nombre_mun = validaNullables.stringd(row, "Nombre_Mun");
                    item.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    item.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    item.Idcambio = validaNullables.intv(row, "Idcambio");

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
        /// Two int arguments select this overload, which hands filaInicio and filaFin, together
        /// with IdMpio, to CreaQuerySelectPaginado. A call with one int reaches the IdMpio filter
        /// above instead.
        /// </summary>
        public List<MJ_Cat_Municipios> listaPorIdMpio(int filaInicio, int filaFin)
        {
            //establecemos la conexión con la base de datos 
            //y el comando que ejecutará el Query SQL
            SqlConnection cnn = new DataAccessManager().GetConnection1();

            List<MJ_Cat_Municipios> lista = new List<MJ_Cat_Municipios>();
            MJ_Cat_Municipios item;

            ValidaNullables validaNullables = new ValidaNullables();

            //seleccionamos el query correspondiente a la acción que queremos realizar
            String query = querySelectAllPaginadoPorIdMpio(filaInicio, filaFin);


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
                    item = new MJ_Cat_Municipios();
                    item.Idmpio = validaNullables.intd(row, "Idmpio");
                    item.Clv_mpio = validaNullables.stringd(row, "Clv_Mpio");
                    item.Fechainicio = validaNullables.datetimed(row, "Fechainicio");
                    item.Fechafin = validaNullables.datetimev(row, "Fechafin");
                    item.Nombre_mun = validaNullables.stringd(row, "Nombre_Mun");
                    item.Usuariocambio = validaNullables.stringd(row, "Usuariocambio");
                    item.Fechacambio = validaNullables.datetimev(row, "Fechacambio");
                    item.Idcambio = validaNullables.intv(row, "Idcambio");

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
        /// No column names are passed to the setters, so the append order is all that ties each
        /// value to its column. Reordering these lines moves values into different columns.
        /// </summary>
        private string queryAgregar(MJ_Cat_Municipios mj_cat_municipios)
        {
            CreaQueryInsert query = new CreaQueryInsert();
            StringBuilder texto = new StringBuilder();

            texto.Append(query.SetStart("[dbo].[Cat_Municipios]"));
            // The boolean pair is (false, true) only on the first value and (true, false) only on
            // the last. A field added at either end must take over that flag, and the old end must
            // go back to (false, false).
            texto.Append(query.setInt(mj_cat_municipios.Idmpio, false, true));
            texto.Append(query.setString(mj_cat_municipios.Clv_mpio, false, false));
            texto.Append(query.setDateYMD(mj_cat_municipios.Fechainicio, false, false));
            texto.Append(query.setDateYMD(mj_cat_municipios.Fechafin, false, false));
            texto.Append(query.setString(mj_cat_municipios.Nombre_mun, false, false));
            texto.Append(query.setString(mj_cat_municipios.Usuariocambio, false, false));
            texto.Append(query.setDateYMD(mj_cat_municipios.Fechacambio, false, false));
            texto.Append(query.setInt(mj_cat_municipios.Idcambio, true, false));
            texto.Append(query.setEnd());


            return texto.ToString();
        }
        private string queryObtenerPorIdMpio(int IdMpio)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            return query.setQuery("[dbo].[Cat_Municipios]", "IdMpio", IdMpio);
        }
        private string querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[Cat_Municipios]");
        }
        private string queryActualizar(MJ_Cat_Municipios mj_cat_municipios)
        {
            StringBuilder texto = new StringBuilder();
            CreaQueryUpdate query = new CreaQueryUpdate();

            texto.Append(query.setStart("[dbo].[Cat_Municipios] ", false));
            texto.Append(query.setInt("IdMpio", mj_cat_municipios.Idmpio, false, true));
            texto.Append(query.setString("Clv_Mpio", mj_cat_municipios.Clv_mpio, false, false));
            texto.Append(query.setDateYMD("FechaInicio", mj_cat_municipios.Fechainicio, false, false));
            texto.Append(query.setDateYMD("FechaFin", mj_cat_municipios.Fechafin, false, false));
            texto.Append(query.setString("Nombre_Mun", mj_cat_municipios.Nombre_mun, false, false));
            texto.Append(query.setString("UsuarioCambio", mj_cat_municipios.Usuariocambio, false, false));
            texto.Append(query.setDateYMD("FechaCambio", mj_cat_municipios.Fechacambio, false, false));
            texto.Append(query.setInt("IDCambio", mj_cat_municipios.Idcambio, true, false));

            // The same Idmpio feeds both the SET list and the WHERE. The key column is therefore
            // written with its own value, and this method cannot change a row's key.
            texto.Append(query.setWhere("IdMpio", mj_cat_municipios.Idmpio));

            return texto.ToString();
        }
        private string queryElimnarPorIdMpio(int IdMpio)
        {
            CreaQueryEliminar query = new CreaQueryEliminar();

            return query.setQuery("[dbo].[Cat_Municipios]", "IdMpio", IdMpio);

        }
        private string querySelectAllPorIdMpio(int IdMpio)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[Cat_Municipios]", "IdMpio", IdMpio);
        }

        private string querySelectAllPorCveEstado(string CveEstado)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[Cat_Municipios]", "IdMpio", CveEstado);
        }
        private string querySelectWhereLike(string CveEStado)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQueryLike("[dbo].[Cat_Municipios]", "Clv_Mpio", CveEStado, "nombre_mun");
        }


        private string querySelectAllPaginadoPorIdMpio(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            return query.setQuery("[dbo].[Cat_Municipios]", "IdMpio", filaInicio, filaFin);
        }


        #endregion
    }
}
