/*
 * Reads and writes rows of the MASTER_INSTALACIONES table as MJ_MASTER_INSTALACIONES objects. Each
 * public method opens its own connection from DataAccessManager, runs one statement and closes the
 * connection in a finally block, so no connection or other state is held between calls. Inserts
 * and full updates share one parameter routine, agregarParametros, which turns null values into
 * DBNull. Reads fill a DataTable through SqlDataAdapter and copy each row's thirteen columns into
 * a new model through ValidaNullables. Most SQL text comes from the private query builders at the
 * end, which call CreaQuery helper classes; some filters are appended to that text afterwards.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using MODELS.ModelosJ;
using System.Data;
using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields, so an instance keeps no state between calls and each call depends only on its
    /// arguments and the database.
    /// </summary>
    public class DAOJ_Master_Instalaciones : IDAOJ_Master_Instalaciones
    {
        /// <summary>
        /// Inserts one row, with Id included, so the caller must set Id before calling. Any failure
        /// reaches the caller unchanged.
        /// </summary>
        public void agregar(MJ_MASTER_INSTALACIONES mj_master_instalaciones)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            // The SQL has only placeholders; the values are bound separately by agregarParametros
            // below.
            string query = queryAgregar(mj_master_instalaciones);
            try
            {
                SqlCommand comando = new SqlCommand(query, conexion);
                // All thirteen placeholders in the insert must be bound before ExecuteNonQuery, or
                // SQL Server rejects the command for an undeclared or missing parameter.
                agregarParametros(comando, mj_master_instalaciones);
                comando.ExecuteNonQuery();
            }
            catch
            { throw; }
            finally
            {
                // Runs after success and after a rethrown exception, so the connection is released
                // either way.
                conexion.Close();
            }
        }

        /// <summary>
        /// Overwrites every column except Id on the row whose Id matches. A property left null
        /// writes NULL to its column, so the caller should load the full row first, for example
        /// with obtenerPorId, to keep the values it doesn't mean to change.
        /// </summary>
        public void actualizar(MJ_MASTER_INSTALACIONES mj_master_instalaciones)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            // Id appears only in the WHERE clause, so this update cannot change a row's key.
            string query = queryActualizar(mj_master_instalaciones);
            SqlCommand comando = new SqlCommand(query, conexion);
            // Reuses the insert's binding routine; @Id is bound here and used as the row selector.
            agregarParametros(comando, mj_master_instalaciones);
            try
            {
                comando.ExecuteNonQuery();
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Changes only the IdUVA column of one row and leaves the other twelve untouched, unlike
        /// actualizar. When no row has the given Id, nothing changes and no error is raised.
        /// </summary>
        public void actualizaridUVA(MJ_MASTER_INSTALACIONES mj_master_instalaciones)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = "update Master_Instalaciones set IDUVA=@IdUVA where Id=@Id";
            SqlCommand comando = new SqlCommand(query, conexion);
            // A null IdUVA boxes to null, so the ?? turns it into DBNull and the column is
            // cleared; a value such as 5 is stored as 5.
            comando.Parameters.AddWithValue("@IdUVA", (object)mj_master_instalaciones.IdUVA ?? DBNull.Value);
            comando.Parameters.AddWithValue("@Id", mj_master_instalaciones.Id);
            try
            {
                comando.ExecuteNonQuery();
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
        /// Returns every row of the table with no filter; an empty table gives an empty list, never
        /// null.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> lista()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // The unfiltered SELECT text built by CreaQuerySelect; other methods append WHERE
            // clauses to this same text.
            string query = querySelectAll();
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                // Fill runs the query and loads all result rows into memory before mapping starts.
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    // A new model is created for each row; reusing one object would fill the list
                    // with repeated references to the last row.
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    // Each column is read by name through a ValidaNullables helper. The same
                    // thirteen assignments appear in every read method, so a new column has to be
                    // added to each of them and to the insert, update and parameter code.
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                // Returned inside try, so the finally block still closes the connection after the
                // list is handed back.
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns rows that have a supervisor assigned, have no ValidacionUVA yet and belong to
        /// the given IdUVA.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaInstalacionesNoValidadaPorIdUVA(int idUVA)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // The WHERE clause is appended straight after the unfiltered SELECT text, so that text
            // has to end where a WHERE clause can follow. A row with IdSupervisor 0 or NULL, or
            // with any ValidacionUVA value, is left out.
            string query = querySelectAll()+"  where IdSupervisor<>0 and IdSupervisor is not null and ValidacionUVA is null and IdUVA=@IdUVA";
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                // idUVA goes in as a parameter on the adapter's select command, and it must be
                // added before Fill runs the query.
                adapter.SelectCommand.Parameters.AddWithValue("@IdUVA", idUVA);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Same filter as the previous method but across all IdUVA values, so no parameter is
        /// needed.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaNoValidadaPorUVA()
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // A row is kept only when IdSupervisor is neither 0 nor NULL and ValidacionUVA is
            // NULL.
            string query = querySelectAll()+"  where IdSupervisor<>0 and IdSupervisor is not null and ValidacionUVA is null ";
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns rows with the given Estatus that have no supervisor, where a supervisor of 0
        /// counts as none.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaNosValidadasSinSupervisor(int estatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // The text is joined to the status condition with "and", so the helper's query must
            // end in a WHERE condition. The parentheses keep the OR inside: without them, a row of
            // any status with IdSupervisor 0 would match, because AND binds tighter than OR.
            string query = querySelectAllPorEstatus(estatus)+" and (IdSupervisor is null OR IdSupervisor=0)";
            
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns one supervisor's rows whose Validada is 0, using the base query from
        /// setQueryConCampoNulo with IdSupervisor and IdUVA.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaInstalacionesNoValidadasPorSupervisor(int idSupervisor)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // Validada=0 matches only a stored 0; a row whose Validada is NULL is excluded, which
            // differs from listaInstalacionesNoValidadas.
            string query = querySelectAllPorSupervisorIdUVANulo(idSupervisor)+" and Validada=0 ";
            
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns rows with the given Estatus, no supervisor (NULL or 0) and Validada still NULL.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaInstalacionesNoValidadas(int estatus)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // Validada is null matches only rows never marked either way, so a row with Validada 0
            // is excluded here but returned by listaInstalacionesNoValidadasPorSupervisor.
            string query = querySelectAllPorEstatus(estatus)+ " and (IdSupervisor is null OR IdSupervisor=0) and Validada is null";

            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns all rows whose IdPS equals idPrestadora, or an empty list when none match.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaporIdPrestadora(int idPrestadora)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // The filter column is IdPS, so the argument is compared with that column.
            string query = querySelectAllPorIdPrestadora(idPrestadora);
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns the model for one Id. It returns null both when no row matches and when more
        /// than one does; a model is returned only for exactly one row.
        /// </summary>
        public MJ_MASTER_INSTALACIONES obtenerPorId(int Id)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            string query = queryObtenerPorId(Id);
            MJ_MASTER_INSTALACIONES mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
            ValidaNullables nulo = new ValidaNullables();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                // Example: a count of 1 fills and returns the model, a count of 0 or 2 returns
                // null. The connection is still closed because the returns sit inside try.
                int lenght = tabla.Rows.Count;
                // Only the exactly-one-row case is mapped; any other count falls through to one of
                // the null returns below.
                if ((tabla != null) && (lenght==1))
                {
                    DataRow fila = tabla.Rows[0];
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                }
                else if(lenght>1)
                { return null; }
                else if(lenght<1)
                { return null; }
                // Reached only after the single-row branch, since every other count has already
                // returned null.
                return mj_master_instalaciones;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Deletes the row or rows that the CreaQueryEliminar text selects by Id. When no row
        /// matches, nothing is deleted and no error is raised, because the affected-row count is
        /// ignored.
        /// </summary>
        public void eliminarPorId(int Id)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorId(Id);
            SqlCommand comando = new SqlCommand(query, conexion);
            try
            {
                // ExecuteNonQuery returns the number of deleted rows, but the result is discarded,
                // so callers can't tell whether anything was removed.
                comando.ExecuteNonQuery();

            }
            catch (SqlException ex)
            { throw ex; }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Like obtenerPorId but returns a list, so zero or several matching rows come back as an
        /// empty or longer list instead of null.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaPorId(int Id)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // Built by CreaQuerySelectAllWhere on the Id column, the same helper the estatus,
            // supervisor and IdPS filters use.
            string query = querySelectAllPorId(Id);
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Overload that returns one page of rows, bounded by filaInicio and filaFin, with Id as
        /// the column the paging helper is given.
        /// </summary>
        public List<MJ_MASTER_INSTALACIONES> listaPorId(int filaInicio, int filaFin)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            List<MJ_MASTER_INSTALACIONES> lista = new List<MJ_MASTER_INSTALACIONES>();
            ValidaNullables nulo = new ValidaNullables();
            MJ_MASTER_INSTALACIONES mj_master_instalaciones;
            // Both bounds go straight to CreaQuerySelectPaginado together with the Id column; the
            // result is mapped like every other list.
            string query = querySelectAllPaginadoPorId(filaInicio, filaFin);
            try
            {
                DataTable tabla = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(query, conexion);
                adapter.Fill(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    mj_master_instalaciones = new MJ_MASTER_INSTALACIONES();
                    mj_master_instalaciones.Id = nulo.intd(fila, "Id");
                    mj_master_instalaciones.Idum = nulo.intd(fila, "Idum");
                    mj_master_instalaciones.Idaprovechamiento = nulo.intd(fila, "Idaprovechamiento");
                    mj_master_instalaciones.Idps = nulo.intd(fila, "Idps");
                    mj_master_instalaciones.Estatus = nulo.intd(fila, "Estatus");
                    mj_master_instalaciones.Fecha_registro = nulo.datetimed(fila, "Fecha_Registro");
                    mj_master_instalaciones.Fecha_aprobacion = nulo.datetimev(fila, "Fecha_Aprobacion");
                    mj_master_instalaciones.Idsupervisor = nulo.intv(fila, "Idsupervisor");
                    mj_master_instalaciones.Fecha_calendario = nulo.datetimev(fila, "Fecha_Calendario");
                    mj_master_instalaciones.Rutadocumentos = nulo.stringd(fila, "Rutadocumentos");
                    mj_master_instalaciones.Validada = nulo.boolv(fila, "Validada");
                    mj_master_instalaciones.ValidacionUVA = nulo.intv(fila, "ValidacionUVA");
                    mj_master_instalaciones.IdUVA = nulo.intv(fila, "IdUVA");
                    lista.Add(mj_master_instalaciones);
                }
                return lista;
            }
            catch
            { throw; }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// The model argument is not read; the text is the same for every call, and the values are
        /// bound later by agregarParametros.
        /// </summary>
        private string queryAgregar(MJ_MASTER_INSTALACIONES mj_master_instalaciones)
        {
            StringBuilder query = new StringBuilder();
            query.Append("insert into [dbo].[MASTER_INSTALACIONES] ");
            // The column list and the VALUES list must stay in the same order and have the same
            // count, thirteen each, since values are matched to columns by position.
            query.Append("(Id, IdUM, IdAprovechamiento, IdPS, Estatus, Fecha_Registro, Fecha_Aprobacion, IdSupervisor, Fecha_Calendario, RutaDocumentos, Validada, ValidacionUVA, IdUVA) ");
            query.Append("values (@Id, @IdUM, @IdAprovechamiento, @IdPS, @Estatus, @Fecha_Registro, @Fecha_Aprobacion, @IdSupervisor, @Fecha_Calendario, @RutaDocumentos, @Validada, @ValidacionUVA, @IdUVA)");
            return query.ToString();
        }

        /// <summary>
        /// Like queryAgregar, ignores its argument and returns fixed text with placeholders.
        /// </summary>
        private string queryActualizar(MJ_MASTER_INSTALACIONES mj_master_instalaciones)
        {
            StringBuilder query = new StringBuilder();
            query.Append("update [dbo].[MASTER_INSTALACIONES] set ");
            query.Append("IdUM=@IdUM, IdAprovechamiento=@IdAprovechamiento, IdPS=@IdPS, Estatus=@Estatus, ");
            query.Append("Fecha_Registro=@Fecha_Registro, Fecha_Aprobacion=@Fecha_Aprobacion, IdSupervisor=@IdSupervisor, ");
            query.Append("Fecha_Calendario=@Fecha_Calendario, RutaDocumentos=@RutaDocumentos, Validada=@Validada, ");
            query.Append("ValidacionUVA=@ValidacionUVA, IdUVA=@IdUVA ");
            // Id is not in the SET list, so only the other twelve columns are written and Id
            // serves only to find the row.
            query.Append("where Id=@Id"); return query.ToString();
        }

        /// <summary>
        /// Binds all thirteen placeholders for both the insert and the update. Nullable values go
        /// through ?? DBNull.Value, because a null passed to AddWithValue would leave the parameter
        /// without a value and the command would fail.
        /// </summary>
        private static void agregarParametros(SqlCommand comando, MJ_MASTER_INSTALACIONES mj_master_instalaciones)
        {
            comando.Parameters.AddWithValue("@Id", mj_master_instalaciones.Id);
            comando.Parameters.AddWithValue("@IdUM", mj_master_instalaciones.Idum);
            comando.Parameters.AddWithValue("@IdAprovechamiento", mj_master_instalaciones.Idaprovechamiento);
            comando.Parameters.AddWithValue("@IdPS", mj_master_instalaciones.Idps);
            comando.Parameters.AddWithValue("@Estatus", mj_master_instalaciones.Estatus);
            // The three dates pass through fechaYMD, which removes the time part and maps a
            // missing date to DBNull.
            comando.Parameters.AddWithValue("@Fecha_Registro", fechaYMD(mj_master_instalaciones.Fecha_registro));
            comando.Parameters.AddWithValue("@Fecha_Aprobacion", fechaYMD(mj_master_instalaciones.Fecha_aprobacion));
            // Example: an unset Idsupervisor boxes to null and is stored as SQL NULL, while 7 is
            // stored as 7.
            comando.Parameters.AddWithValue("@IdSupervisor", (object)mj_master_instalaciones.Idsupervisor ?? DBNull.Value);
            comando.Parameters.AddWithValue("@Fecha_Calendario", fechaYMD(mj_master_instalaciones.Fecha_calendario));
            // A null Rutadocumentos string becomes NULL in the column, not an empty string.
            comando.Parameters.AddWithValue("@RutaDocumentos", (object)mj_master_instalaciones.Rutadocumentos ?? DBNull.Value);
            comando.Parameters.AddWithValue("@Validada", (object)mj_master_instalaciones.Validada ?? DBNull.Value);
            comando.Parameters.AddWithValue("@ValidacionUVA", (object)mj_master_instalaciones.ValidacionUVA ?? DBNull.Value);
            comando.Parameters.AddWithValue("@IdUVA", (object)mj_master_instalaciones.IdUVA ?? DBNull.Value);
        }

        /// <summary>
        /// Example: a value at 14:30 is stored with time 00:00 on the same day; a null date gives
        /// DBNull.Value, so the column becomes NULL.
        /// </summary>
        private static object fechaYMD(DateTime? fecha)
        {
            // The cast to object lets both branches of the conditional share one type, since
            // DateTime and DBNull have no common type otherwise.
            return fecha.HasValue ? (object)fecha.Value.Date : DBNull.Value;
        }

        /// <summary>
        /// Builds the single-row lookup used by obtenerPorId from the table name, the Id column and
        /// the value.
        /// </summary>
        private string queryObtenerPorId(int Id)
        {
            CreaQueryObtenerPor clase = new CreaQueryObtenerPor();
            return clase.setQuery("[dbo].[MASTER_INSTALACIONES]", "Id", Id);
        }

        /// <summary>
        /// Unfiltered SELECT used by lista and as the base that two of the list methods extend with
        /// their own WHERE clause.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect clase = new CreaQuerySelect();
            return clase.setQuery("[dbo].[MASTER_INSTALACIONES]");
        }

        /// <summary>
        /// Builds the DELETE text for eliminarPorId from the table name and the Id column.
        /// </summary>
        private string queryElimnarPorId(int Id)
        {
            CreaQueryEliminar clase = new CreaQueryEliminar();
            return clase.setQuery("[dbo].[MASTER_INSTALACIONES]", "Id", Id);
        }

        /// <summary>
        /// Filters on Id; listaPorId maps whatever rows this text returns.
        /// </summary>
        private string querySelectAllPorId(int Id)
        {
            CreaQuerySelectAllWhere clase = new CreaQuerySelectAllWhere();
            return clase.setQuery("[dbo].[MASTER_INSTALACIONES]", "Id", Id);
        }

        /// <summary>
        /// Filters on Estatus; two callers extend it with " and ..." conditions, so its text must
        /// end in a condition those can join.
        /// </summary>
        private string querySelectAllPorEstatus(int estatus)
        {
            CreaQuerySelectAllWhere clase = new CreaQuerySelectAllWhere();
            return clase.setQuery("[dbo].[MASTER_INSTALACIONES]", "Estatus", estatus);
        }

        /// <summary>
        /// Gives the CreaQuerySelectAllWhere helper both the supervisor filter and the name of the
        /// IdUVA column; the caller then adds the Validada=0 condition with " and".
        /// </summary>
        private string querySelectAllPorSupervisorIdUVANulo(int idSupervisor)
        {
            CreaQuerySelectAllWhere clase = new CreaQuerySelectAllWhere();
            return clase.setQueryConCampoNulo("[dbo].[MASTER_INSTALACIONES]", "IdSupervisor", idSupervisor,"IdUVA");
        }

        /// <summary>
        /// Filters on the IdPS column using the id received from listaporIdPrestadora.
        /// </summary>
        private string querySelectAllPorIdPrestadora(int IdPrestadora)
        {
            CreaQuerySelectAllWhere clase = new CreaQuerySelectAllWhere();
            return clase.setQuery("[dbo].[MASTER_INSTALACIONES]", "IdPS", IdPrestadora);
        }

        /// <summary>
        /// Passes the table, the Id column and both row bounds to the paging helper used by the
        /// two-argument listaPorId.
        /// </summary>
        private string querySelectAllPaginadoPorId(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado clase = new CreaQuerySelectPaginado();
            return clase.setQuery("[dbo].[MASTER_INSTALACIONES]", "Id", filaInicio, filaFin);
        }

    }
}
