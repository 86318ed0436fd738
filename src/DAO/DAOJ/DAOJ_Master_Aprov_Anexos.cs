/*
 * Reads and writes rows of the [dbo].[Master_Aprov_Anexos] table as MJ_Master_Aprov_Anexos
 * objects. Each public method gets its own connection from DataAccessManager and takes its SQL
 * text from a private builder in the QUERYS region. It then runs that text and closes the
 * connection in finally, whether the call succeeds or throws. Reads fill a DataTable through
 * SqlDataAdapter and copy each row into a new model through ValidaNullables, while writes run the
 * text with ExecuteNonQuery. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace DAO.DAOJ
{
    using MODELS.ModelosJ;
    using DAO.StandardServices.ParaBaseDeDatos;
    /// <summary>
    /// Every method passes database errors on to its caller instead of handling them; the finally
    /// blocks only release the connection.
    /// </summary>
    public class DAOJ_Master_Aprov_Anexos : IDAOJ_Master_Aprov_Anexos
    {
        /// <summary>
        /// ExecuteNonQuery needs an open connection, so this write relies on GetConnection1 handing
        /// one back already opened.
        /// </summary>
        public void agregar(MJ_Master_Aprov_Anexos mj_master_aprov_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_master_aprov_anexos);
            try
            {

                // The command is built inside try, so a failure while creating it still reaches
                // the finally that closes the connection.
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();


            }
            catch
            {
                throw;
            }
            finally
            {

                conn.Close();

            }

        }

       
        /// <summary>
        /// Rewrites all nine columns of the row matched by the model's Idaprovanexo, using the text
        /// from queryActualizar.
        /// </summary>
        public void actualizar(MJ_Master_Aprov_Anexos mj_master_aprov_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_master_aprov_anexos);
            SqlCommand cmd = new SqlCommand(query, conn);

            try
            {
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Writes the model's Fechafin to every row whose IdAnexo equals the model's Idanexo, so
        /// one call can change several rows; Idaprovanexo and the other fields play no part. For
        /// example, with Idanexo 7, all rows with IdAnexo 7 get the same FechaFin.
        /// </summary>
        public void actualizarSustitucion(MJ_Master_Aprov_Anexos mj_master_aprov_anexos)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizarSustitucion(mj_master_aprov_anexos);
            SqlCommand cmd = new SqlCommand(query, conn);

            try
            {
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns every row of the table in a new list; an empty table gives an empty list, not
        /// null.
        /// </summary>
        public List<MJ_Master_Aprov_Anexos> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = querySelectAll();
            List<MJ_Master_Aprov_Anexos> listaRegistros = new List<MJ_Master_Aprov_Anexos>();
            MJ_Master_Aprov_Anexos mj_master_aprov_anexos;
            ValidaNullables validaNullables = new ValidaNullables();

            try
            {

                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                // Fill opens the connection itself if it is closed, so reads do not depend on the
                // connection's state the way ExecuteNonQuery does.
                sqlDataAdapter.Fill(dataTable);

                foreach (DataRow dr in dataTable.Rows)
                {
                    mj_master_aprov_anexos = new MJ_Master_Aprov_Anexos();

                    // This nine-column mapping is repeated in obtenerPorIdAprovAnexo and both
                    // listaPorIdAprovAnexo overloads, so a column change must be made in all four
                    // places and also in queryAgregar and queryActualizar. The row column is read
                    // as Factor_P while the property is Factor_p.
                    mj_master_aprov_anexos.Idaprovanexo = validaNullables.intd(dr, "Idaprovanexo");
                    mj_master_aprov_anexos.Idanexo = validaNullables.intd(dr, "Idanexo");
                    mj_master_aprov_anexos.Idaprovechamiento = validaNullables.intd(dr, "Idaprovechamiento");
                    mj_master_aprov_anexos.Fechainicio = validaNullables.datetimed(dr, "Fechainicio");
                    mj_master_aprov_anexos.Fechafin = validaNullables.datetimev(dr, "Fechafin");
                    mj_master_aprov_anexos.Factor_p = validaNullables.decimalv(dr, "Factor_P");
                    mj_master_aprov_anexos.Usuariocambio = validaNullables.stringd(dr, "Usuariocambio");
                    mj_master_aprov_anexos.Fechacambio = validaNullables.datetimev(dr, "Fechacambio");
                    mj_master_aprov_anexos.Idcambio = validaNullables.intv(dr, "Idcambio");

                    listaRegistros.Add(mj_master_aprov_anexos);
                }

                return listaRegistros;
            }
            catch
            {
                throw;
            }
            finally
            {

                conn.Close();

            }

        }       
       
        /// <summary>
        /// Returns the model only when exactly one row matches; zero rows and more than one row
        /// both give null, so callers must test for null rather than for an empty object.
        /// </summary>
        public MJ_Master_Aprov_Anexos obtenerPorIdAprovAnexo(int IdAprovAnexo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            DataTable dataTable = new DataTable();
            string query = queryObtenerPorIdAprovAnexo(IdAprovAnexo);
            MJ_Master_Aprov_Anexos mj_master_aprov_anexos = new MJ_Master_Aprov_Anexos();
            ValidaNullables validaNullables = new ValidaNullables();

            try
            {

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                // contador picks the case: 1 fills the model, while 0, or 2 and up, return null
                // before the model is used.
                int contador = dataTable.Rows.Count;
                if (dataTable != null && contador == 1)
                {
                    DataRow datarow = dataTable.Rows[0];

                    mj_master_aprov_anexos.Idaprovanexo = validaNullables.intd(datarow, "Idaprovanexo");
                    mj_master_aprov_anexos.Idanexo = validaNullables.intd(datarow, "Idanexo");
                    mj_master_aprov_anexos.Idaprovechamiento = validaNullables.intd(datarow, "Idaprovechamiento");
                    mj_master_aprov_anexos.Fechainicio = validaNullables.datetimed(datarow, "Fechainicio");
                    mj_master_aprov_anexos.Fechafin = validaNullables.datetimev(datarow, "Fechafin");
                    mj_master_aprov_anexos.Factor_p = validaNullables.decimalv(datarow, "Factor_P");
                    mj_master_aprov_anexos.Usuariocambio = validaNullables.stringd(datarow, "Usuariocambio");
                    mj_master_aprov_anexos.Fechacambio = validaNullables.datetimev(datarow, "Fechacambio");
                    mj_master_aprov_anexos.Idcambio = validaNullables.intv(datarow, "Idcambio");

                }
                else if(contador > 1)
                {

                    return null;
                
                }
                else if (contador < 1)
                {
                    return null;
                }



                return mj_master_aprov_anexos;
            }
            catch
            {
                throw;
            }
            finally
            {

                conn.Close();

            }
        }

        /// <summary>
        /// Deletes by IdAprovAnexo; a value with no match runs without error and removes nothing.
        /// Both catch blocks only rethrow.
        /// </summary>
        public void eliminarPorIdAprovAnexo(int IdAprovAnexo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorIdAprovAnexo(IdAprovAnexo);
            SqlCommand cmd = new SqlCommand(query, conn);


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

                conn.Close();
            }

        }

        /// <summary>
        /// Returns a list instead of one object: the rows matching IdAprovAnexo go through the same
        /// mapping as lista, and no match gives an empty list rather than the null that
        /// obtenerPorIdAprovAnexo returns.
        /// </summary>
        public List<MJ_Master_Aprov_Anexos> listaPorIdAprovAnexo(int IdAprovAnexo)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprov_Anexos> listaRegistros = new List<MJ_Master_Aprov_Anexos>();
            MJ_Master_Aprov_Anexos mj_master_aprov_anexos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPorIdAprovAnexo(IdAprovAnexo);


            try
            {

                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                foreach (DataRow dr in dataTable.Rows)
                {
                    mj_master_aprov_anexos = new MJ_Master_Aprov_Anexos();

                    mj_master_aprov_anexos.Idaprovanexo = validaNullables.intd(dr, "Idaprovanexo");
                    mj_master_aprov_anexos.Idanexo = validaNullables.intd(dr, "Idanexo");
                    mj_master_aprov_anexos.Idaprovechamiento = validaNullables.intd(dr, "Idaprovechamiento");
                    mj_master_aprov_anexos.Fechainicio = validaNullables.datetimed(dr, "Fechainicio");
                    mj_master_aprov_anexos.Fechafin = validaNullables.datetimev(dr, "Fechafin");
                    mj_master_aprov_anexos.Factor_p = validaNullables.decimalv(dr, "Factor_P");
                    mj_master_aprov_anexos.Usuariocambio = validaNullables.stringd(dr, "Usuariocambio");
                    mj_master_aprov_anexos.Fechacambio = validaNullables.datetimev(dr, "Fechacambio");
                    mj_master_aprov_anexos.Idcambio = validaNullables.intv(dr, "Idcambio");

                    listaRegistros.Add(mj_master_aprov_anexos);
                }


                return listaRegistros;

            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Shares the name of the overload above but takes a row range, not a key. filaInicio and
        /// filaFin go to the paging builder with IdAprovAnexo as its column, and the returned
        /// window is mapped like lista.
        /// </summary>
        public List<MJ_Master_Aprov_Anexos> listaPorIdAprovAnexo(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Master_Aprov_Anexos> listaRegistros = new List<MJ_Master_Aprov_Anexos>();
            MJ_Master_Aprov_Anexos mj_master_aprov_anexos;
            ValidaNullables validaNullables = new ValidaNullables();
            string query = querySelectAllPaginadoPorIdAprovAnexo(filaInicio, filaFin);


            try
            {

                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, conn);
                sqlDataAdapter.Fill(dataTable);

                foreach (DataRow dr in dataTable.Rows)
                {
                    mj_master_aprov_anexos = new MJ_Master_Aprov_Anexos();

                    mj_master_aprov_anexos.Idaprovanexo = validaNullables.intd(dr, "Idaprovanexo");
                    mj_master_aprov_anexos.Idanexo = validaNullables.intd(dr, "Idanexo");
                    mj_master_aprov_anexos.Idaprovechamiento = validaNullables.intd(dr, "Idaprovechamiento");
                    mj_master_aprov_anexos.Fechainicio = validaNullables.datetimed(dr, "Fechainicio");
                    mj_master_aprov_anexos.Fechafin = validaNullables.datetimev(dr, "Fechafin");
                    mj_master_aprov_anexos.Factor_p = validaNullables.decimalv(dr, "Factor_P");
                    mj_master_aprov_anexos.Usuariocambio = validaNullables.stringd(dr, "Usuariocambio");
                    mj_master_aprov_anexos.Fechacambio = validaNullables.datetimev(dr, "Fechacambio");
                    mj_master_aprov_anexos.Idcambio = validaNullables.intv(dr, "Idcambio");

                    listaRegistros.Add(mj_master_aprov_anexos);
                }


                return listaRegistros;

            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }

        }





        #region QUERYS
        /// <summary>
        /// Builds the INSERT text value by value. No column names are passed to the setters, so the
        /// order of these calls decides which value lands in which column. Only the first and last
        /// calls carry extra flag arguments, so keep that pattern when adding or moving a column.
        /// </summary>
        private string queryAgregar(MJ_Master_Aprov_Anexos mj_master_aprov_anexos)
        {
            CreaQueryInsert queryInsert = new CreaQueryInsert();
            StringBuilder SbQuery = new StringBuilder();

            SbQuery.Append(queryInsert.SetStart("[dbo].[Master_Aprov_Anexos]"));
            SbQuery.Append(queryInsert.setInt(mj_master_aprov_anexos.Idaprovanexo, false, true));
            SbQuery.Append(queryInsert.setInt(mj_master_aprov_anexos.Idanexo));
            SbQuery.Append(queryInsert.setInt(mj_master_aprov_anexos.Idaprovechamiento));
            SbQuery.Append(queryInsert.setDateYMD(mj_master_aprov_anexos.Fechainicio));
            SbQuery.Append(queryInsert.setDateYMD(mj_master_aprov_anexos.Fechafin));
            SbQuery.Append(queryInsert.setDecimal(mj_master_aprov_anexos.Factor_p));
            SbQuery.Append(queryInsert.setString(mj_master_aprov_anexos.Usuariocambio));
            SbQuery.Append(queryInsert.setDateYMD(mj_master_aprov_anexos.Fechacambio));
            SbQuery.Append(queryInsert.setInt(mj_master_aprov_anexos.Idcambio, true));
            SbQuery.Append(queryInsert.setEnd());


            return SbQuery.ToString();
        }

        private string queryObtenerPorIdAprovAnexo(int IdAprovAnexo)
        {
            CreaQueryObtenerPor queryObtenerPor = new CreaQueryObtenerPor();
            return queryObtenerPor.setQuery("[dbo].[Master_Aprov_Anexos]", "IdAprovAnexo", IdAprovAnexo);
        }

        private string querySelectAll()
        {
            CreaQuerySelect queryAdd = new CreaQuerySelect();
            return queryAdd.setQuery("[dbo].[Master_Aprov_Anexos]");


        }

        /// <summary>
        /// Builds the UPDATE with named columns; the first and last setters still carry the extra
        /// flags. IdAprovAnexo appears both in the SET list and in setWhere with the same value, so
        /// the row keeps its key.
        /// </summary>
        private string queryActualizar(MJ_Master_Aprov_Anexos mj_master_aprov_anexos)
        {
            StringBuilder SbQuery = new StringBuilder();
            CreaQueryUpdate queryUpdate = new CreaQueryUpdate();

            SbQuery.Append(queryUpdate.setStart("[dbo].[Master_Aprov_Anexos] ", false));
            SbQuery.Append(queryUpdate.setInt("IdAprovAnexo", mj_master_aprov_anexos.Idaprovanexo, false, true));
            SbQuery.Append(queryUpdate.setInt("IdAnexo", mj_master_aprov_anexos.Idanexo));
            SbQuery.Append(queryUpdate.setInt("IdAprovechamiento", mj_master_aprov_anexos.Idaprovechamiento));
            SbQuery.Append(queryUpdate.setDateYMD("FechaInicio", mj_master_aprov_anexos.Fechainicio));
            SbQuery.Append(queryUpdate.setDateYMD("FechaFin", mj_master_aprov_anexos.Fechafin));
            SbQuery.Append(queryUpdate.setDecimal("Factor_P", mj_master_aprov_anexos.Factor_p));
            SbQuery.Append(queryUpdate.setString("UsuarioCambio", mj_master_aprov_anexos.Usuariocambio));
            SbQuery.Append(queryUpdate.setDateYMD("FechaCambio", mj_master_aprov_anexos.Fechacambio));
            SbQuery.Append(queryUpdate.setInt("IDCambio", mj_master_aprov_anexos.Idcambio, true));
            SbQuery.Append(queryUpdate.setWhere("IdAprovAnexo", mj_master_aprov_anexos.Idaprovanexo));

            return SbQuery.ToString();
        }
        /// <summary>
        /// Only IdAnexo and FechaFin are set, and IdAnexo is also the filter, so IdAnexo is written
        /// back with its own value and FechaFin is the only real change. Here FechaFin is the last
        /// setter and carries the true flag.
        /// </summary>
        private string queryActualizarSustitucion(MJ_Master_Aprov_Anexos mj_master_aprov_anexos)
        {
            StringBuilder SbQuery = new StringBuilder();
            CreaQueryUpdate queryUpdate = new CreaQueryUpdate();

            SbQuery.Append(queryUpdate.setStart("[dbo].[Master_Aprov_Anexos] ", false));
            SbQuery.Append(queryUpdate.setInt("IdAnexo", mj_master_aprov_anexos.Idanexo));
            SbQuery.Append(queryUpdate.setDateYMD("FechaFin", mj_master_aprov_anexos.Fechafin,true));
            SbQuery.Append(queryUpdate.setWhere("IdAnexo", mj_master_aprov_anexos.Idanexo));

            return SbQuery.ToString();
        }
        private string queryElimnarPorIdAprovAnexo(int IdAprovAnexo)
        {
            CreaQueryEliminar queryEliminar = new CreaQueryEliminar();
            return queryEliminar.setQuery("[dbo].[Master_Aprov_Anexos]", "IdAprovAnexo", IdAprovAnexo);
        }

        private string querySelectAllPorIdAprovAnexo(int IdAprovAnexo)
        {
            CreaQuerySelectAllWhere queryAdd = new CreaQuerySelectAllWhere();
            return queryAdd.setQuery("[dbo].[Master_Aprov_Anexos]", "IdAprovAnexo", IdAprovAnexo);
        }

        /// <summary>
        /// Uses the same table and column as querySelectAllPorIdAprovAnexo; only the builder
        /// differs, taking the two row bounds in place of a key value.
        /// </summary>
        private string querySelectAllPaginadoPorIdAprovAnexo(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado queryAdd = new CreaQuerySelectPaginado();
            return queryAdd.setQuery("[dbo].[Master_Aprov_Anexos]", "IdAprovAnexo", filaInicio, filaFin);
        }
        #endregion
    }
}
