/*
 * Reads and writes [dbo].[cat_Modelos]. Each model row carries Id_Modelo, Descripcion and an
 * Id_Marca value, and is mapped to MJ_Cat_Modelos. Each public method takes a new connection from
 * DataAccessManager and builds its SQL through a private query* method. It then either executes
 * that text or fills a DataTable, and closes the connection in finally. listaXidMarca narrows the
 * list to one Id_Marca, which is the same column name that DAOJ_Cat_Marcas uses as its key.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;
using System.Data.SqlClient;
using System.Data;
using System;
using DAO.StandardServices.ParaBaseDeDatos;
using System.Text;

namespace DAO.DAOJ
{
	public class DAOJ_Cat_Modelos
    {

        /// <summary>
        /// Inserts Id_Modelo, Descripcion and Id_Marca in that order. The Id_Marca value is written
        /// as given, with no check in this method against Cat_Marcas.
        /// </summary>
        public void agregar(MJ_Cat_Modelos mj_cat_modelos)
        {
            //Obtiene una nueva conexion
            SqlConnection connection = new DataAccessManager().GetConnection1();

            string query = queryAgregar(mj_cat_modelos);
            try
            {
                SqlCommand command = new SqlCommand(query, connection);
                command.ExecuteNonQuery();

            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Updates Descripcion and Id_Marca of the row whose Id_Modelo matches, so changing IdMarca
        /// moves the model to another brand value. Zero matches raise nothing.
        /// </summary>
        public void actualizar(MJ_Cat_Modelos mj_cat_modelos)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();

            string query = queryActualizar(mj_cat_modelos);
            SqlCommand command = new SqlCommand(query, connection);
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
                connection.Close();
            }
        }

        /// <summary>
        /// Every row of the table becomes an MJ_Cat_Modelos. An empty table gives an empty list.
        /// </summary>
        public List<MJ_Cat_Modelos> lista()
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Modelos> listaC = new List<MJ_Cat_Modelos>();
            MJ_Cat_Modelos catmodelo;
            ValidaNullables validaNullables = new ValidaNullables();

            string query = querySelectAll();

            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(table);
                foreach (DataRow row in table.Rows)
                {
                    catmodelo = new MJ_Cat_Modelos();

                    catmodelo.IdModelo = validaNullables.intd(row, "Id_Modelo");
                    catmodelo.Descripcion = validaNullables.stringv(row, "Descripcion");
                    catmodelo.IdMarca = validaNullables.intd(row, "Id_Marca");
                    listaC.Add(catmodelo);

                }
                return listaC;

            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Same mapping as lista, but only for rows whose Id_Marca equals idMarca. A brand with no
        /// models gives an empty list, not null.
        /// </summary>
        public List<MJ_Cat_Modelos> listaXidMarca(int idMarca)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Modelos> listM = new List<MJ_Cat_Modelos>();
            MJ_Cat_Modelos catmodelo;
            ValidaNullables validaNullables = new ValidaNullables();

            string query = querySelectAllPorIdMarca(idMarca);

            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(table);
                foreach (DataRow row in table.Rows)
                {
                    catmodelo = new MJ_Cat_Modelos();

                    catmodelo.IdModelo = validaNullables.intd(row, "Id_Modelo");
                    catmodelo.Descripcion = validaNullables.stringv(row, "Descripcion");
                    catmodelo.IdMarca = validaNullables.intd(row, "Id_Marca");
                    listM.Add(catmodelo);

                }
                return listM;

            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// One match returns the filled model, and zero or several matches return null. For
        /// example, an idModelo that is not in the table yields null.
        /// </summary>
        public MJ_Cat_Modelos obtenerModeloporIdModelo(int idModelo)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = queryObtenerPorId(idModelo);
            MJ_Cat_Modelos catmodelo = new MJ_Cat_Modelos();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(dt);

                int resultadosEncontrados = dt.Rows.Count;

                if (dt != null && resultadosEncontrados == 1)
                {
                    DataRow row = dt.Rows[0];
                    catmodelo.IdModelo = validaNullables.intd(row, "Id_Modelo");
                    // Descripcion goes through stringd here but through stringv in both list
                    // methods.
                    catmodelo.Descripcion = validaNullables.stringd(row, "Descripcion");
                    catmodelo.IdMarca = validaNullables.intd(row, "Id_Marca");
                }
                else if (resultadosEncontrados > 1)
                {
                    return null;
                }
                else if (resultadosEncontrados < 1)
                {
                    return null;
                }
                return catmodelo;
            }
            catch
            {
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor queryCreator = new CreaQueryObtenerPor();
            return queryCreator.setQuery("[dbo].[cat_Modelos]", "Id_Modelo", Id);
        }

        /// <summary>
        /// Filters on the Id_Marca column rather than on the key Id_Modelo, so several rows can
        /// match.
        /// </summary>
        private string querySelectAllPorIdMarca(int idMarca)
        {
            CreaQuerySelectAllWhere queryCreator = new CreaQuerySelectAllWhere();
            return queryCreator.setQuery("[dbo].[cat_Modelos]", "Id_Marca", idMarca);
        }

        private string queryAgregar(MJ_Cat_Modelos mj_cat_modelos)
        {
            CreaQueryInsert queryCreator = new CreaQueryInsert();
            StringBuilder query = new StringBuilder();

            query.Append(queryCreator.SetStart("[dbo].[cat_Modelos]"));
            query.Append(queryCreator.setInt(mj_cat_modelos.IdModelo, false, true));
            query.Append(queryCreator.setString(mj_cat_modelos.Descripcion, false, false));
            // Id_Marca is the last value and takes the (true, false) flags, while Id_Modelo comes
            // first with (false, true).
            query.Append(queryCreator.setInt(mj_cat_modelos.IdMarca, true, false));

            query.Append(queryCreator.setEnd());

            return query.ToString();
        }

        private string queryActualizar(MJ_Cat_Modelos mj_cat_modelos)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate queryCreator = new CreaQueryUpdate();

            query.Append(queryCreator.setStart("[dbo].[cat_Modelos] ", false));
            query.Append(queryCreator.setInt("Id_Modelo", mj_cat_modelos.IdModelo, false, true));
            query.Append(queryCreator.setString("Descripcion", mj_cat_modelos.Descripcion, false, false));
            query.Append(queryCreator.setInt("Id_Marca", mj_cat_modelos.IdMarca, true, false));

            // The WHERE uses the same Id_Modelo that the SET list writes, so the key stays
            // unchanged.
            query.Append(queryCreator.setWhere("Id_Modelo", mj_cat_modelos.IdModelo));

            return query.ToString();
        }

        private string querySelectAll()
        {
            CreaQuerySelect queryCreator = new CreaQuerySelect();
            return queryCreator.setQuery("[dbo].[cat_Modelos]");
        }
    }
}
