/*
 * Maps the [dbo].[VolumenCalculado] table, keyed by ID_LOGS, to MJ_VolumenCalculado objects with
 * insert, update, single-row lookup, delete, filtered list and paged list operations. Each public
 * method gets its own connection from DataAccessManager, takes its SQL from a private helper, runs
 * it and closes the connection in finally, so calls share nothing. Insert and update bind the same
 * nineteen named parameters through agregarParametros; lookup, delete and list queries come from
 * the CreaQuery* builders. All four read methods copy the same nineteen columns into a new model
 * per row. Changing a column therefore means editing each of them, the insert and update text, and
 * agregarParametros.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    /// <summary>
    /// Keeps no fields; every call builds its own connection, query builder and ValidaNullables.
    /// </summary>
    public class DAOJ_VolumenCalculado : IDAOJ_VolumenCalculado
    {
        public void agregar(MJ_VolumenCalculado mj_volumencalculado)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            string cmdQuery = queryAgregar(mj_volumencalculado);
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdQuery, cnn);
                agregarParametros(cmd, mj_volumencalculado);
                // Needs the connection from GetConnection1 to be open already, because
                // ExecuteNonQuery does not open it and this method never calls Open.
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs whether the insert succeeds or throws, so the connection is always closed
                // and any exception still reaches the caller.
                cnn.Close();
            }
        }
        /// <summary>
        /// Overwrites all nineteen columns of the row whose ID_LOGS equals the model's Id_logs.
        /// Every column is replaced, so a model with only some properties set writes its other
        /// values as well, with null properties becoming NULL. An ID_LOGS that matches no row
        /// changes nothing and raises no error.
        /// </summary>
        public void actualizar(MJ_VolumenCalculado mj_volumencalculado)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            string cmdQuery = queryActualizar(mj_volumencalculado);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdQuery, cnn);
            // The same helper that binds the insert supplies the values here, so both statements
            // must keep using the same placeholder names.
            agregarParametros(cmd, mj_volumencalculado);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Returns every row of the table, one model per row; an empty table gives an empty list,
        /// never null.
        /// </summary>
        public System.Collections.Generic.List<MJ_VolumenCalculado> lista()
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_VolumenCalculado> lista_volumencalculado = new System.Collections.Generic.List<MJ_VolumenCalculado>();
            MJ_VolumenCalculado o;
            ValidaNullables valida = new ValidaNullables();
            string cmdQuery = querySelectAll();
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                // Fill opens a closed connection itself and reads every row into the DataTable
                // before any mapping starts.
                da.Fill(dt);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    o = new MJ_VolumenCalculado();
                    // ValidaNullables reads each column by name, so these names must match what
                    // the select returns. The same nineteen reads appear in obtenerPorID_LOGS and
                    // both listaPorID_LOGS overloads and must be kept in step with them.
                    o.Id_logs = valida.intd(dr, "Id_Logs");
                    o.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    o.Mes = valida.intd(dr, "Mes");
                    o.Anio = valida.intd(dr, "Anio");
                    o.Consumo = valida.intv(dr, "Consumo");
                    o.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                    o.Nom_acui = valida.stringd(dr, "Nom_Acui");
                    o.Id_oc = valida.intv(dr, "Id_Oc");
                    o.Nom_oc = valida.stringd(dr, "Nom_Oc");
                    o.Clave = valida.stringd(dr, "Clave");
                    o.Id_dl = valida.intv(dr, "Id_Dl");
                    o.Id_acuifero = valida.stringd(dr, "Id_Acuifero");
                    o.Clv_edo = valida.stringd(dr, "Clv_Edo");
                    o.Estado = valida.stringd(dr, "Estado");
                    o.Nocalcular = valida.intv(dr, "Nocalcular");
                    // The three Concesionado_Men_* columns go through floatv, the numeric ids and
                    // counters through intd or intv, and the text columns through stringd. The
                    // reader used for each column must suit the type of its model property.
                    o.Concesionado_men_rha = valida.floatv(dr, "Concesionado_Men_Rha");
                    o.Concesionado_men_acui = valida.floatv(dr, "Concesionado_Men_Acui");
                    o.Concesionado_men_nal = valida.floatv(dr, "Concesionado_Men_Nal");
                    o.Idprestadora = valida.intv(dr, "Idprestadora");
                    lista_volumencalculado.Add(o);
                }
                return lista_volumencalculado;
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
        /// Returns a filled model only when exactly one row has this ID_LOGS; no row or more than
        /// one row gives null. For example, three rows sharing one ID_LOGS make cuantos 3, and the
        /// second branch returns null.
        /// </summary>
        public MJ_VolumenCalculado obtenerPorID_LOGS(int ID_LOGS)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Data.DataTable dt = new System.Data.DataTable();
            string cmdQuery = queryObtenerPorID_LOGS(ID_LOGS);
            // Created before the query so the single-row branch can fill it in place; the other
            // branches discard it.
            MJ_VolumenCalculado mj_volumencalculado = new MJ_VolumenCalculado();
            ValidaNullables valida = new ValidaNullables();
            try
            {
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                da.Fill(dt);
                // cuantos is the number of rows Fill loaded, and the branches below handle exactly
                // 1, more than 1, and 0.
                int cuantos = dt.Rows.Count;
                if (dt != null && cuantos == 1)
                {
                    System.Data.DataRow dr = dt.Rows[0]; //obtiene renglon unico
                    mj_volumencalculado.Id_logs = valida.intd(dr, "Id_Logs");
                    mj_volumencalculado.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    mj_volumencalculado.Mes = valida.intd(dr, "Mes");
                    mj_volumencalculado.Anio = valida.intd(dr, "Anio");
                    mj_volumencalculado.Consumo = valida.intv(dr, "Consumo");
                    mj_volumencalculado.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                    mj_volumencalculado.Nom_acui = valida.stringd(dr, "Nom_Acui");
                    mj_volumencalculado.Id_oc = valida.intv(dr, "Id_Oc");
                    mj_volumencalculado.Nom_oc = valida.stringd(dr, "Nom_Oc");
                    mj_volumencalculado.Clave = valida.stringd(dr, "Clave");
                    mj_volumencalculado.Id_dl = valida.intv(dr, "Id_Dl");
                    mj_volumencalculado.Id_acuifero = valida.stringd(dr, "Id_Acuifero");
                    mj_volumencalculado.Clv_edo = valida.stringd(dr, "Clv_Edo");
                    mj_volumencalculado.Estado = valida.stringd(dr, "Estado");
                    mj_volumencalculado.Nocalcular = valida.intv(dr, "Nocalcular");
                    mj_volumencalculado.Concesionado_men_rha = valida.floatv(dr, "Concesionado_Men_Rha");
                    mj_volumencalculado.Concesionado_men_acui = valida.floatv(dr, "Concesionado_Men_Acui");
                    mj_volumencalculado.Concesionado_men_nal = valida.floatv(dr, "Concesionado_Men_Nal");
                    mj_volumencalculado.Idprestadora = valida.intv(dr, "Idprestadora");
                }
                else if (cuantos > 1)
                {
                    //Many records
                    return null;
                }
                else if (cuantos < 1)
                {
                    //there is no record
                    return null;
                }
                // Reached only from the single-row branch, because the other two branches have
                // already returned.
                return mj_volumencalculado;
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
        /// Deletes by ID_LOGS using the statement from CreaQueryEliminar. The affected-row count is
        /// discarded, so an ID_LOGS with no row finishes without error.
        /// </summary>
        public void eliminarPorID_LOGS(int ID_LOGS)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            string cmdQuery = queryElimnarPorID_LOGS(ID_LOGS);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdQuery, cnn);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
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
        /// Returns every row with this ID_LOGS, so duplicates appear as several entries rather than
        /// the null that obtenerPorID_LOGS returns; no match gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<MJ_VolumenCalculado> listaPorID_LOGS(int ID_LOGS)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_VolumenCalculado> lista_volumencalculado = new System.Collections.Generic.List<MJ_VolumenCalculado>();
            MJ_VolumenCalculado o;
            ValidaNullables valida = new ValidaNullables();
            string cmdQuery = querySelectAllPorID_LOGS(ID_LOGS);
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                da.Fill(dt);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    o = new MJ_VolumenCalculado();
                    o.Id_logs = valida.intd(dr, "Id_Logs");
                    o.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    o.Mes = valida.intd(dr, "Mes");
                    o.Anio = valida.intd(dr, "Anio");
                    o.Consumo = valida.intv(dr, "Consumo");
                    o.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                    o.Nom_acui = valida.stringd(dr, "Nom_Acui");
                    o.Id_oc = valida.intv(dr, "Id_Oc");
                    o.Nom_oc = valida.stringd(dr, "Nom_Oc");
                    o.Clave = valida.stringd(dr, "Clave");
                    o.Id_dl = valida.intv(dr, "Id_Dl");
                    o.Id_acuifero = valida.stringd(dr, "Id_Acuifero");
                    o.Clv_edo = valida.stringd(dr, "Clv_Edo");
                    o.Estado = valida.stringd(dr, "Estado");
                    o.Nocalcular = valida.intv(dr, "Nocalcular");
                    o.Concesionado_men_rha = valida.floatv(dr, "Concesionado_Men_Rha");
                    o.Concesionado_men_acui = valida.floatv(dr, "Concesionado_Men_Acui");
                    o.Concesionado_men_nal = valida.floatv(dr, "Concesionado_Men_Nal");
                    o.Idprestadora = valida.intv(dr, "Idprestadora");
                    lista_volumencalculado.Add(o);
                }
                return lista_volumencalculado;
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
        /// Despite its name, this overload does not filter by an id. filaInicio and filaFin go to
        /// CreaQuerySelectPaginado together with ID_LOGS as the column name, and how the bounds are
        /// applied is decided there. Rows are mapped exactly as in lista.
        /// </summary>
        public System.Collections.Generic.List<MJ_VolumenCalculado> listaPorID_LOGS(int filaInicio, int filaFin)
        {
            System.Data.SqlClient.SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            System.Collections.Generic.List<MJ_VolumenCalculado> lista_volumencalculado = new System.Collections.Generic.List<MJ_VolumenCalculado>();
            MJ_VolumenCalculado o;
            ValidaNullables valida = new ValidaNullables();
            string cmdQuery = querySelectAllPaginadoPorID_LOGS(filaInicio, filaFin);
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdQuery, cnn);
                da.Fill(dt);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    o = new MJ_VolumenCalculado();
                    o.Id_logs = valida.intd(dr, "Id_Logs");
                    o.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                    o.Mes = valida.intd(dr, "Mes");
                    o.Anio = valida.intd(dr, "Anio");
                    o.Consumo = valida.intv(dr, "Consumo");
                    o.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                    o.Nom_acui = valida.stringd(dr, "Nom_Acui");
                    o.Id_oc = valida.intv(dr, "Id_Oc");
                    o.Nom_oc = valida.stringd(dr, "Nom_Oc");
                    o.Clave = valida.stringd(dr, "Clave");
                    o.Id_dl = valida.intv(dr, "Id_Dl");
                    o.Id_acuifero = valida.stringd(dr, "Id_Acuifero");
                    o.Clv_edo = valida.stringd(dr, "Clv_Edo");
                    o.Estado = valida.stringd(dr, "Estado");
                    o.Nocalcular = valida.intv(dr, "Nocalcular");
                    o.Concesionado_men_rha = valida.floatv(dr, "Concesionado_Men_Rha");
                    o.Concesionado_men_acui = valida.floatv(dr, "Concesionado_Men_Acui");
                    o.Concesionado_men_nal = valida.floatv(dr, "Concesionado_Men_Nal");
                    o.Idprestadora = valida.intv(dr, "Idprestadora");
                    lista_volumencalculado.Add(o);
                }
                return lista_volumencalculado;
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
        /// The model argument is not read; values come only from agregarParametros, which must add
        /// one parameter for each placeholder written here.
        /// </summary>
        private string queryAgregar(MJ_VolumenCalculado mj_volumencalculado)
        {
            System.Text.StringBuilder sb_query = new System.Text.StringBuilder();
            sb_query.Append("INSERT INTO [dbo].[VolumenCalculado] VALUES (");
            // The order of placeholders across these three appends fixes which table column each
            // value lands in, because the INSERT gives no column list.
            sb_query.Append("@ID_LOGS, @SERIE_MEDIDOR, @MES, @ANIO, @CONSUMO, @ID_APROVECHAMIENTO, @NOM_ACUI, ");
            sb_query.Append("@ID_OC, @NOM_OC, @CLAVE, @ID_DL, @ID_ACUIFERO, @CLV_EDO, @ESTADO, @NOCALCULAR, ");
            sb_query.Append("@CONCESIONADO_MEN_RHA, @CONCESIONADO_MEN_ACUI, @CONCESIONADO_MEN_NAL, @idPrestadora");
            sb_query.Append(")");
            return sb_query.ToString();
        }
        private void agregarParametros(System.Data.SqlClient.SqlCommand cmd, MJ_VolumenCalculado m)
        {
            // The (object) cast boxes each property before ??, so only a property whose value is
            // null becomes DBNull.Value; a non-nullable number is always sent as its own value,
            // zero included.
            cmd.Parameters.AddWithValue("@ID_LOGS", (object)m.Id_logs ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@SERIE_MEDIDOR", (object)m.Serie_medidor ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@MES", (object)m.Mes ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ANIO", (object)m.Anio ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@CONSUMO", (object)m.Consumo ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ID_APROVECHAMIENTO", (object)m.Id_aprovechamiento ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@NOM_ACUI", (object)m.Nom_acui ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ID_OC", (object)m.Id_oc ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@NOM_OC", (object)m.Nom_oc ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@CLAVE", (object)m.Clave ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ID_DL", (object)m.Id_dl ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ID_ACUIFERO", (object)m.Id_acuifero ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@CLV_EDO", (object)m.Clv_edo ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ESTADO", (object)m.Estado ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@NOCALCULAR", (object)m.Nocalcular ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@CONCESIONADO_MEN_RHA", (object)m.Concesionado_men_rha ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@CONCESIONADO_MEN_ACUI", (object)m.Concesionado_men_acui ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@CONCESIONADO_MEN_NAL", (object)m.Concesionado_men_nal ?? System.DBNull.Value);
            // @idPrestadora is the only placeholder not written in capitals, and its spelling must
            // match the one used in queryAgregar and queryActualizar.
            cmd.Parameters.AddWithValue("@idPrestadora", (object)m.Idprestadora ?? System.DBNull.Value);
        }
        private string queryActualizar(MJ_VolumenCalculado mj_volumencalculado)
        {
            System.Text.StringBuilder stbQuery = new System.Text.StringBuilder();
            stbQuery.Append("UPDATE [dbo].[VolumenCalculado] SET ");
            // ID_LOGS is both set from @ID_LOGS and filtered by it in the WHERE clause below, so
            // it is written back with the value it already has.
            stbQuery.Append("ID_LOGS = @ID_LOGS, ");
            stbQuery.Append("SERIE_MEDIDOR = @SERIE_MEDIDOR, ");
            stbQuery.Append("MES = @MES, ");
            stbQuery.Append("ANIO = @ANIO, ");
            stbQuery.Append("CONSUMO = @CONSUMO, ");
            stbQuery.Append("ID_APROVECHAMIENTO = @ID_APROVECHAMIENTO, ");
            stbQuery.Append("NOM_ACUI = @NOM_ACUI, ");
            stbQuery.Append("ID_OC = @ID_OC, ");
            stbQuery.Append("NOM_OC = @NOM_OC, ");
            stbQuery.Append("CLAVE = @CLAVE, ");
            stbQuery.Append("ID_DL = @ID_DL, ");
            stbQuery.Append("ID_ACUIFERO = @ID_ACUIFERO, ");
            stbQuery.Append("CLV_EDO = @CLV_EDO, ");
            stbQuery.Append("ESTADO = @ESTADO, ");
            stbQuery.Append("NOCALCULAR = @NOCALCULAR, ");
            stbQuery.Append("CONCESIONADO_MEN_RHA = @CONCESIONADO_MEN_RHA, ");
            stbQuery.Append("CONCESIONADO_MEN_ACUI = @CONCESIONADO_MEN_ACUI, ");
            stbQuery.Append("CONCESIONADO_MEN_NAL = @CONCESIONADO_MEN_NAL, ");
            // The last SET item has no trailing comma, and the WHERE text starts with a space so
            // the two join correctly.
            stbQuery.Append("idPrestadora = @idPrestadora");
            stbQuery.Append(" WHERE ID_LOGS = @ID_LOGS");
            return stbQuery.ToString();
        }
        /// <summary>
        /// The lookup, delete and filtered-list helpers all pass the same table name and ID_LOGS
        /// column to their builders, so renaming either means editing each of them.
        /// </summary>
        private string queryObtenerPorID_LOGS(int ID_LOGS)
        {
            CreaQueryObtenerPor crea = new CreaQueryObtenerPor();
            return crea.setQuery("[dbo].[VolumenCalculado]", "ID_LOGS", ID_LOGS);
        }
        /// <summary>
        /// The table name is the only input; which columns come back is decided by CreaQuerySelect,
        /// and the mapping in lista depends on those names.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect crea = new CreaQuerySelect();
            return crea.setQuery("[dbo].[VolumenCalculado]");
        }
        private string queryElimnarPorID_LOGS(int ID_LOGS)
        {
            CreaQueryEliminar crea = new CreaQueryEliminar();
            return crea.setQuery("[dbo].[VolumenCalculado]", "ID_LOGS", ID_LOGS);
        }
        private string querySelectAllPorID_LOGS(int ID_LOGS)
        {
            CreaQuerySelectAllWhere crea = new CreaQuerySelectAllWhere();
            return crea.setQuery("[dbo].[VolumenCalculado]", "ID_LOGS", ID_LOGS);
        }
        /// <summary>
        /// Passes ID_LOGS as the column name together with the two row bounds used by the paged
        /// listaPorID_LOGS overload.
        /// </summary>
        private string querySelectAllPaginadoPorID_LOGS(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado crea = new CreaQuerySelectPaginado();
            return crea.setQuery("[dbo].[VolumenCalculado]", "ID_LOGS", filaInicio, filaFin);
        }
    }
}
