/*
 * Reads the v_VistaV188Detalle view into MJV_V188_Detalle models, either all rows or the rows
 * filtered by idPrestadora, id_OC or idDL. Every public method takes its SQL from a private helper
 * and fills a DataTable through SqlDataAdapter on its own DataAccessManager connection. It then
 * builds one model per row with ValidaNullables helpers and closes the connection in a finally. No
 * state is kept between calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using DAO.DAOJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields, so one instance can be reused for any sequence of calls.
    /// </summary>
    public class DAOJ_VW_V188_Detalle
    {
        /// <summary>
        /// Maps only seven columns: Fechainstalacion and IdPrestadora are not read, so they keep
        /// their defaults in the returned models. An empty view gives an empty list.
        /// </summary>
        public List<MJV_V188_Detalle> lista()
        {
            // Fill opens the closed connection and closes it after filling; the finally also
            // closes it if converting a row throws.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188_Detalle> lista = new List<MJV_V188_Detalle>();
            MJV_V188_Detalle model;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAll();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    model = new MJV_V188_Detalle();
                    model.Id_logs = validaNullables.intd(row, "Id_Logs");
                    // Here the serial number comes from a column named Medidor, while the three
                    // filtered readers read Serie_Medidor. A change to either column name
                    // therefore affects different methods.
                    model.Serie_medidor = validaNullables.stringd(row, "Medidor");
                    model.Marca = validaNullables.stringd(row, "Marca");
                    model.Modelo = validaNullables.stringd(row, "Modelo");
                    model.Diametro = validaNullables.stringd(row, "Diametro");
                    model.IdOc = validaNullables.intd(row, "Id_Oc");
                    model.IdDL = validaNullables.intv(row, "IdDL");

                    lista.Add(model);
                }
                return lista;
            }
            catch
            {
                // The catch only rethrows the original exception; the finally still runs.
                throw;
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Returns the rows whose idPrestadora matches and reads nine columns, including the
        /// installation date.
        /// </summary>
        public List<MJV_V188_Detalle> listaporIdPrestadora(int idPrestadora)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188_Detalle> lista = new List<MJV_V188_Detalle>();
            MJV_V188_Detalle model;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllPorIdPrestadora(idPrestadora);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    model = new MJV_V188_Detalle();
                    model.Id_logs = validaNullables.intd(row, "Id_Logs");
                    model.Serie_medidor = validaNullables.stringd(row, "Serie_Medidor");
                    model.Marca = validaNullables.stringd(row, "Marca");
                    model.Modelo = validaNullables.stringd(row, "Modelo");
                    model.Diametro = validaNullables.stringd(row, "Diametro");
                    model.Fechainstalacion = validaNullables.dateTimev(row, "FechaInstalacion");
                    // idPrestadora is read with intd here but with intv in listaporIdOC and
                    // listaporIdDL, so the conversion used for this column depends on the method.
                    model.IdPrestadora = validaNullables.intd(row, "idPrestadora");
                    model.IdOc = validaNullables.intd(row, "Id_Oc");
                    model.IdDL = validaNullables.intv(row, "IdDL");
                    lista.Add(model);
                }
                return lista;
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
        /// Returns the rows whose id_OC column equals IdOC.
        /// </summary>
        public List<MJV_V188_Detalle> listaporIdOC(int IdOC)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188_Detalle> lista = new List<MJV_V188_Detalle>();
            MJV_V188_Detalle model;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllPorIdOC(IdOC);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    model = new MJV_V188_Detalle();
                    model.Id_logs = validaNullables.intd(row, "Id_Logs");
                    model.Serie_medidor = validaNullables.stringd(row, "Serie_Medidor");
                    model.Marca = validaNullables.stringd(row, "Marca");
                    model.Modelo = validaNullables.stringd(row, "Modelo");
                    model.Diametro = validaNullables.stringd(row, "Diametro");
                    model.Fechainstalacion = validaNullables.dateTimev(row, "FechaInstalacion");
                    model.IdPrestadora = validaNullables.intv(row, "idPrestadora");
                    model.IdOc = validaNullables.intd(row, "Id_Oc");
                    // In this method only, IdDL is looked up under the name IdDl. A DataTable
                    // column lookup falls back to a case-insensitive match when no exact name
                    // exists and only one column matches.
                    model.IdDL = validaNullables.intv(row, "IdDl");
                    lista.Add(model);
                }
                return lista;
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
        /// Returns the rows whose idDL column equals IdDL.
        /// </summary>
        public List<MJV_V188_Detalle> listaporIdDL(int IdDL)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188_Detalle> lista = new List<MJV_V188_Detalle>();
            MJV_V188_Detalle model;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllPorIdDL(IdDL);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    model = new MJV_V188_Detalle();
                    model.Id_logs = validaNullables.intd(row, "Id_Logs");
                    model.Serie_medidor = validaNullables.stringd(row, "Serie_Medidor");
                    model.Marca = validaNullables.stringd(row, "Marca");
                    model.Modelo = validaNullables.stringd(row, "Modelo");
                    model.Diametro = validaNullables.stringd(row, "Diametro");
                    model.Fechainstalacion = validaNullables.dateTimev(row, "FechaInstalacion");
                    model.IdPrestadora = validaNullables.intv(row, "idPrestadora");
                    model.IdOc = validaNullables.intd(row, "Id_Oc");
                    model.IdDL = validaNullables.intv(row, "IdDL");
                    lista.Add(model);
                }

                return lista;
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
        /// Builds the unfiltered query through CreaQuerySelect from the view name alone.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect CreaQuerySelect = new CreaQuerySelect();
            return CreaQuerySelect.setQuery("[dbo].[v_VistaV188Detalle]");
        }
        /// <summary>
        /// The filtered helpers pass the view name, a column name and an int to
        /// CreaQuerySelectAllWhere.setQuery, so the column text must exist in the view.
        /// </summary>
        private string querySelectAllPorIdPrestadora(int idPrestadora)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[v_VistaV188Detalle]", "idPrestadora", idPrestadora);
        }
        private string querySelectAllPorIdOC(int IdOC)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[v_VistaV188Detalle]", "id_OC", IdOC);
        }

        private string querySelectAllPorIdDL(int idDL)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[v_VistaV188Detalle]", "idDL", idDL);
        }
    }
}
