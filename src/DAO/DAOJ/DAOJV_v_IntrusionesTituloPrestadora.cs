/*
 * Reads and writes rows of [dbo].[v_IntrusionesTituloPrestadora], each mapped to an
 * MJV_V_IntrusionesTituloPrestadora with id, prestadora, aprovechamiento, status, anexo, titulo
 * and timestamp fields. Each public method pairs with a private builder in METODOSPri that turns
 * its arguments into SQL text through the CreaQuery helper classes, then runs that text on a new
 * connection from DataAccessManager. Reads fill a DataTable with SqlDataAdapter and copy each row
 * through ValidaNullables with one shared seven-column mapping. Writes run ExecuteNonQuery and
 * discard the affected-row count. No state is kept between calls, and each public method closes
 * its connection in finally.
 */
using System;
using System.Collections.Generic;
using MODELS.ModelosJ;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    public class DAOJV_v_IntrusionesTituloPrestadora
    {
        #region METODOS
        /// <summary>
        /// Metodo para agregar una Intrusion a un Titulo y Prestador
        /// </summary>
        /// <param name="mj_v_intrusionestituloprestadora">le pasa un MJV_v_IntrusionesTituloPrestadora preferentemente con los datos de la prestadora y el titulo</param>
        public void agregar(MJV_V_IntrusionesTituloPrestadora mj_v_intrusionestituloprestadora)
        {
            // Id is sent along with the other six fields, so the inserted row carries whatever Id
            // the caller put in the object.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = this.queryAgregar(mj_v_intrusionestituloprestadora);
            try
            {
                SqlCommand actualizar = new SqlCommand(query, conexion);
                // Unlike SqlDataAdapter.Fill, ExecuteNonQuery does not open the connection itself,
                // so this call depends on GetConnection1 handing back an already open connection.
                actualizar.ExecuteNonQuery();
                
               
            }
             catch
            {
                // The bare throw rethrows the same exception, and the finally block still closes
                // the connection before it reaches the caller.
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }
        /// <summary>
        /// Actualiza un registro con la llave primaria, por lo tanto necesitas el Id
        /// </summary>
        public void actualizar(MJV_V_IntrusionesTituloPrestadora mj_v_intrusionestituloprestadora)
        {
            // Rewrites all seven fields of the row whose id equals the argument's Id. If no row
            // has that Id, ExecuteNonQuery changes zero rows, and because that count is dropped
            // the caller sees no error and cannot tell a miss from a match.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = this.queryActualizar(mj_v_intrusionestituloprestadora);
            SqlCommand actualizar = new SqlCommand(query, conexion);
            try
            {
                actualizar.ExecuteNonQuery();
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conexion.Close();
            }
        }
       
        /// <summary>
        /// Reotrno la lista de todas las intrusinoes registradas por prestador y titulo
        /// </summary>
        /// <returns>return la lista de todas las intrusinoes registradas por prestador y titulo</returns>
        public List<MJV_V_IntrusionesTituloPrestadora> lista()
        {
            // Returns every row of the view. An empty view gives an empty list, not null.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_V_IntrusionesTituloPrestadora> listInstrusionesTituloPrestadora = new List<MJV_V_IntrusionesTituloPrestadora>();
            MJV_V_IntrusionesTituloPrestadora v_intrusionestituloprestadora;
            ValidaNullables validanull = new ValidaNullables();
            string query = this.querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                // Fill opens the closed connection for the read and returns it to its prior state,
                // so only the final Close in finally is needed.
                db.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    v_intrusionestituloprestadora = new MJV_V_IntrusionesTituloPrestadora();
                    // Idprestadora is read with intv while the other ids use intd, and Fecha_Hora
                    // feeds Fechahora. The five other read methods repeat this exact mapping, so a
                    // column change must be applied in all six.
                    v_intrusionestituloprestadora.Id = validanull.intd(dr, "Id");
                    v_intrusionestituloprestadora.Idprestadora = validanull.intv(dr, "Idprestadora");
                    v_intrusionestituloprestadora.Idaprovechamiento = validanull.intd(dr, "Idaprovechamiento");
                    v_intrusionestituloprestadora.Estatus = validanull.boold(dr, "Estatus");
                    v_intrusionestituloprestadora.Idanexo = validanull.intd(dr, "Idanexo");
                    v_intrusionestituloprestadora.Idtitulo = validanull.intd(dr, "Idtitulo");
                    v_intrusionestituloprestadora.Fechahora= validanull.datetimed(dr, "Fecha_Hora");
                    listInstrusionesTituloPrestadora.Add(v_intrusionestituloprestadora);
                }
                return listInstrusionesTituloPrestadora;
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
        /// Retorna un objeto mj_v_intrusionestituloprestadora utilizando el identificador 
        /// retorna null si el identificador no existe o si hay mas de una fila con el mismo identificador
        /// </summary>
        public MJV_V_IntrusionesTituloPrestadora obtenerPorid(int id)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = this.queryObtenerPorid(id);
            // The object is created before the query runs, but it leaves the method only after
            // being filled from a single row.
            MJV_V_IntrusionesTituloPrestadora v_intrusionestituloprestadora = new MJV_V_IntrusionesTituloPrestadora();
            ValidaNullables validanull = new ValidaNullables();
            try
            {
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                db.Fill(dt);
                // For example, an id with no row gives registros = 0 and returns null, and an id
                // shared by two rows gives 2 and also returns null. Only registros = 1 reaches the
                // mapping below.
                int registros = dt.Rows.Count;
                if (dt != null && registros == 1)
                {
                    DataRow dr = dt.Rows[0];
                    v_intrusionestituloprestadora.Id = validanull.intd(dr, "Id");
                    v_intrusionestituloprestadora.Idprestadora = validanull.intv(dr, "Idprestadora");
                    v_intrusionestituloprestadora.Idaprovechamiento = validanull.intd(dr, "Idaprovechamiento");
                    v_intrusionestituloprestadora.Estatus = validanull.boold(dr, "Estatus");
                    v_intrusionestituloprestadora.Idanexo = validanull.intd(dr, "Idanexo");
                    v_intrusionestituloprestadora.Idtitulo = validanull.intd(dr, "Idtitulo");
                    v_intrusionestituloprestadora.Fechahora = validanull.datetimed(dr, "Fecha_Hora");
                }
                else {
                    if (registros > 1) {
                        return null;
                    }
                    if (registros < 1)
                    {
                        return null;
                    }
                
                }
                
                return v_intrusionestituloprestadora;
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
        ///  Elimina una fila usando el identificador
        /// </summary>
        public void eliminarPorid(int id)
        {
            // Deletes by id through CreaQueryEliminar. An id with no row deletes nothing and
            // raises no error, because the count returned by ExecuteNonQuery is not checked.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = this.queryElimnarPorid(id);
            SqlCommand eliminar = new SqlCommand(query, conexion);
            try
            {
                eliminar.ExecuteNonQuery();
           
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
                conexion.Close();
            }

        }
        /// <summary>
        /// Retorna los registros seleccionados por su id
        /// </summary>
        /// <returns>Regitrsos con el id ingresado</returns>
        public List<MJV_V_IntrusionesTituloPrestadora> listaPorid(int id)
        {
            // Unlike obtenerPorid, this returns every row whose id matches as a list. Rows sharing
            // an id come back together, and no match gives an empty list rather than null.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_V_IntrusionesTituloPrestadora> listInstrusionesTituloPrestadora = new List<MJV_V_IntrusionesTituloPrestadora>();
            MJV_V_IntrusionesTituloPrestadora v_intrusionestituloprestadora;
            ValidaNullables validanull = new ValidaNullables();
            string query = this.querySelectAllPorid(id);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                db.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    v_intrusionestituloprestadora = new MJV_V_IntrusionesTituloPrestadora();
                    v_intrusionestituloprestadora.Id = validanull.intd(dr, "Id");
                    v_intrusionestituloprestadora.Idprestadora = validanull.intv(dr, "Idprestadora");
                    v_intrusionestituloprestadora.Idaprovechamiento = validanull.intd(dr, "Idaprovechamiento");
                    v_intrusionestituloprestadora.Estatus = validanull.boold(dr, "Estatus");
                    v_intrusionestituloprestadora.Idanexo = validanull.intd(dr, "Idanexo");
                    v_intrusionestituloprestadora.Idtitulo = validanull.intd(dr, "Idtitulo");
                    v_intrusionestituloprestadora.Fechahora = validanull.datetimed(dr, "Fecha_Hora");
                    listInstrusionesTituloPrestadora.Add(v_intrusionestituloprestadora);
                }
                return listInstrusionesTituloPrestadora;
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
        /// Retorna una lista paginada de este MJV_v_IntrusionesTituloPrestadora segun el identificador
        /// </summary>
        /// <returns>la lista paginada de tu consulta id es el campo de ordenacion del paginado</returns>
        public List<MJV_V_IntrusionesTituloPrestadora> listaPorid(int filaInicio, int filaFin)
        {
            // Overload of listaPorid that takes a row window instead of an id. filaInicio and
            // filaFin go straight to CreaQuerySelectPaginado with id as the ordering column, and
            // if the query returns no rows the result is an empty list.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_V_IntrusionesTituloPrestadora> listInstrusionesTituloPrestadora = new List<MJV_V_IntrusionesTituloPrestadora>();
            MJV_V_IntrusionesTituloPrestadora v_intrusionestituloprestadora;
            ValidaNullables validanull = new ValidaNullables();
            string query = this.querySelectAllPaginadoPorid(filaInicio, filaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                db.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    v_intrusionestituloprestadora = new MJV_V_IntrusionesTituloPrestadora();
                    v_intrusionestituloprestadora.Id = validanull.intd(dr, "Id");
                    v_intrusionestituloprestadora.Idprestadora = validanull.intv(dr, "Idprestadora");
                    v_intrusionestituloprestadora.Idaprovechamiento = validanull.intd(dr, "Idaprovechamiento");
                    v_intrusionestituloprestadora.Estatus = validanull.boold(dr, "Estatus");
                    v_intrusionestituloprestadora.Idanexo = validanull.intd(dr, "Idanexo");
                    v_intrusionestituloprestadora.Idtitulo = validanull.intd(dr, "Idtitulo");
                    v_intrusionestituloprestadora.Fechahora = validanull.datetimed(dr, "Fecha_Hora");
                    listInstrusionesTituloPrestadora.Add(v_intrusionestituloprestadora);
                }
                return listInstrusionesTituloPrestadora;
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
        /// Obtiene una lista por prestadora entre dos fechas
        /// </summary>
        /// <param name="idPrestadora">idPrestadora nullable, si es null obtiene las dos fechas sin importar la prestadora.</param>
        /// <param name="fechaInicio">fechaInicio la fecha de inicio</param>
        public List<MJV_V_IntrusionesTituloPrestadora> listaPorPrestadoraEntreFechas(int? idPrestadora, DateTime fechaInicio, DateTime fechaFin)
        {
            // The nullable idPrestadora is passed unchanged to the builder, together with
            // Fecha_Hora as the date column and both bounds. The DateTime values are used as the
            // caller gave them, with no adjustment here.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_V_IntrusionesTituloPrestadora> listInstrusionesTituloPrestadora = new List<MJV_V_IntrusionesTituloPrestadora>();
            MJV_V_IntrusionesTituloPrestadora v_intrusionestituloprestadora;
            ValidaNullables validanull = new ValidaNullables();
            string query = this.querySeleccionarPrestadoraEntreDosFechas(idPrestadora, fechaInicio, fechaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                // Rows are added in the order the DataTable holds them, and no sorting is done on
                // this side before the list is returned.
                db.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    v_intrusionestituloprestadora = new MJV_V_IntrusionesTituloPrestadora();
                    v_intrusionestituloprestadora.Id = validanull.intd(dr, "Id");
                    v_intrusionestituloprestadora.Idprestadora = validanull.intv(dr, "Idprestadora");
                    v_intrusionestituloprestadora.Idaprovechamiento = validanull.intd(dr, "Idaprovechamiento");
                    v_intrusionestituloprestadora.Estatus = validanull.boold(dr, "Estatus");
                    v_intrusionestituloprestadora.Idanexo = validanull.intd(dr, "Idanexo");
                    v_intrusionestituloprestadora.Idtitulo = validanull.intd(dr, "Idtitulo");
                    v_intrusionestituloprestadora.Fechahora = validanull.datetimed(dr, "Fecha_Hora");
                    listInstrusionesTituloPrestadora.Add(v_intrusionestituloprestadora);
                }
                return listInstrusionesTituloPrestadora;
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
        /// obtiene por su titulo un tiutlo igresado en medio de un par de fehas
        /// </summary>
        /// <param name="idTitulo">obligatorio el titujo de este selector</param>
        /// <param name="fechaInicio">obligatorio la fecha de inicio</param>
        /// <param name="fechaFin">obligatori0o la fecha final</param>
        public List<MJV_V_IntrusionesTituloPrestadora> listaPorTituloEntreFechas(int idTitulo, DateTime fechaInicio, DateTime fechaFin)
        {
            // Same flow as listaPorPrestadoraEntreFechas, but idTitulo is a plain int. The
            // builder's setQuery variant is used instead of setQueryNull, so a title filter is
            // always applied.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJV_V_IntrusionesTituloPrestadora> listInstrusionesTituloPrestadora = new List<MJV_V_IntrusionesTituloPrestadora>();
            MJV_V_IntrusionesTituloPrestadora v_intrusionestituloprestadora;
            ValidaNullables validanull = new ValidaNullables();
            string query = this.querySeleccionarTituloEntreDosFechas(idTitulo, fechaInicio, fechaFin);
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter db = new SqlDataAdapter(query, conexion);
                db.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    v_intrusionestituloprestadora = new MJV_V_IntrusionesTituloPrestadora();
                    v_intrusionestituloprestadora.Id = validanull.intd(dr, "Id");
                    v_intrusionestituloprestadora.Idprestadora = validanull.intv(dr, "Idprestadora");
                    v_intrusionestituloprestadora.Idaprovechamiento = validanull.intd(dr, "Idaprovechamiento");
                    v_intrusionestituloprestadora.Estatus = validanull.boold(dr, "Estatus");
                    v_intrusionestituloprestadora.Idanexo = validanull.intd(dr, "Idanexo");
                    v_intrusionestituloprestadora.Idtitulo = validanull.intd(dr, "Idtitulo");
                    v_intrusionestituloprestadora.Fechahora = validanull.datetimed(dr, "Fecha_Hora");
                    listInstrusionesTituloPrestadora.Add(v_intrusionestituloprestadora);
                }
                return listInstrusionesTituloPrestadora;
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
        #endregion
        #region METODOSPri
        private string queryAgregar(MJV_V_IntrusionesTituloPrestadora mj_v_intrusionestituloprestadora)
        {
            // CreaQueryInsert receives only the table name and the values, with no column names.
            // The values are appended in the order of these calls: Id, Idprestadora,
            // Idaprovechamiento, Estatus, Idanexo, Idtitulo, Fechahora.
            CreaQueryInsert query = new CreaQueryInsert();
            StringBuilder sql = new StringBuilder();
            sql.Append(query.SetStart("[dbo].[v_IntrusionesTituloPrestadora]"));
            sql.Append(query.setInt(mj_v_intrusionestituloprestadora.Id, false, false));
            sql.Append(query.setInt(mj_v_intrusionestituloprestadora.Idprestadora, false, false));
            sql.Append(query.setInt(mj_v_intrusionestituloprestadora.Idaprovechamiento, false, false));
            sql.Append(query.setBool(mj_v_intrusionestituloprestadora.Estatus, false, false));
            sql.Append(query.setInt(mj_v_intrusionestituloprestadora.Idanexo, false, false));
            sql.Append(query.setInt(mj_v_intrusionestituloprestadora.Idtitulo, false, false));
            // Fechahora, the last value, is the only call passed true as its first flag, and
            // queryActualizar does the same for its last SET field. Match that pattern if the
            // field list changes.
            sql.Append(query.setDateYMD(mj_v_intrusionestituloprestadora.Fechahora, true, false));
            sql.Append(query.setEnd());
            return sql.ToString();
        }

        private string queryObtenerPorid(int id)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            // Filters on column id with CreaQueryObtenerPor, the same builder the single-row
            // lookups in DAOJV_V_IdlogIdum use.
            return query.setQuery("[dbo].[v_IntrusionesTituloPrestadora]", "id", id);
        }
        private string querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[v_IntrusionesTituloPrestadora]");
        }
        private string queryActualizar(MJV_V_IntrusionesTituloPrestadora mj_v_intrusionestituloprestadora)
        {
            // Unlike the insert, column names are passed explicitly here. id appears both in the
            // SET list and in setWhere with the same value, so the row is found by Id and its key
            // is written back unchanged.
            StringBuilder sq = new StringBuilder();
            CreaQueryUpdate query = new CreaQueryUpdate();
            sq.Append(query.setStart("[dbo].[v_IntrusionesTituloPrestadora] ", false));
            sq.Append(query.setInt("id", mj_v_intrusionestituloprestadora.Id, false, false));
            sq.Append(query.setInt("idPrestadora", mj_v_intrusionestituloprestadora.Idprestadora, false, false));
            sq.Append(query.setInt("idAprovechamiento", mj_v_intrusionestituloprestadora.Idaprovechamiento, false, false));
            sq.Append(query.setBool("estatus", mj_v_intrusionestituloprestadora.Estatus, false, false));
            sq.Append(query.setInt("idAnexo", mj_v_intrusionestituloprestadora.Idanexo, false, false));
            sq.Append(query.setInt("idTitulo", mj_v_intrusionestituloprestadora.Idtitulo, false, false));
            sq.Append(query.setDateYMD("Fecha_Hora", mj_v_intrusionestituloprestadora.Fechahora, true, false));
            sq.Append(query.setWhere("id", mj_v_intrusionestituloprestadora.Id));
            return sq.ToString();
        }
        private string queryElimnarPorid(int id)
        {
            CreaQueryEliminar query = new CreaQueryEliminar();
            return query.setQuery("[dbo].[v_IntrusionesTituloPrestadora]", "id", id);
        }
        private string querySelectAllPorid(int id)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();
            return query.setQuery("[dbo].[v_IntrusionesTituloPrestadora]", "id", id);
        }
        private string querySelectAllPaginadoPorid(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();
            // The literal id is the ordering column for the page. filaInicio and filaFin are
            // passed through as given, with no range check in this class.
            return query.setQuery("[dbo].[v_IntrusionesTituloPrestadora]", "id", filaInicio, filaFin);
        }
        private string querySeleccionarPrestadoraEntreDosFechas(int? idPrestadora, DateTime fechaInicio, DateTime fechaFin)
        {
            CreaQueryPorValiableEntreDosFechas query = new CreaQueryPorValiableEntreDosFechas();
            // setQueryNull is the variant taken for the nullable prestadora id. The date filter
            // column is Fecha_Hora, the same column every read method maps to Fechahora.
            return query.setQueryNull("[dbo].[v_IntrusionesTituloPrestadora]", "idPrestadora", idPrestadora, "Fecha_Hora", fechaInicio, fechaFin);
        }
        private string querySeleccionarTituloEntreDosFechas(int idTitulo, DateTime fechaInicio, DateTime fechaFin)
        {
            CreaQueryPorValiableEntreDosFechas query = new CreaQueryPorValiableEntreDosFechas();
            return query.setQuery("[dbo].[v_IntrusionesTituloPrestadora]", "idTitulo", idTitulo, "Fecha_Hora", fechaInicio, fechaFin);
        }
        #endregion
    }
}
