/*
 * Reads and writes rows of the SQL Server table [dbo].[REPDA] as MJ_REPDA objects. It offers one
 * insert, one update, one delete by UNICO, and three reads: all rows, the rows matching one UNICO,
 * and a window of rows between two positions. Each public method gets its own connection from
 * DataAccessManager, takes its SQL text from a private builder in the Queries region, runs it, and
 * closes the connection in a finally block. No state is kept between calls, so they may come in
 * any order. Reads copy every column into a new MJ_REPDA through ValidaNullables, and writes turn
 * every property into SQL through the CreaQuery helpers.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;
using System.Data;
using System.Data.SqlClient;

using System.Text;
using DAO.StandardServices.ParaBaseDeDatos;



namespace DAO.DAOJ
{
    /// <summary>
    /// The class has no fields. Every method builds its own connection, query and helpers, so one
    /// instance can serve any number of calls without carrying anything from one call to the next.
    /// </summary>
    public class DAOJ_REPDA : IDAOJ_REPDA
    {

        #region CREATE, ADD
        /// <summary>
        /// Inserts one row built from every property of mj_repda, including Unico. Nothing is
        /// returned, and the row count from ExecuteNonQuery is discarded. The caller learns about
        /// failure only through the exception that is rethrown after the connection is closed.
        /// </summary>
        public void agregar(MJ_REPDA mj_repda)
        {

            // SqlCommand.ExecuteNonQuery does not open a closed connection the way
            // SqlDataAdapter.Fill does. This method therefore relies on GetConnection1 handing
            // back a connection that is already open.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            // The whole INSERT text is built before the command exists. Any change to the column
            // set belongs in queryAgregar, not here.
            string query = queryAgregar(mj_repda);

            try
            {
                // The command runs the text exactly as queryAgregar produced it, with no
                // SqlParameter objects added, so every value is already inside the string.
                SqlCommand command = new SqlCommand(query, connection);
                command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // The finally block runs whether the insert succeeded or threw. The catch above
                // only rethrows, so the caller still gets the original exception, but only after
                // the connection is closed.
                connection.Close();
            }

        }
        #endregion

        #region UPDATE
        /// <summary>
        /// Overwrites every column of the row whose UNICO equals mj_repda.Unico with the object's
        /// current values. Because no column is skipped, a caller that wants to change one field
        /// should start from a fully loaded record (for example from obtenerPorUNICO). Otherwise
        /// the other columns receive whatever the object holds. The affected row count is ignored,
        /// so updating a Unico that matches no row returns normally.
        /// </summary>
        public void actualizar(MJ_REPDA mj_repda)
        {
            // Like agregar, this path goes straight to ExecuteNonQuery without opening the
            // connection, so it needs GetConnection1 to return it already open.
            SqlConnection cnn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_repda);
            SqlCommand comand = new SqlCommand(query, cnn);

            try
            {

                // Running the UPDATE is the only step inside try. Building the command happened
                // above, so only database errors from execution pass through the catch and finally
                // here.
                comand.ExecuteNonQuery();
            }
            catch (System.Exception)
            {

                throw;
            }
            finally
            {
                // The connection is closed after both success and failure. An exception from the
                // UPDATE still propagates, because the catch only rethrows it.
                cnn.Close();
            }
        }
        #endregion

        #region READ
        /// <summary>
        /// Returns every row of the table, one MJ_REPDA per row, in the order the SELECT from
        /// querySelectAll yields them. An empty table gives an empty list, never null. All rows are
        /// loaded into a DataTable in memory first, so for large tables the paged overload of
        /// listaPorUNICO keeps each call smaller.
        /// </summary>
        public List<MJ_REPDA> lista()
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_REPDA> listaEntidad = new List<MJ_REPDA>();
            MJ_REPDA mj_repda;
			// One ValidaNullables instance converts the cells of every row in this call. It is the
			// single place where database nulls are turned into model values.
			ValidaNullables validaNullables = new ValidaNullables();

            // The SELECT text comes from querySelectAll, which names only the table. Column
            // selection and order are left to CreaQuerySelect.
            string query = querySelectAll();

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                // SqlDataAdapter.Fill opens a closed connection itself and returns it to its prior
                // state afterwards. The Close in finally still matters when GetConnection1 returns
                // the connection open.
                da.Fill(dt);

                // Each DataRow becomes a fresh MJ_REPDA. Objects are never reused between rows, so
                // list entries do not share state.
                foreach (DataRow dr in dt.Rows)
                {
                    mj_repda = new MJ_REPDA();
                    // Unico is the only column read with intd, and every other column goes through
                    // stringd. This same mapping block appears in obtenerPorUNICO and in both
                    // listaPorUNICO overloads. A new or renamed column must be changed in all four
                    // blocks, and also in queryAgregar and queryActualizar, or reads and writes
                    // will drift apart.
                    mj_repda.Unico = validaNullables.intd(dr, "Unico");
					// Column names here are the ones the DataTable receives from the SELECT. They
					// must match those names as ValidaNullables looks them up, independent of the
					// spelling queryActualizar uses when writing.
					mj_repda.Fecha_ced = validaNullables.stringd(dr, "Fecha_Ced");
					mj_repda.Titulo = validaNullables.stringd(dr, "Titulo");
					mj_repda.Anexo = validaNullables.stringd(dr, "Anexo");
					mj_repda.Vol_titulo = validaNullables.stringd(dr, "Vol_Titulo");
					mj_repda.Vol_anexo = validaNullables.stringd(dr, "Vol_Anexo");
					mj_repda.Replegal = validaNullables.stringd(dr, "Replegal");
					mj_repda.Domiciliofiscal = validaNullables.stringd(dr, "Domiciliofiscal");
					mj_repda.Rfc = validaNullables.stringd(dr, "Rfc");
					mj_repda.F10 = validaNullables.stringd(dr, "F10");
					mj_repda.Responsable = validaNullables.stringd(dr, "Responsable");
					mj_repda.Dgtpfis = validaNullables.stringd(dr, "Dgtpfis");
					mj_repda.Dgtpmor = validaNullables.stringd(dr, "Dgtpmor");
					mj_repda.Titular = validaNullables.stringd(dr, "Titular");
					mj_repda.Calle = validaNullables.stringd(dr, "Calle");
					mj_repda.Exterior = validaNullables.stringd(dr, "Exterior");
					mj_repda.Colonia = validaNullables.stringd(dr, "Colonia");
					mj_repda.Cp = validaNullables.stringd(dr, "Cp");
					mj_repda.Municipio = validaNullables.stringd(dr, "Municipio");
					mj_repda.Usuario = validaNullables.stringd(dr, "Usuario");
					mj_repda.Opera = validaNullables.stringd(dr, "Opera");
					mj_repda.Rehab = validaNullables.stringd(dr, "Rehab");
					mj_repda.Sinuso = validaNullables.stringd(dr, "Sinuso");
					mj_repda.Enconst = validaNullables.stringd(dr, "Enconst");
					mj_repda.Cegado = validaNullables.stringd(dr, "Cegado");
					mj_repda.Colonia1 = validaNullables.stringd(dr, "Colonia1");
					mj_repda.Estado = validaNullables.stringd(dr, "Estado");
					mj_repda.Lat_g = validaNullables.stringd(dr, "Lat_G");
					mj_repda.Lat_m = validaNullables.stringd(dr, "Lat_M");
					mj_repda.Lat_s = validaNullables.stringd(dr, "Lat_S");
					mj_repda.Long_g = validaNullables.stringd(dr, "Long_G");
					mj_repda.Long_m = validaNullables.stringd(dr, "Long_M");
					mj_repda.Long_s = validaNullables.stringd(dr, "Long_S");
					mj_repda.Cgalatgd = validaNullables.stringd(dr, "Cgalatgd");
					mj_repda.Cgalongd = validaNullables.stringd(dr, "Cgalongd");
					mj_repda.Agro = validaNullables.stringd(dr, "Agro");
					mj_repda.Pecuario = validaNullables.stringd(dr, "Pecuario");
					mj_repda.Indust = validaNullables.stringd(dr, "Indust");
					mj_repda.Publico = validaNullables.stringd(dr, "Publico");
					mj_repda.Svcio = validaNullables.stringd(dr, "Svcio");
					mj_repda.Dom = validaNullables.stringd(dr, "Dom");
					mj_repda.Multi = validaNullables.stringd(dr, "Multi");
					mj_repda.Descripcion = validaNullables.stringd(dr, "Descripcion");
					mj_repda.Diampozo = validaNullables.stringd(dr, "Diampozo");
					mj_repda.Diamdesc = validaNullables.stringd(dr, "Diamdesc");
					mj_repda.Med_ok = validaNullables.stringd(dr, "Med_Ok");
					mj_repda.Marca = validaNullables.stringd(dr, "Marca");
					mj_repda.Tipo = validaNullables.stringd(dr, "Tipo");
					mj_repda.Serie = validaNullables.stringd(dr, "Serie");
					mj_repda.Lecta = validaNullables.stringd(dr, "Lecta");
					mj_repda.Diam_med = validaNullables.stringd(dr, "Diam_Med");
					mj_repda.Mat_desc = validaNullables.stringd(dr, "Mat_Desc");
					mj_repda.Calongaar = validaNullables.stringd(dr, "Calongaar");
					mj_repda.Camataab = validaNullables.stringd(dr, "Camataab");
					mj_repda.Areglo = validaNullables.stringd(dr, "Areglo");
					mj_repda.Caudal_aforo = validaNullables.stringd(dr, "Caudal_Aforo");
					mj_repda.Accesorio1 = validaNullables.stringd(dr, "Accesorio1");
					mj_repda.Accesorio2 = validaNullables.stringd(dr, "Accesorio2");
					mj_repda.Dibujo_iso = validaNullables.stringd(dr, "Dibujo_Iso");
					mj_repda.Croq_loc = validaNullables.stringd(dr, "Croq_Loc");
					mj_repda.Foto_pan = validaNullables.stringd(dr, "Foto_Pan");
					mj_repda.Foto_desc = validaNullables.stringd(dr, "Foto_Desc");
					mj_repda.Foto_med = validaNullables.stringd(dr, "Foto_Med");

                    // Rows are appended in the order the DataTable holds them, so the list order
                    // equals the result order of the query.
                    listaEntidad.Add(mj_repda);

                }

                // Returning from inside try still runs the finally block, so the connection is
                // closed before the caller receives the list.
                return listaEntidad;

            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing here covers the normal return, a failed Fill and a failed conversion in
                // ValidaNullables alike.
                connection.Close();
            }
        }

        /// <summary>
        /// Looks up the row with the given UNICO and returns it only when exactly one row matches.
        /// For example, UNICO 7 matching a single row returns that row mapped. UNICO 7 matching no
        /// rows, or matching two, returns null. A caller cannot tell "not found" from "duplicated"
        /// by the result. listaPorUNICO(int) returns all matches when that difference matters.
        /// </summary>
        public MJ_REPDA obtenerPorUNICO(int UNICO)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable dt = new DataTable();
            string query = queryObtenerPorUNICO(UNICO);
            // The object is created before the query runs but is returned only in the one-row
            // case. Both other outcomes return null instead of this empty instance.
            MJ_REPDA mj_repda = new MJ_REPDA();
			ValidaNullables validaNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                // Fill loads every matching row, not just the first, so the count below reflects
                // all rows that share this UNICO.
                da.Fill(dt);
                // The row count decides the outcome: 1 fills and returns the object, and 0 or more
                // than 1 returns null.
                int contador = dt.Rows.Count;

                // Only the exactly-one-row case reaches the mapping. The column list below must
                // stay identical to the one in lista and in the listaPorUNICO overloads.
                if (dt != null && contador == 1)
                {
                    // With the count checked as 1, index 0 is the only row and always exists here.
                    DataRow dr = dt.Rows[0];
                    mj_repda.Unico = validaNullables.intd(dr, "Unico");
					mj_repda.Fecha_ced = validaNullables.stringd(dr, "Fecha_Ced");
					mj_repda.Titulo = validaNullables.stringd(dr, "Titulo");
					mj_repda.Anexo = validaNullables.stringd(dr, "Anexo");
					mj_repda.Vol_titulo = validaNullables.stringd(dr, "Vol_Titulo");
					mj_repda.Vol_anexo = validaNullables.stringd(dr, "Vol_Anexo");
					mj_repda.Replegal = validaNullables.stringd(dr, "Replegal");
					mj_repda.Domiciliofiscal = validaNullables.stringd(dr, "Domiciliofiscal");
					mj_repda.Rfc = validaNullables.stringd(dr, "Rfc");
					mj_repda.F10 = validaNullables.stringd(dr, "F10");
					mj_repda.Responsable = validaNullables.stringd(dr, "Responsable");
					mj_repda.Dgtpfis = validaNullables.stringd(dr, "Dgtpfis");
					mj_repda.Dgtpmor = validaNullables.stringd(dr, "Dgtpmor");
					mj_repda.Titular = validaNullables.stringd(dr, "Titular");
					mj_repda.Calle = validaNullables.stringd(dr, "Calle");
					mj_repda.Exterior = validaNullables.stringd(dr, "Exterior");
					mj_repda.Colonia = validaNullables.stringd(dr, "Colonia");
					mj_repda.Cp = validaNullables.stringd(dr, "Cp");
					mj_repda.Municipio = validaNullables.stringd(dr, "Municipio");
					mj_repda.Usuario = validaNullables.stringd(dr, "Usuario");
					mj_repda.Opera = validaNullables.stringd(dr, "Opera");
					mj_repda.Rehab = validaNullables.stringd(dr, "Rehab");
					mj_repda.Sinuso = validaNullables.stringd(dr, "Sinuso");
					mj_repda.Enconst = validaNullables.stringd(dr, "Enconst");
					mj_repda.Cegado = validaNullables.stringd(dr, "Cegado");
					mj_repda.Colonia1 = validaNullables.stringd(dr, "Colonia1");
					mj_repda.Estado = validaNullables.stringd(dr, "Estado");
					mj_repda.Lat_g = validaNullables.stringd(dr, "Lat_G");
					mj_repda.Lat_m = validaNullables.stringd(dr, "Lat_M");
					mj_repda.Lat_s = validaNullables.stringd(dr, "Lat_S");
					mj_repda.Long_g = validaNullables.stringd(dr, "Long_G");
					mj_repda.Long_m = validaNullables.stringd(dr, "Long_M");
					mj_repda.Long_s = validaNullables.stringd(dr, "Long_S");
					mj_repda.Cgalatgd = validaNullables.stringd(dr, "Cgalatgd");
					mj_repda.Cgalongd = validaNullables.stringd(dr, "Cgalongd");
					mj_repda.Agro = validaNullables.stringd(dr, "Agro");
					mj_repda.Pecuario = validaNullables.stringd(dr, "Pecuario");
					mj_repda.Indust = validaNullables.stringd(dr, "Indust");
					mj_repda.Publico = validaNullables.stringd(dr, "Publico");
					mj_repda.Svcio = validaNullables.stringd(dr, "Svcio");
					mj_repda.Dom = validaNullables.stringd(dr, "Dom");
					mj_repda.Multi = validaNullables.stringd(dr, "Multi");
					mj_repda.Descripcion = validaNullables.stringd(dr, "Descripcion");
					mj_repda.Diampozo = validaNullables.stringd(dr, "Diampozo");
					mj_repda.Diamdesc = validaNullables.stringd(dr, "Diamdesc");
					mj_repda.Med_ok = validaNullables.stringd(dr, "Med_Ok");
					mj_repda.Marca = validaNullables.stringd(dr, "Marca");
					mj_repda.Tipo = validaNullables.stringd(dr, "Tipo");
					mj_repda.Serie = validaNullables.stringd(dr, "Serie");
					mj_repda.Lecta = validaNullables.stringd(dr, "Lecta");
					mj_repda.Diam_med = validaNullables.stringd(dr, "Diam_Med");
					mj_repda.Mat_desc = validaNullables.stringd(dr, "Mat_Desc");
					mj_repda.Calongaar = validaNullables.stringd(dr, "Calongaar");
					mj_repda.Camataab = validaNullables.stringd(dr, "Camataab");
					mj_repda.Areglo = validaNullables.stringd(dr, "Areglo");
					mj_repda.Caudal_aforo = validaNullables.stringd(dr, "Caudal_Aforo");
					mj_repda.Accesorio1 = validaNullables.stringd(dr, "Accesorio1");
					mj_repda.Accesorio2 = validaNullables.stringd(dr, "Accesorio2");
					mj_repda.Dibujo_iso = validaNullables.stringd(dr, "Dibujo_Iso");
					mj_repda.Croq_loc = validaNullables.stringd(dr, "Croq_Loc");
					mj_repda.Foto_pan = validaNullables.stringd(dr, "Foto_Pan");
					mj_repda.Foto_desc = validaNullables.stringd(dr, "Foto_Desc");
					mj_repda.Foto_med = validaNullables.stringd(dr, "Foto_Med");
                }
                else
                {
                    // More than one row with the same UNICO yields null rather than picking one of
                    // them.
                    if (contador > 1) { return null; }
                    // No matching row also yields null. Together with the line above, every count
                    // other than 1 ends here before the mapped object is returned.
                    if (contador < 1) { return null; }

                }

                // Reached only after the single-row branch has filled every property, because both
                // other counts returned earlier.
                return mj_repda;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The connection is closed on both null results, on a found record and on an
                // exception.
                connection.Close();
            }
        }

        #endregion

        #region DELETE
        /// <summary>
        /// Removes the rows whose UNICO equals the argument, using the DELETE text from
        /// queryElimnarPorUNICO. The affected row count is discarded, so the caller cannot tell
        /// whether any row was removed.
        /// </summary>
        public void eliminarPorUNICO(int UNICO)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorUNICO(UNICO);
            // The command is built before try. As in agregar and actualizar, ExecuteNonQuery below
            // needs the connection that GetConnection1 returned to be open already.
            SqlCommand command = new SqlCommand(query, connection);

            try
            {
                // The DELETE runs as one statement with no surrounding transaction in this method.
                command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // SqlException and every other exception both leave the method. In either case the
                // finally block closes the connection before the error reaches the caller.
                throw ex;
            }
            catch
            {
                throw;

            }
            finally
            {
                // The connection is closed after the delete, whether it removed rows, matched none
                // or failed.
                connection.Close();
            }
        }
        #endregion

        #region SELECTPorUNICO

        /// <summary>
        /// List form of the UNICO lookup. It returns every row with that UNICO: an empty list when
        /// none match, and several entries when the value is duplicated. obtenerPorUNICO gives null
        /// in both of those cases.
        /// </summary>
        public List<MJ_REPDA> listaPorUNICO(int UNICO)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_REPDA> listaEntidad = new List<MJ_REPDA>();
            MJ_REPDA mj_repda;
			ValidaNullables validaNullables = new ValidaNullables();

            // The WHERE text comes from CreaQuerySelectAllWhere with the table, the UNICO column
            // and the value, so the match rule is whatever that builder writes.
            string query = querySelectAllPorUNICO(UNICO);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                da.Fill(dt);

                // The mapping is the same as in lista, applied to every row the filtered SELECT
                // returns.
                foreach (DataRow dr in dt.Rows)
                {
                    mj_repda = new MJ_REPDA();
                    mj_repda.Unico = validaNullables.intd(dr, "Unico");
					mj_repda.Fecha_ced = validaNullables.stringd(dr, "Fecha_Ced");
					mj_repda.Titulo = validaNullables.stringd(dr, "Titulo");
					mj_repda.Anexo = validaNullables.stringd(dr, "Anexo");
					mj_repda.Vol_titulo = validaNullables.stringd(dr, "Vol_Titulo");
					mj_repda.Vol_anexo = validaNullables.stringd(dr, "Vol_Anexo");
					mj_repda.Replegal = validaNullables.stringd(dr, "Replegal");
					mj_repda.Domiciliofiscal = validaNullables.stringd(dr, "Domiciliofiscal");
					mj_repda.Rfc = validaNullables.stringd(dr, "Rfc");
					mj_repda.F10 = validaNullables.stringd(dr, "F10");
					mj_repda.Responsable = validaNullables.stringd(dr, "Responsable");
					mj_repda.Dgtpfis = validaNullables.stringd(dr, "Dgtpfis");
					mj_repda.Dgtpmor = validaNullables.stringd(dr, "Dgtpmor");
					mj_repda.Titular = validaNullables.stringd(dr, "Titular");
					mj_repda.Calle = validaNullables.stringd(dr, "Calle");
					mj_repda.Exterior = validaNullables.stringd(dr, "Exterior");
					mj_repda.Colonia = validaNullables.stringd(dr, "Colonia");
					mj_repda.Cp = validaNullables.stringd(dr, "Cp");
					mj_repda.Municipio = validaNullables.stringd(dr, "Municipio");
					mj_repda.Usuario = validaNullables.stringd(dr, "Usuario");
					mj_repda.Opera = validaNullables.stringd(dr, "Opera");
					mj_repda.Rehab = validaNullables.stringd(dr, "Rehab");
					mj_repda.Sinuso = validaNullables.stringd(dr, "Sinuso");
					mj_repda.Enconst = validaNullables.stringd(dr, "Enconst");
					mj_repda.Cegado = validaNullables.stringd(dr, "Cegado");
					mj_repda.Colonia1 = validaNullables.stringd(dr, "Colonia1");
					mj_repda.Estado = validaNullables.stringd(dr, "Estado");
					mj_repda.Lat_g = validaNullables.stringd(dr, "Lat_G");
					mj_repda.Lat_m = validaNullables.stringd(dr, "Lat_M");
					mj_repda.Lat_s = validaNullables.stringd(dr, "Lat_S");
					mj_repda.Long_g = validaNullables.stringd(dr, "Long_G");
					mj_repda.Long_m = validaNullables.stringd(dr, "Long_M");
					mj_repda.Long_s = validaNullables.stringd(dr, "Long_S");
					mj_repda.Cgalatgd = validaNullables.stringd(dr, "Cgalatgd");
					mj_repda.Cgalongd = validaNullables.stringd(dr, "Cgalongd");
					mj_repda.Agro = validaNullables.stringd(dr, "Agro");
					mj_repda.Pecuario = validaNullables.stringd(dr, "Pecuario");
					mj_repda.Indust = validaNullables.stringd(dr, "Indust");
					mj_repda.Publico = validaNullables.stringd(dr, "Publico");
					mj_repda.Svcio = validaNullables.stringd(dr, "Svcio");
					mj_repda.Dom = validaNullables.stringd(dr, "Dom");
					mj_repda.Multi = validaNullables.stringd(dr, "Multi");
					mj_repda.Descripcion = validaNullables.stringd(dr, "Descripcion");
					mj_repda.Diampozo = validaNullables.stringd(dr, "Diampozo");
					mj_repda.Diamdesc = validaNullables.stringd(dr, "Diamdesc");
					mj_repda.Med_ok = validaNullables.stringd(dr, "Med_Ok");
					mj_repda.Marca = validaNullables.stringd(dr, "Marca");
					mj_repda.Tipo = validaNullables.stringd(dr, "Tipo");
					mj_repda.Serie = validaNullables.stringd(dr, "Serie");
					mj_repda.Lecta = validaNullables.stringd(dr, "Lecta");
					mj_repda.Diam_med = validaNullables.stringd(dr, "Diam_Med");
					mj_repda.Mat_desc = validaNullables.stringd(dr, "Mat_Desc");
					mj_repda.Calongaar = validaNullables.stringd(dr, "Calongaar");
					mj_repda.Camataab = validaNullables.stringd(dr, "Camataab");
					mj_repda.Areglo = validaNullables.stringd(dr, "Areglo");
					mj_repda.Caudal_aforo = validaNullables.stringd(dr, "Caudal_Aforo");
					mj_repda.Accesorio1 = validaNullables.stringd(dr, "Accesorio1");
					mj_repda.Accesorio2 = validaNullables.stringd(dr, "Accesorio2");
					mj_repda.Dibujo_iso = validaNullables.stringd(dr, "Dibujo_Iso");
					mj_repda.Croq_loc = validaNullables.stringd(dr, "Croq_Loc");
					mj_repda.Foto_pan = validaNullables.stringd(dr, "Foto_Pan");
					mj_repda.Foto_desc = validaNullables.stringd(dr, "Foto_Desc");
					mj_repda.Foto_med = validaNullables.stringd(dr, "Foto_Med");

                    listaEntidad.Add(mj_repda);

                }

                // An empty result returns an empty list, not null, because the list is created
                // before the query and returned as is.
                return listaEntidad;

            }
            catch
            {
                throw;
            }
            finally
            {
                // Closed on return and on error, as in the other read methods.
                connection.Close();
            }
        }
        #endregion

        #region SELECT PAGINADO
        /// <summary>
        /// Overload that returns a window of rows rather than the rows with one UNICO, despite
        /// sharing the name. filaInicio and filaFin reach CreaQuerySelectPaginado unchanged,
        /// together with the UNICO column. That builder decides the ordering and whether the bounds
        /// are inclusive. This method checks neither bound, so a start past the end goes to the
        /// builder as given.
        /// </summary>
        public List<MJ_REPDA> listaPorUNICO(int filaInicio, int filaFin)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_REPDA> listaEntidad = new List<MJ_REPDA>();
            MJ_REPDA mj_repda;
			ValidaNullables validaNullables = new ValidaNullables();

            // To walk the table page by page, a caller moves both bounds forward by the same page
            // size on each call. The exact boundary arithmetic follows the builder's rules.
            string query = querySelectAllPaginadoPorUNICO(filaInicio, filaFin);

            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, connection);
                // Only the rows inside the window are loaded into the DataTable, unlike lista,
                // which loads the entire table.
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    mj_repda = new MJ_REPDA();
                    mj_repda.Unico = validaNullables.intd(dr, "Unico");
					mj_repda.Fecha_ced = validaNullables.stringd(dr, "Fecha_Ced");
					mj_repda.Titulo = validaNullables.stringd(dr, "Titulo");
					mj_repda.Anexo = validaNullables.stringd(dr, "Anexo");
					mj_repda.Vol_titulo = validaNullables.stringd(dr, "Vol_Titulo");
					mj_repda.Vol_anexo = validaNullables.stringd(dr, "Vol_Anexo");
					mj_repda.Replegal = validaNullables.stringd(dr, "Replegal");
					mj_repda.Domiciliofiscal = validaNullables.stringd(dr, "Domiciliofiscal");
					mj_repda.Rfc = validaNullables.stringd(dr, "Rfc");
					mj_repda.F10 = validaNullables.stringd(dr, "F10");
					mj_repda.Responsable = validaNullables.stringd(dr, "Responsable");
					mj_repda.Dgtpfis = validaNullables.stringd(dr, "Dgtpfis");
					mj_repda.Dgtpmor = validaNullables.stringd(dr, "Dgtpmor");
					mj_repda.Titular = validaNullables.stringd(dr, "Titular");
					mj_repda.Calle = validaNullables.stringd(dr, "Calle");
					mj_repda.Exterior = validaNullables.stringd(dr, "Exterior");
					mj_repda.Colonia = validaNullables.stringd(dr, "Colonia");
					mj_repda.Cp = validaNullables.stringd(dr, "Cp");
					mj_repda.Municipio = validaNullables.stringd(dr, "Municipio");
					mj_repda.Usuario = validaNullables.stringd(dr, "Usuario");
					mj_repda.Opera = validaNullables.stringd(dr, "Opera");
					mj_repda.Rehab = validaNullables.stringd(dr, "Rehab");
					mj_repda.Sinuso = validaNullables.stringd(dr, "Sinuso");
					mj_repda.Enconst = validaNullables.stringd(dr, "Enconst");
					mj_repda.Cegado = validaNullables.stringd(dr, "Cegado");
					mj_repda.Colonia1 = validaNullables.stringd(dr, "Colonia1");
					mj_repda.Estado = validaNullables.stringd(dr, "Estado");
					mj_repda.Lat_g = validaNullables.stringd(dr, "Lat_G");
					mj_repda.Lat_m = validaNullables.stringd(dr, "Lat_M");
					mj_repda.Lat_s = validaNullables.stringd(dr, "Lat_S");
					mj_repda.Long_g = validaNullables.stringd(dr, "Long_G");
					mj_repda.Long_m = validaNullables.stringd(dr, "Long_M");
					mj_repda.Long_s = validaNullables.stringd(dr, "Long_S");
					mj_repda.Cgalatgd = validaNullables.stringd(dr, "Cgalatgd");
					mj_repda.Cgalongd = validaNullables.stringd(dr, "Cgalongd");
					mj_repda.Agro = validaNullables.stringd(dr, "Agro");
					mj_repda.Pecuario = validaNullables.stringd(dr, "Pecuario");
					mj_repda.Indust = validaNullables.stringd(dr, "Indust");
					mj_repda.Publico = validaNullables.stringd(dr, "Publico");
					mj_repda.Svcio = validaNullables.stringd(dr, "Svcio");
					mj_repda.Dom = validaNullables.stringd(dr, "Dom");
					mj_repda.Multi = validaNullables.stringd(dr, "Multi");
					mj_repda.Descripcion = validaNullables.stringd(dr, "Descripcion");
					mj_repda.Diampozo = validaNullables.stringd(dr, "Diampozo");
					mj_repda.Diamdesc = validaNullables.stringd(dr, "Diamdesc");
					mj_repda.Med_ok = validaNullables.stringd(dr, "Med_Ok");
					mj_repda.Marca = validaNullables.stringd(dr, "Marca");
					mj_repda.Tipo = validaNullables.stringd(dr, "Tipo");
					mj_repda.Serie = validaNullables.stringd(dr, "Serie");
					mj_repda.Lecta = validaNullables.stringd(dr, "Lecta");
					mj_repda.Diam_med = validaNullables.stringd(dr, "Diam_Med");
					mj_repda.Mat_desc = validaNullables.stringd(dr, "Mat_Desc");
					mj_repda.Calongaar = validaNullables.stringd(dr, "Calongaar");
					mj_repda.Camataab = validaNullables.stringd(dr, "Camataab");
					mj_repda.Areglo = validaNullables.stringd(dr, "Areglo");
					mj_repda.Caudal_aforo = validaNullables.stringd(dr, "Caudal_Aforo");
					mj_repda.Accesorio1 = validaNullables.stringd(dr, "Accesorio1");
					mj_repda.Accesorio2 = validaNullables.stringd(dr, "Accesorio2");
					mj_repda.Dibujo_iso = validaNullables.stringd(dr, "Dibujo_Iso");
					mj_repda.Croq_loc = validaNullables.stringd(dr, "Croq_Loc");
					mj_repda.Foto_pan = validaNullables.stringd(dr, "Foto_Pan");
					mj_repda.Foto_desc = validaNullables.stringd(dr, "Foto_Desc");
					mj_repda.Foto_med = validaNullables.stringd(dr, "Foto_Med");

                    listaEntidad.Add(mj_repda);

                }

                // A window beyond the last row returns an empty list, since the list is created up
                // front and nothing is added.
                return listaEntidad;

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
        #endregion

        #region Queries
        /// <summary>
        /// Builds the INSERT text by appending one value per property. No column names are passed,
        /// so the sequence of these calls alone decides which value lands in which column. It has
        /// to follow the table's column order: Unico first, then the strings in the same order
        /// lista reads them.
        /// </summary>
        private string queryAgregar(MJ_REPDA mj_repda)
        {
            CreaQueryInsert query = new CreaQueryInsert();
            StringBuilder sql = new StringBuilder();
            // SetStart opens the statement for [dbo].[REPDA]. The value fragments appended next
            // attach to it, and setEnd closes it.
            sql.Append(query.SetStart("[dbo].[REPDA]"));

            // Unico is the only value written with setInt. Every other property is written with
            // setString, matching how the read methods use intd only for Unico.
            sql.Append(query.setInt(mj_repda.Unico, false, false));

			// Each setString call adds one value. Its two flags stay false for every value except
			// the final one.
			sql.Append(query.setString(mj_repda.Fecha_ced, false, false));

			sql.Append(query.setString(mj_repda.Titulo, false, false));

			sql.Append(query.setString(mj_repda.Anexo, false, false));

			sql.Append(query.setString(mj_repda.Vol_titulo, false, false));

			sql.Append(query.setString(mj_repda.Vol_anexo, false, false));

			sql.Append(query.setString(mj_repda.Replegal, false, false));

			sql.Append(query.setString(mj_repda.Domiciliofiscal, false, false));

			sql.Append(query.setString(mj_repda.Rfc, false, false));

			sql.Append(query.setString(mj_repda.F10, false, false));

			sql.Append(query.setString(mj_repda.Responsable, false, false));

			sql.Append(query.setString(mj_repda.Dgtpfis, false, false));

			sql.Append(query.setString(mj_repda.Dgtpmor, false, false));

			sql.Append(query.setString(mj_repda.Titular, false, false));

			sql.Append(query.setString(mj_repda.Calle, false, false));

			sql.Append(query.setString(mj_repda.Exterior, false, false));

			sql.Append(query.setString(mj_repda.Colonia, false, false));

			sql.Append(query.setString(mj_repda.Cp, false, false));

			sql.Append(query.setString(mj_repda.Municipio, false, false));

			sql.Append(query.setString(mj_repda.Usuario, false, false));

			sql.Append(query.setString(mj_repda.Opera, false, false));

			sql.Append(query.setString(mj_repda.Rehab, false, false));

			sql.Append(query.setString(mj_repda.Sinuso, false, false));

			sql.Append(query.setString(mj_repda.Enconst, false, false));

			sql.Append(query.setString(mj_repda.Cegado, false, false));

			sql.Append(query.setString(mj_repda.Colonia1, false, false));

			sql.Append(query.setString(mj_repda.Estado, false, false));

			sql.Append(query.setString(mj_repda.Lat_g, false, false));

			sql.Append(query.setString(mj_repda.Lat_m, false, false));

			sql.Append(query.setString(mj_repda.Lat_s, false, false));

			sql.Append(query.setString(mj_repda.Long_g, false, false));

			sql.Append(query.setString(mj_repda.Long_m, false, false));

			sql.Append(query.setString(mj_repda.Long_s, false, false));

			sql.Append(query.setString(mj_repda.Cgalatgd, false, false));

			sql.Append(query.setString(mj_repda.Cgalongd, false, false));

			sql.Append(query.setString(mj_repda.Agro, false, false));

			sql.Append(query.setString(mj_repda.Pecuario, false, false));

			sql.Append(query.setString(mj_repda.Indust, false, false));

			sql.Append(query.setString(mj_repda.Publico, false, false));

			sql.Append(query.setString(mj_repda.Svcio, false, false));

			sql.Append(query.setString(mj_repda.Dom, false, false));

			sql.Append(query.setString(mj_repda.Multi, false, false));

			sql.Append(query.setString(mj_repda.Descripcion, false, false));

			sql.Append(query.setString(mj_repda.Diampozo, false, false));

			sql.Append(query.setString(mj_repda.Diamdesc, false, false));

			sql.Append(query.setString(mj_repda.Med_ok, false, false));

			sql.Append(query.setString(mj_repda.Marca, false, false));

			sql.Append(query.setString(mj_repda.Tipo, false, false));

			sql.Append(query.setString(mj_repda.Serie, false, false));

			sql.Append(query.setString(mj_repda.Lecta, false, false));

			sql.Append(query.setString(mj_repda.Diam_med, false, false));

			sql.Append(query.setString(mj_repda.Mat_desc, false, false));

			sql.Append(query.setString(mj_repda.Calongaar, false, false));

			sql.Append(query.setString(mj_repda.Camataab, false, false));

			sql.Append(query.setString(mj_repda.Areglo, false, false));

			sql.Append(query.setString(mj_repda.Caudal_aforo, false, false));

			sql.Append(query.setString(mj_repda.Accesorio1, false, false));

			sql.Append(query.setString(mj_repda.Accesorio2, false, false));

			sql.Append(query.setString(mj_repda.Dibujo_iso, false, false));

			sql.Append(query.setString(mj_repda.Croq_loc, false, false));

			sql.Append(query.setString(mj_repda.Foto_pan, false, false));

			sql.Append(query.setString(mj_repda.Foto_desc, false, false));

			// This is the only call with the first flag true, and it is the last value. If a
			// column is appended after Foto_med, that flag has to move to the new last call and go
			// back to false here.
			sql.Append(query.setString(mj_repda.Foto_med, true, false));

            // setEnd completes the statement after the last value. The returned string is the full
            // INSERT that agregar runs.
            sql.Append(query.setEnd());
            return sql.ToString();
        }

        /// <summary>
        /// Builds the single-key SELECT from the table name, the UNICO column and the integer
        /// value. obtenerPorUNICO then applies the exactly-one-row rule to its result.
        /// </summary>
        private string queryObtenerPorUNICO(int UNICO)
        {
            CreaQueryObtenerPor query = new CreaQueryObtenerPor();
            // The key is passed as an int, so only integer UNICO values can be looked up through
            // this path.
            return query.setQuery("[dbo].[REPDA]", "UNICO", UNICO);
        }

        /// <summary>
        /// Builds the unfiltered SELECT over the whole table, used only by lista.
        /// </summary>
        private string querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();

            return query.setQuery("[dbo].[REPDA]");
        }


        /// <summary>
        /// Builds the UPDATE text. Unlike queryAgregar, every call names its column, so the order
        /// here does not have to follow the table. The final call must still be the only one whose
        /// first flag is true. Column spellings here are the write-side names and are kept separate
        /// from the names the read methods use.
        /// </summary>
        private string queryActualizar(MJ_REPDA mj_repda)
        {
            StringBuilder sql = new StringBuilder();
            CreaQueryUpdate query = new CreaQueryUpdate();

            // setStart opens the UPDATE on [dbo].[REPDA] with its flag false. The SET fragments
            // below attach to it.
            sql.Append(query.setStart("[dbo].[REPDA] ", false));

            // UNICO is assigned its own value. With Unico 42 the text sets UNICO to 42 and the
            // WHERE below also filters on 42, so this method can never move a record to a new key.
            sql.Append(query.setInt("UNICO", mj_repda.Unico, false, false));
		
			// From here on, each string property is written to its named column with both flags
			// false, one assignment per call.
			sql.Append(query.setString("fecha_ced", mj_repda.Fecha_ced, false, false));
		
			sql.Append(query.setString("titulo", mj_repda.Titulo, false, false));
		
			sql.Append(query.setString("anexo", mj_repda.Anexo, false, false));
		
			sql.Append(query.setString("vol_titulo", mj_repda.Vol_titulo, false, false));
		
			sql.Append(query.setString("vol_anexo", mj_repda.Vol_anexo, false, false));
		
			sql.Append(query.setString("repLegal", mj_repda.Replegal, false, false));
		
			sql.Append(query.setString("domicilioFiscal", mj_repda.Domiciliofiscal, false, false));
		
			sql.Append(query.setString("RFC", mj_repda.Rfc, false, false));
		
			sql.Append(query.setString("F10", mj_repda.F10, false, false));
		
			sql.Append(query.setString("responsable", mj_repda.Responsable, false, false));
		
			sql.Append(query.setString("DGTPFIS", mj_repda.Dgtpfis, false, false));
		
			sql.Append(query.setString("DGTPMOR", mj_repda.Dgtpmor, false, false));
		
			sql.Append(query.setString("titular", mj_repda.Titular, false, false));
		
			sql.Append(query.setString("calle", mj_repda.Calle, false, false));
		
			sql.Append(query.setString("exterior", mj_repda.Exterior, false, false));
		
			sql.Append(query.setString("colonia", mj_repda.Colonia, false, false));
		
			sql.Append(query.setString("CP", mj_repda.Cp, false, false));
		
			sql.Append(query.setString("municipio", mj_repda.Municipio, false, false));
		
			sql.Append(query.setString("usuario", mj_repda.Usuario, false, false));
		
			sql.Append(query.setString("opera", mj_repda.Opera, false, false));
		
			sql.Append(query.setString("rehab", mj_repda.Rehab, false, false));
		
			sql.Append(query.setString("sinUso", mj_repda.Sinuso, false, false));
		
			sql.Append(query.setString("enConst", mj_repda.Enconst, false, false));
		
			sql.Append(query.setString("cegado", mj_repda.Cegado, false, false));
		
			sql.Append(query.setString("colonia1", mj_repda.Colonia1, false, false));
		
			sql.Append(query.setString("estado", mj_repda.Estado, false, false));
		
			sql.Append(query.setString("lat_g", mj_repda.Lat_g, false, false));
		
			sql.Append(query.setString("lat_m", mj_repda.Lat_m, false, false));
		
			sql.Append(query.setString("Lat_s", mj_repda.Lat_s, false, false));
		
			sql.Append(query.setString("Long_g", mj_repda.Long_g, false, false));
		
			sql.Append(query.setString("Long_m", mj_repda.Long_m, false, false));
		
			sql.Append(query.setString("Long_s", mj_repda.Long_s, false, false));
		
			sql.Append(query.setString("CGALATGD", mj_repda.Cgalatgd, false, false));
		
			sql.Append(query.setString("CGALONGD", mj_repda.Cgalongd, false, false));
		
			sql.Append(query.setString("agro", mj_repda.Agro, false, false));
		
			sql.Append(query.setString("pecuario", mj_repda.Pecuario, false, false));
		
			sql.Append(query.setString("indust", mj_repda.Indust, false, false));
		
			sql.Append(query.setString("publico", mj_repda.Publico, false, false));
		
			sql.Append(query.setString("svcio", mj_repda.Svcio, false, false));
		
			sql.Append(query.setString("dom", mj_repda.Dom, false, false));
		
			sql.Append(query.setString("multi", mj_repda.Multi, false, false));
		
			sql.Append(query.setString("descripcion", mj_repda.Descripcion, false, false));
		
			sql.Append(query.setString("diamPozo", mj_repda.Diampozo, false, false));
		
			sql.Append(query.setString("diamDesc", mj_repda.Diamdesc, false, false));
		
			sql.Append(query.setString("med_ok", mj_repda.Med_ok, false, false));
		
			sql.Append(query.setString("marca", mj_repda.Marca, false, false));
		
			sql.Append(query.setString("tipo", mj_repda.Tipo, false, false));
		
			sql.Append(query.setString("serie", mj_repda.Serie, false, false));
		
			sql.Append(query.setString("lecta", mj_repda.Lecta, false, false));
		
			sql.Append(query.setString("diam_med", mj_repda.Diam_med, false, false));
		
			sql.Append(query.setString("mat_desc", mj_repda.Mat_desc, false, false));
		
			sql.Append(query.setString("CALONGAAR", mj_repda.Calongaar, false, false));
		
			sql.Append(query.setString("CAMATAAB", mj_repda.Camataab, false, false));
		
			sql.Append(query.setString("areglo", mj_repda.Areglo, false, false));
		
			sql.Append(query.setString("caudal_aforo", mj_repda.Caudal_aforo, false, false));
		
			sql.Append(query.setString("accesorio1", mj_repda.Accesorio1, false, false));
		
			sql.Append(query.setString("accesorio2", mj_repda.Accesorio2, false, false));
		
			sql.Append(query.setString("dibujo_iso", mj_repda.Dibujo_iso, false, false));
		
			sql.Append(query.setString("croq_loc", mj_repda.Croq_loc, false, false));
		
			sql.Append(query.setString("foto_pan", mj_repda.Foto_pan, false, false));
		
			sql.Append(query.setString("foto_desc", mj_repda.Foto_desc, false, false));
		
			// Foto_med is the last assignment and the only one with the first flag true. A column
			// added after it has to take over that flag.
			sql.Append(query.setString("foto_med", mj_repda.Foto_med, true, false));
		

            // The WHERE uses the same mj_repda.Unico written into the SET list above. Which row
            // changes is decided entirely by the object's Unico value.
            sql.Append(query.setWhere("UNICO", mj_repda.Unico));

            return sql.ToString();
        }

        /// <summary>
        /// Builds the DELETE for the given UNICO from the table, the key column and the integer
        /// value. Its WHERE decides how many rows eliminarPorUNICO removes.
        /// </summary>
        private string queryElimnarPorUNICO(int UNICO)
        {
            CreaQueryEliminar query = new CreaQueryEliminar();
            return query.setQuery("[dbo].[REPDA]", "UNICO", UNICO);
        }

        /// <summary>
        /// Builds the filtered SELECT for listaPorUNICO(int). It uses the same table, column and
        /// value as queryObtenerPorUNICO but through a different builder class.
        /// </summary>
        private string querySelectAllPorUNICO(int UNICO)
        {
            CreaQuerySelectAllWhere query = new CreaQuerySelectAllWhere();

            return query.setQuery("[dbo].[REPDA]", "UNICO", UNICO);
        }

        /// <summary>
        /// Builds the paged SELECT for the two-bound overload of listaPorUNICO. The bounds pass
        /// through unchanged.
        /// </summary>
        private string querySelectAllPaginadoPorUNICO(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado query = new CreaQuerySelectPaginado();

            // UNICO is handed to the paging builder together with the bounds, so the window
            // depends on how that builder uses this column.
            return query.setQuery("[dbo].[REPDA]", "UNICO", filaInicio, filaFin);
        }
        #endregion
    }
}
