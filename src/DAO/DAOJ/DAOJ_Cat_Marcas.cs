/*
 * Reads and writes the [dbo].[Cat_Marcas] table, whose rows hold Id_Marca and Descripcion and are
 * mapped to MJ_Cat_Marcas. Each public method opens its own connection from DataAccessManager and
 * gets its SQL text from a private query* builder. It then runs that text and closes the
 * connection in finally, so a failed statement still releases it. Unlike DAOJ_Cat_GrupoEmpresas,
 * this class implements no interface and has no delete method.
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
	public class DAOJ_Cat_Marcas
    {

        /// <summary>
        /// Inserts Id_Marca and then Descripcion. As with the other writes, ExecuteNonQuery needs
        /// the connection to be open already.
        /// </summary>
        public void agregar(MJ_Cat_Marcas mj_cat_marcas)
        {
            //Obtiene una nueva conexion
            SqlConnection connection = new DataAccessManager().GetConnection1();

            string query = queryAgregar(mj_cat_marcas);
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
        /// Updates Descripcion of the row with the record's IdMarca. The affected-row count is
        /// ignored, so a missing IdMarca updates nothing and raises no error.
        /// </summary>
        public void actualizar(MJ_Cat_Marcas mj_cat_marcas)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();

            string query = queryActualizar(mj_cat_marcas);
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
        /// Returns all rows of the table. An empty table gives an empty list, not null.
        /// </summary>
        public List<MJ_Cat_Marcas> lista()
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Marcas> listaC = new List<MJ_Cat_Marcas>();
            MJ_Cat_Marcas catmarca;
            ValidaNullables validaNullables = new ValidaNullables();

            string query = querySelectAll();

            try
            {
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(table);
                foreach (DataRow row in table.Rows)
                {
                    catmarca = new MJ_Cat_Marcas();

                    catmarca.IdMarca = validaNullables.intd(row, "Id_Marca");
                    // Descripcion is read with stringv here but with stringd in
                    // obtenerMarcaporIdMarca, so the list and the single lookup use different
                    // ValidaNullables helpers for the same column.
                    catmarca.Descripcion = validaNullables.stringv(row, "Descripcion");

                    listaC.Add(catmarca);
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
        /// Exactly one matching row gives a filled MJ_Cat_Marcas. Zero rows or more than one return
        /// null; for example, an unknown idMarca returns null.
        /// </summary>
        public MJ_Cat_Marcas obtenerMarcaporIdMarca(int idMarca)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = queryObtenerPorId(idMarca);
            MJ_Cat_Marcas catmarca = new MJ_Cat_Marcas();
            ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                adapter.Fill(dt);

                int resultadosEncontrados = dt.Rows.Count;

                if (dt != null && resultadosEncontrados == 1)
                {
                    DataRow row = dt.Rows[0];
                    catmarca.IdMarca = validaNullables.intd(row, "Id_Marca");
                    catmarca.Descripcion = validaNullables.stringd(row, "Descripcion");
                }
                else if (resultadosEncontrados > 1)
                {
                    return null;
                }
                else if (resultadosEncontrados < 1)
                {
                    return null;
                }
                return catmarca;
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
            return queryCreator.setQuery("[dbo].[Cat_Marcas]", "Id_Marca", Id);
        }

        private string queryAgregar(MJ_Cat_Marcas mj_cat_marcas)
        {
            CreaQueryInsert queryCreator = new CreaQueryInsert();
            StringBuilder query = new StringBuilder();

            query.Append(queryCreator.SetStart("[dbo].[Cat_Marcas]"));
            // The insert is positional: IdMarca takes the first-value flags and Descripcion the
            // last-value flags. A third column would need to take the (true, false) pair itself.
            query.Append(queryCreator.setInt(mj_cat_marcas.IdMarca, false, true));
            query.Append(queryCreator.setString(mj_cat_marcas.Descripcion, true, false));
            query.Append(queryCreator.setEnd());

            return query.ToString();
        }

        private string queryActualizar(MJ_Cat_Marcas mj_cat_marcas)
        {
            StringBuilder query = new StringBuilder();
            CreaQueryUpdate queryCreator = new CreaQueryUpdate();

            query.Append(queryCreator.setStart("[dbo].[Cat_Marcas] ", false));
            query.Append(queryCreator.setInt("Id_Marca", mj_cat_marcas.IdMarca, false, true));
            query.Append(queryCreator.setString("Descripcion", mj_cat_marcas.Descripcion, true, false));

            // The WHERE matches the same Id_Marca that the SET list writes, so the key itself
            // never changes.
            query.Append(queryCreator.setWhere("Id_Marca", mj_cat_marcas.IdMarca));

            return query.ToString();
        }

        private string querySelectAll()
        {
            CreaQuerySelect queryCreator = new CreaQuerySelect();
            return queryCreator.setQuery("[dbo].[Cat_Marcas]");
        }
    }
}
