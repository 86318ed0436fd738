/*
 * Reads and writes rows of the [dbo].[MedidoresNMX] table. Each public method builds SQL text
 * through a private helper in the querys region, runs it on its own connection from
 * DataAccessManager, and closes that connection in a finally block after success or a rethrown
 * exception. Reads map Id, Id_Log, Referencia, Medidor, IdPrestadora and NoUnidadTranmision into
 * MJ_MedidoresNMX through ValidaNullables, and the single-row lookups return null unless exactly
 * one row matches. Writes use ExecuteNonQuery, and obtieneMaximo_IDLog reads one value with
 * ExecuteScalar. No fields are held, so calls share no state.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System.Text;


namespace DAO.DAOJ
{
    public class DAOJ_MedidoresNMX
    {
        /// <summary>
        /// Inserts one meter row. ExecuteNonQuery needs an open connection and nothing here opens
        /// it, so the insert relies on GetConnection1 returning one that is already open.
        /// </summary>
        public void agregar(MJ_MedidoresNMX mj_master_medidoresNMX)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string queryAgregarMaster = queryAgregar(mj_master_medidoresNMX);
          
            try
            {
                SqlCommand command = new SqlCommand(queryAgregarMaster, conexion);
                command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Rewrites Id_Log, Referencia, Medidor, IdPrestadora and NoUnidadTranmision of the row
        /// whose ID equals the model's Id; Id itself is used only for matching. An Id that matches
        /// no row changes nothing and raises no error.
        /// </summary>
        public void actualizar(MJ_MedidoresNMX mj_master_medidoresNMX)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_master_medidoresNMX);
            SqlCommand command = new SqlCommand(query, conexion);
            try
            {
                command.ExecuteNonQuery();
            }
            catch 
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Changes only IdPrestadora, matched on ID_Log rather than ID, so every row sharing that
        /// Id_Log is updated. For example, two rows with Id_Log 7 both receive the new
        /// IdPrestadora.
        /// </summary>
        public void actualizarIdPrestadora(MJ_MedidoresNMX mj_master_medidoresNMX)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = queryActualizarIdPrestadora(mj_master_medidoresNMX);
            SqlCommand command = new SqlCommand(query, conexion);
            try
            {
                command.ExecuteNonQuery();
            }
            catch 
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns the value read by the maximum query as an int, or 0 when its text is empty.
        /// </summary>
        public int obtieneMaximo_IDLog()
        {
            int est = 0;
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string _est;
            DataTable dt = new DataTable();
            string query = queryObtieneMaximoID();
            try
            {
                SqlCommand command = new SqlCommand(query, conexion);
                // ExecuteScalar gives the first column of the first row. A DBNull result becomes
                // an empty string through ToString, which the check below leaves as est = 0. Text
                // that is not a whole number makes int.Parse throw, and the catch rethrows it.
                _est = command.ExecuteScalar().ToString();
                if (_est != "") est= int.Parse(_est);
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
            // regresamos el dato
		return est;
        }
        /// <summary>
        /// Returns the meters whose Id_Log does not appear among Master_UnidadMedicion.Id_Logs,
        /// mapped as in lista. No such meters gives an empty list.
        /// </summary>
        public List<MJ_MedidoresNMX> listaSinUnidaddeMedicion()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_MedidoresNMX> _lista = new List<MODELS.ModelosJ.MJ_MedidoresNMX>();
            MODELS.ModelosJ.MJ_MedidoresNMX _Master_Medidores;
            ValidaNullables _ValidaNullables = new ValidaNullables();
            string query = querySelectAll();
 	        // The filter is concatenated as raw text onto the select-all query. It works only
 	        // while querySelectAll returns a statement that a WHERE clause can directly follow;
 	        // the leading spaces keep it apart from the table name.
 	        query=query+"  where Id_Log not in (select Id_Logs from Master_UnidadMedicion )";

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    _Master_Medidores = new MJ_MedidoresNMX();
                    // The NoUnidadTranmision column is read into the UnidadTransmision property.
                    // The same six-column mapping is repeated in every read method, so a schema
                    // change must be made in each copy.
                    _Master_Medidores.Id = _ValidaNullables.intd(row, "Id");
                     _Master_Medidores.Id_log =  _ValidaNullables.intd(row, "Id_Log");
                     _Master_Medidores.Referencia  = _ValidaNullables.stringd(row, "Referencia");
                     _Master_Medidores.Medidor =   _ValidaNullables.stringd(row, "Medidor");
                    _Master_Medidores.IdPrestadora  = _ValidaNullables.intv(row, "IdPrestadora");
                    _Master_Medidores.UnidadTransmision  = _ValidaNullables.stringd(row, "NoUnidadTranmision");
                     _lista.Add(_Master_Medidores);
                }

                return _lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns every meter row. An empty table gives an empty list, never null.
        /// </summary>
        public List<MJ_MedidoresNMX> lista()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MODELS.ModelosJ.MJ_MedidoresNMX> _lista = new List<MODELS.ModelosJ.MJ_MedidoresNMX>();
            MODELS.ModelosJ.MJ_MedidoresNMX _Master_Medidores;
            ValidaNullables _ValidaNullables = new ValidaNullables();
            string query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                // Fill opens a closed connection on its own, so reads work whether or not
                // GetConnection1 opened it.
                adapter.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    _Master_Medidores = new MJ_MedidoresNMX();
                    _Master_Medidores.Id = _ValidaNullables.intd(row, "Id");
                    _Master_Medidores.Id_log = _ValidaNullables.intd(row, "Id_Log");
                    _Master_Medidores.Referencia = _ValidaNullables.stringd(row, "Referencia");
                    _Master_Medidores.Medidor = _ValidaNullables.stringd(row, "Medidor");
                    _Master_Medidores.IdPrestadora = _ValidaNullables.intv(row, "IdPrestadora");
                    _Master_Medidores.UnidadTransmision = _ValidaNullables.stringd(row, "NoUnidadTranmision");
                    _lista.Add(_Master_Medidores);
                }

                return _lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Looks up a meter by its Id column. Returns the filled model only for exactly one match,
        /// and null for none or several.
        /// </summary>
        public MJ_MedidoresNMX obtenePorId(int id)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = querySelectAllPorId(id);
            MJ_MedidoresNMX _Master_Medidores = new MJ_MedidoresNMX();
            ValidaNullables _ValidaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(dt);
                int numeroDeRegistros = dt.Rows.Count;
                // The model is created before the query and filled only in this branch, so success
                // returns that same instance.
                if (dt != null && numeroDeRegistros == 1)
                {
                    DataRow row = dt.Rows[0];
                    _Master_Medidores.Id = _ValidaNullables.intd(row, "Id");
                    _Master_Medidores.Id_log = _ValidaNullables.intd(row, "Id_Log");
                    _Master_Medidores.Referencia = _ValidaNullables.stringd(row, "Referencia");
                    _Master_Medidores.Medidor = _ValidaNullables.stringd(row, "Medidor");
                    _Master_Medidores.IdPrestadora = _ValidaNullables.intv(row, "IdPrestadora");
                    _Master_Medidores.UnidadTransmision = _ValidaNullables.stringd(row, "NoUnidadTranmision");
                }
                else
                {
                    if (numeroDeRegistros > 1) {
                        return null;
                    }
                    if (numeroDeRegistros < 1) {
                        return null;
                    }
                }
                return _Master_Medidores;

            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }
         
        /// <summary>
        /// Same single-row rule, keyed on Id_Log. Several rows sharing one Id_Log make this return
        /// null, the same result as no match.
        /// </summary>
        public MJ_MedidoresNMX obtenerPorIdLog(int idLog)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = querySelectAllPorIdLog(idLog);
            MJ_MedidoresNMX _Master_Medidores = new MJ_MedidoresNMX();
            ValidaNullables _ValidaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(dt);
                int numeroDeRegistros = dt.Rows.Count;
                if (dt != null && numeroDeRegistros == 1)
                {
                    DataRow row = dt.Rows[0];
                    _Master_Medidores.Id = _ValidaNullables.intd(row, "Id");
                    _Master_Medidores.Id_log = _ValidaNullables.intd(row, "Id_Log");
                    _Master_Medidores.Referencia = _ValidaNullables.stringd(row, "Referencia");
                    _Master_Medidores.Medidor = _ValidaNullables.stringd(row, "Medidor");
                    _Master_Medidores.IdPrestadora = _ValidaNullables.intv(row, "IdPrestadora");
                    _Master_Medidores.UnidadTransmision = _ValidaNullables.stringd(row, "NoUnidadTranmision");

                }
                else
                {
                    if (numeroDeRegistros > 1){
                        return null;
                    }
                    if (numeroDeRegistros < 1){
                        return null;
                    }
                }
                return _Master_Medidores;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Matches the argument against the medidor column; the string goes to the select-where
        /// builder unchanged. Two meters with the same serial text give null, just as no match
        /// does.
        /// </summary>
        public MJ_MedidoresNMX obtenerPorNoSerieMedidor(string NoSerie)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = querySelectAllPorNoSerieMedidor(NoSerie);
            MJ_MedidoresNMX _Master_Medidores = new MJ_MedidoresNMX();
            ValidaNullables _ValidaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(dt);
                int numeroDeRegistros = dt.Rows.Count;
                if (dt != null && numeroDeRegistros == 1)
                {
                    DataRow row = dt.Rows[0];
                    _Master_Medidores.Id = _ValidaNullables.intd(row, "Id");
                    _Master_Medidores.Id_log = _ValidaNullables.intd(row, "Id_Log");
                    _Master_Medidores.Referencia = _ValidaNullables.stringd(row, "Referencia");
                    _Master_Medidores.Medidor = _ValidaNullables.stringd(row, "Medidor");
                    _Master_Medidores.IdPrestadora = _ValidaNullables.intv(row, "IdPrestadora");
                    _Master_Medidores.UnidadTransmision = _ValidaNullables.stringd(row, "NoUnidadTranmision");
                }
                else
                {
                    if (numeroDeRegistros > 1){
                        return null;
                    }
                    if (numeroDeRegistros < 1){
                        return null;
                    }
                }
                return _Master_Medidores;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            } 
        }        


        #region querys

        /// <summary>
        /// Builds the insert from values only, so the Append order alone fixes each value's
        /// position. Id is the only value passed true as the third argument. UnidadTransmision, the
        /// last value before setEnd, is the only one passed true as the second.
        /// </summary>
        private string queryAgregar(MODELS.ModelosJ.MJ_MedidoresNMX mj_master_medidores)
        {
            CreaQueryInsert _CreaQueryInsert = new CreaQueryInsert();
            StringBuilder ResultadoQuery = new StringBuilder();
            ResultadoQuery.Append(_CreaQueryInsert.SetStart("[dbo].[MedidoresNMX]"));
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_medidores.Id,false, true));
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_medidores.Id_log,false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setString(mj_master_medidores.Referencia, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setString(mj_master_medidores.Medidor, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setInt(mj_master_medidores.IdPrestadora, false, false));
            ResultadoQuery.Append(_CreaQueryInsert.setString(mj_master_medidores.UnidadTransmision, true, false));
            ResultadoQuery.Append(_CreaQueryInsert.setEnd());
            return ResultadoQuery.ToString();
        }

        /// <summary>
        /// The SET list leaves out Id, which appears only in the WHERE. Columns are named
        /// explicitly, so their order in SET does not change the result.
        /// </summary>
        private string queryActualizar(MODELS.ModelosJ.MJ_MedidoresNMX mj_master_medidores)
        {
            StringBuilder ResultadoQuery = new StringBuilder();
            CreaQueryUpdate _CreaQueryUpdate = new CreaQueryUpdate();
            ResultadoQuery.Append(_CreaQueryUpdate.setStart("[dbo].[MedidoresNMX] ",false));
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("ID_Log", mj_master_medidores.Id_log, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setString("Referencia", mj_master_medidores.Referencia, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setString("Medidor", mj_master_medidores.Medidor, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("IdPrestadora", mj_master_medidores.IdPrestadora, false, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setString("NoUnidadTranmision", mj_master_medidores.UnidadTransmision, true, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setWhere("ID", mj_master_medidores.Id));
            return ResultadoQuery.ToString();
        }
        /// <summary>
        /// Single-column update. IdPrestadora is both the first and last SET entry, so it carries
        /// the true second flag that the last entry gets in the other updates.
        /// </summary>
        private string queryActualizarIdPrestadora(MODELS.ModelosJ.MJ_MedidoresNMX mj_master_medidores)
        {
            StringBuilder ResultadoQuery = new StringBuilder();
            CreaQueryUpdate _CreaQueryUpdate = new CreaQueryUpdate();
            ResultadoQuery.Append(_CreaQueryUpdate.setStart("[dbo].[MedidoresNMX] ", false));
            ResultadoQuery.Append(_CreaQueryUpdate.setInt("IdPrestadora", mj_master_medidores.IdPrestadora, true, false));
            ResultadoQuery.Append(_CreaQueryUpdate.setWhere("ID_Log", mj_master_medidores.Id_log));
            return ResultadoQuery.ToString();
        }

        /// <summary>
        /// Passes only the table and the IdPrestadora column to setQueryConUnSoloCampoNulo, with no
        /// comparison value.
        /// </summary>
        private string querySelectAllPorIdPrestadoraIsNull()
        {
            CreaQuerySelectAllWhere _CreaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return _CreaQuerySelectAllWhere.setQueryConUnSoloCampoNulo("[dbo].[MedidoresNMX]", "IdPrestadora");
        }

        /// <summary>
        /// The argument order here is column first, then table, the reverse of the other builders
        /// in this region.
        /// </summary>
        private string queryObtieneMaximoID()
        {
            CreaQueryObtieneMaximo _CreaQueryObtieneMaximo = new CreaQueryObtieneMaximo();
            return _CreaQueryObtieneMaximo.setQuery("ID_Log", "[dbo].[MedidoresNMX]");
        }
        
        /// <summary>
        /// Select-where text on Id_Log, used by obtenerPorIdLog.
        /// </summary>
        private string querySelectAllPorIdLog(int idLog)
        {
            CreaQuerySelectAllWhere _CreaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return _CreaQuerySelectAllWhere.setQuery("[dbo].[MedidoresNMX]", "Id_Log", idLog);
        }

        /// <summary>
        /// Select-where text that compares the medidor column to a string value, used by
        /// obtenerPorNoSerieMedidor.
        /// </summary>
        private string querySelectAllPorNoSerieMedidor(string medidor)
        {
            CreaQuerySelectAllWhere _CreaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return _CreaQuerySelectAllWhere.setQuery("[dbo].[MedidoresNMX]", "medidor", medidor);
        }

        /// <summary>
        /// Select-where text on Id, used by obtenePorId.
        /// </summary>
        private string querySelectAllPorId(int id)
        {
            CreaQuerySelectAllWhere _CreaQuerySelectAllWhere = new CreaQuerySelectAllWhere();
            return _CreaQuerySelectAllWhere.setQuery("[dbo].[MedidoresNMX]", "Id", id);
        }

        /// <summary>
        /// Unfiltered select on the table. listaSinUnidaddeMedicion appends its WHERE clause to
        /// this text, so the text must stay free of trailing clauses.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect _CreaQuerySelect = new CreaQuerySelect();
            return _CreaQuerySelect.setQuery("[dbo].[MedidoresNMX]");
        }

        #endregion
    }
}
