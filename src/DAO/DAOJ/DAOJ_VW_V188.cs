/*
 * Reads the v_VistaV188 view into MJV_V188 models, either all rows or only the rows filtered by
 * idPrestadora, id_OC or idDL. Each public method pairs with a private helper that returns its SQL
 * text. The method fills a DataTable through a SqlDataAdapter on a connection from
 * DataAccessManager, then converts each row field by field with ValidaNullables. The methods share
 * no state and each opens and closes its own connection, so call order does not matter.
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
    /// Has no fields, so an instance carries nothing from one call to the next.
    /// </summary>
    public class DAOJ_VW_V188
    {
        /// <summary>
        /// Returns every row of the view as one model per row, or an empty list when the view is
        /// empty. Unlike the filtered readers, it does not read idPrestadora, so IdPrestadora keeps
        /// its default on these models.
        /// </summary>
        public List<MJV_V188> lista()
        {
            // Fill opens this connection if it is closed and closes it again afterward; the
            // finally Close covers the case where converting a row throws.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188> lista = new List<MJV_V188>();
            MJV_V188 ModeloV;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAll();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    ModeloV = new MJV_V188();
                    // Column names such as Serie_Medidor must match the view's columns. Each of
                    // the four readers repeats this mapping, so a renamed column has to be changed
                    // in all of them.
                    ModeloV.Serie_medidor = validaNullables.stringd(row, "Serie_Medidor");
                    ModeloV.Id_logs = validaNullables.intd(row, "Id_Logs");
                    // Fecha_ap, Diagnostico, Fecha_solucion, Dias_T_T and IdDL are read with the
                    // v-suffixed helpers and the rest with the d-suffixed ones. Whichever helper
                    // is used must return a type the model property accepts.
                    ModeloV.Fecha_ap = validaNullables.dateTimev(row, "Fecha_Ap");
                    ModeloV.Tipo = validaNullables.stringd(row, "Tipo");
                    ModeloV.Tipo_falla = validaNullables.stringd(row, "Tipo_Falla");
                    ModeloV.Diagnostico = validaNullables.stringv(row, "Diagnostico");
                    ModeloV.Fecha_solucion = validaNullables.dateTimev(row, "Fecha_Solucion");
                    ModeloV.Dias_T_T = validaNullables.intv(row, "Dias_T_T");
                    ModeloV.IdOc = validaNullables.intd(row, "Id_Oc");
                    ModeloV.IdDL = validaNullables.intv(row, "IdDL");
                    lista.Add(ModeloV);
                }
                return lista;
            }
            catch
            {
                // The catch only rethrows the same exception with its stack; cleanup happens in
                // the finally.
                throw;
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Returns the rows whose idPrestadora equals the argument and also maps IdPrestadora; an
        /// id with no match gives an empty list.
        /// </summary>
        public List<MJV_V188> listaporIdPrestadora(int idPrestadora)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188> lista = new List<MJV_V188>();
            MJV_V188 ModeloV;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllPorIdPrestadora(idPrestadora);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    ModeloV = new MJV_V188();
                    ModeloV.Serie_medidor = validaNullables.stringd(row, "Serie_Medidor");
                    ModeloV.Id_logs = validaNullables.intd(row, "Id_Logs");
                    ModeloV.Fecha_ap = validaNullables.dateTimev(row, "Fecha_Ap");
                    ModeloV.Tipo = validaNullables.stringd(row, "Tipo");
                    ModeloV.Tipo_falla = validaNullables.stringd(row, "Tipo_Falla");
                    ModeloV.Diagnostico = validaNullables.stringv(row, "Diagnostico");
                    ModeloV.Fecha_solucion = validaNullables.dateTimev(row, "Fecha_Solucion");
                    ModeloV.Dias_T_T = validaNullables.intv(row, "Dias_T_T");
                    ModeloV.IdPrestadora = validaNullables.intv(row, "idPrestadora");
                    ModeloV.IdOc = validaNullables.intd(row, "Id_Oc");
                    ModeloV.IdDL = validaNullables.intv(row, "IdDL");
                    lista.Add(ModeloV);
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
        /// Returns the rows whose id_OC column equals IdOC, mapped exactly as in
        /// listaporIdPrestadora.
        /// </summary>
        public List<MJV_V188> listaporIdOC(int IdOC)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188> lista = new List<MJV_V188>();
            MJV_V188 ModeloV;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllPorIdOC(IdOC);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    ModeloV = new MJV_V188();
                    ModeloV.Serie_medidor = validaNullables.stringd(row, "Serie_Medidor");
                    ModeloV.Id_logs = validaNullables.intd(row, "Id_Logs");
                    ModeloV.Fecha_ap = validaNullables.dateTimev(row, "Fecha_Ap");
                    ModeloV.Tipo = validaNullables.stringd(row, "Tipo");
                    ModeloV.Tipo_falla = validaNullables.stringd(row, "Tipo_Falla");
                    ModeloV.Diagnostico = validaNullables.stringv(row, "Diagnostico");
                    ModeloV.Fecha_solucion = validaNullables.dateTimev(row, "Fecha_Solucion");
                    ModeloV.Dias_T_T = validaNullables.intv(row, "Dias_T_T");
                    ModeloV.IdPrestadora = validaNullables.intv(row, "idPrestadora");
                    ModeloV.IdOc = validaNullables.intd(row, "Id_Oc");
                    ModeloV.IdDL = validaNullables.intv(row, "IdDL");
                    lista.Add(ModeloV);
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
        /// Returns the rows whose idDL column equals IdDL, using the same mapping as the other
        /// filtered readers.
        /// </summary>
        public List<MJV_V188> listaporIdDL(int IdDL)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJV_V188> lista = new List<MJV_V188>();
            MJV_V188 ModeloV;
            ValidaNullables validaNullables = new ValidaNullables();
            string selectQuery = querySelectAllPorIdDL(IdDL);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectQuery, connection);
                adapter.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    ModeloV = new MJV_V188();
                    ModeloV.Serie_medidor = validaNullables.stringd(row, "Serie_Medidor");
                    ModeloV.Id_logs = validaNullables.intd(row, "Id_Logs");
                    ModeloV.Fecha_ap = validaNullables.dateTimev(row, "Fecha_Ap");
                    ModeloV.Tipo = validaNullables.stringd(row, "Tipo");
                    ModeloV.Tipo_falla = validaNullables.stringd(row, "Tipo_Falla");
                    ModeloV.Diagnostico = validaNullables.stringv(row, "Diagnostico");
                    ModeloV.Fecha_solucion = validaNullables.dateTimev(row, "Fecha_Solucion");
                    ModeloV.Dias_T_T = validaNullables.intv(row, "Dias_T_T");
                    ModeloV.IdPrestadora = validaNullables.intv(row, "idPrestadora");
                    ModeloV.IdOc = validaNullables.intd(row, "Id_Oc");
                    ModeloV.IdDL = validaNullables.intv(row, "IdDL");
                    lista.Add(ModeloV);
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
        /// Builds the query through CreaQuerySelect from the view name alone, with no filter column
        /// or value.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect CreaQuerySelect = new CreaQuerySelect();
            return CreaQuerySelect.setQuery("[dbo].[v_VistaV188]");
        }
        /// <summary>
        /// Each filtered helper passes the view name, a column name and an int to
        /// CreaQuerySelectAllWhere.setQuery, so the column text here must name a real column of the
        /// view.
        /// </summary>
        private string querySelectAllPorIdPrestadora(int idPrestadora)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[v_VistaV188]", "idPrestadora", idPrestadora);
        }
        /// <summary>
        /// The filter column is given as id_OC and passed unchanged to the builder.
        /// </summary>
        private string querySelectAllPorIdOC(int IdOC)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[v_VistaV188]", "id_OC", IdOC);
        }

        private string querySelectAllPorIdDL(int idDL)
        {
            CreaQuerySelectAllWhere querySelectAllWhere = new CreaQuerySelectAllWhere();
            return querySelectAllWhere.setQuery("[dbo].[v_VistaV188]", "idDL", idDL);
        }
    }
}
