/*
 * Reads and writes rows of [dbo].[Catalogo_Titulos], mapping Idtitulo, Determinante, Titulo,
 * Validacion and IdPrestadora onto MJ_CatalogoTitulos. A title can be inserted, listed through the
 * query setQueryIsNull builds for idPrestadora, or listed by a given IdPrestadora. It can also
 * have its IdPrestadora overwritten or be fetched alone by IdTitulo. Each public method gets its
 * own connection from DataAccessManager and closes it in a finally block, and the class keeps no
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MODELS.ModelosJ;
using DAO;
using DAO.StandardServices.ParaBaseDeDatos;


namespace DAO.DAOJ
{
    /// <summary>
    /// Declares no fields and no interface, so instances are interchangeable and each call stands
    /// alone.
    /// </summary>
    public class DAOJ_CatalogoTitulos
    {
        /// <summary>
        /// Inserts a title including its Idtitulo, so the caller supplies the key value.
        /// Determinante, Titulo, Validacion and IdPrestadora are sent as DBNull.Value when they are
        /// null.
        /// </summary>
        public void agregar(MJ_CatalogoTitulos mj_cat_Titulos)
        {


            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            String query = queryAgregar(mj_cat_Titulos);
            try
            {
                SqlCommand comandoSql = new SqlCommand(query, conexionSql);
                comandoSql.Parameters.AddWithValue("@Idtitulo", mj_cat_Titulos.Idtitulo);
                comandoSql.Parameters.AddWithValue("@Determinante", (object)mj_cat_Titulos.Determinante ?? DBNull.Value);
                comandoSql.Parameters.AddWithValue("@Titulo", (object)mj_cat_Titulos.Titulo ?? DBNull.Value);
                comandoSql.Parameters.AddWithValue("@Validacion", (object)mj_cat_Titulos.Validacion ?? DBNull.Value);
                comandoSql.Parameters.AddWithValue("@IdPrestadora", (object)mj_cat_Titulos.IdPrestadora ?? DBNull.Value);
                // ExecuteNonQuery needs the connection from GetConnection1 to be open already,
                // because it does not open one itself.
                comandoSql.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        /// <summary>
        /// Columns and VALUES placeholders pair up by position, and the placeholder names must
        /// match the parameters agregar adds.
        /// </summary>
        private String queryAgregar(MJ_CatalogoTitulos mj_cat_Titulos)
        {
            StringBuilder query = new StringBuilder();
            query.Append("INSERT INTO [dbo].[Catalogo_Titulos] (Idtitulo, Determinante, Titulo, Validacion, IdPrestadora)");
            query.Append(" VALUES (@Idtitulo, @Determinante, @Titulo, @Validacion, @IdPrestadora)");
            return query.ToString();
        }



        /// <summary>
        /// Its SQL is the text setQueryIsNull builds for the idPrestadora column, not the
        /// querySelectAll text. Matching rows are mapped into a new list, and no rows gives an
        /// empty list.
        /// </summary>
        public List<MJ_CatalogoTitulos> lista()
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            List<MJ_CatalogoTitulos> MJ_CatalogoTitulos = new List<MJ_CatalogoTitulos>();
            MJ_CatalogoTitulos mj_catalogoTitulos;
            ValidaNullables validarNullables = new ValidaNullables();
            String query = querySelectAllPorIdPrestadoraIsNull();

            try
            {
                DataTable tablaSql = new DataTable();
                SqlDataAdapter comandoSql = new SqlDataAdapter(query, conexionSql);
                comandoSql.Fill(tablaSql);

                foreach (DataRow seleccionDeFila in tablaSql.Rows)
                {
                    mj_catalogoTitulos = new MJ_CatalogoTitulos();
                    mj_catalogoTitulos.Idtitulo = validarNullables.intd(seleccionDeFila, "Idtitulo");
                    mj_catalogoTitulos.Determinante = validarNullables.stringd(seleccionDeFila, "Determinante");
                    mj_catalogoTitulos.Titulo = validarNullables.stringd(seleccionDeFila, "Titulo");
                    mj_catalogoTitulos.Validacion = validarNullables.stringd(seleccionDeFila, "Validacion");
                    // IdPrestadora is read with intv, while Idtitulo uses intd.
                    mj_catalogoTitulos.IdPrestadora = validarNullables.intv(seleccionDeFila, "IdPrestadora");
                    MJ_CatalogoTitulos.Add(mj_catalogoTitulos);
                }
                return MJ_CatalogoTitulos;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        /// <summary>
        /// Maps every row returned by the CreaQueryObtenerPor text for the IdPrestadora column.
        /// Many rows give many entries and none gives an empty list, never null.
        /// </summary>
        public List<MJ_CatalogoTitulos> listaCatalogoTitulosPorPrestadora(Int32 idPrestadora)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            List<MJ_CatalogoTitulos> MJ_CatalogoTitulos = new List<MJ_CatalogoTitulos>();
            MJ_CatalogoTitulos mj_catalogoTitulos;
            ValidaNullables validarNullables = new ValidaNullables();
            String query = queryObtenerPorIdPrestadora(idPrestadora);

            try
            {
                DataTable tablaSql = new DataTable();
                SqlDataAdapter comandoSql = new SqlDataAdapter(query, conexionSql);
                comandoSql.Fill(tablaSql);

                foreach (DataRow seleccionDeFila in tablaSql.Rows)
                {
                    mj_catalogoTitulos = new MJ_CatalogoTitulos();
                    mj_catalogoTitulos.Idtitulo = validarNullables.intd(seleccionDeFila, "Idtitulo");
                    mj_catalogoTitulos.Determinante = validarNullables.stringd(seleccionDeFila, "Determinante");
                    mj_catalogoTitulos.Titulo = validarNullables.stringd(seleccionDeFila, "Titulo");
                    mj_catalogoTitulos.Validacion = validarNullables.stringd(seleccionDeFila, "Validacion");
                    mj_catalogoTitulos.IdPrestadora = validarNullables.intv(seleccionDeFila, "IdPrestadora");
                    MJ_CatalogoTitulos.Add(mj_catalogoTitulos);
                }
                return MJ_CatalogoTitulos;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexionSql.Close();
            }
        }

        private String querySelectAll()
        {
            CreaQuerySelect creaQuerySelect = new CreaQuerySelect();
            return creaQuerySelect.setQuery("[dbo].[Catalogo_Titulos]");
        }

        private String querySelectAllPorIdPrestadoraIsNull()
        {
            CreaQuerySelectAllWhereIsNullONotNull qs = new CreaQuerySelectAllWhereIsNullONotNull();
            return qs.setQueryIsNull("[dbo].[Catalogo_Titulos]", "idPrestadora");
        }

        private String queryObtenerPorIdPrestadora(int IdPrestadora)
        {
            CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Catalogo_Titulos]", "IdPrestadora", IdPrestadora);
        }

        /// <summary>
        /// Builds the same kind of lookup as queryObtenerPorIdPrestadora, but on the IdTitulo
        /// column. obtenerPorIdTitulo uses it.
        /// </summary>
        private String queryObtenerPorIdTitulo(int IdTitulo)
        {
            CreaQueryObtenerPor creaQueryObtenerPor = new CreaQueryObtenerPor();
            return creaQueryObtenerPor.setQuery("[dbo].[Catalogo_Titulos]", "IdTitulo", IdTitulo);
        }

        /// <summary>
        /// Changes only idPrestadora on the title whose IdTitulo matches, leaving the other columns
        /// as they are. A null IdPrestadora is written as database NULL, which clears the
        /// assignment.
        /// </summary>
        public void actualizarAsignacionTitulosPrestadoras(MJ_CatalogoTitulos mj_CatalogoTitulos)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            // The table name has no [dbo] prefix, unlike the other statements here, so SQL Server
            // resolves it through the connecting user's default schema.
            String query = "" +
                "update Catalogo_Titulos"+
                " set "+
                "idPrestadora=@idPrestadora"+
                " where IdTitulo=@idTitulo";
            SqlCommand comandoSql = new SqlCommand(query, conexionSql);
            comandoSql.Parameters.AddWithValue("@idPrestadora", (object)mj_CatalogoTitulos.IdPrestadora ?? DBNull.Value);
            comandoSql.Parameters.AddWithValue("@idTitulo", mj_CatalogoTitulos.Idtitulo);
            try
            {
                comandoSql.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conexionSql.Close();
            }
        }



        /// <summary>
        /// Returns the single matching title, or null when no row or more than one row matches. For
        /// example, an IdTitulo with no row gives null, not an empty MJ_CatalogoTitulos.
        /// </summary>
        public MJ_CatalogoTitulos obtenerPorIdTitulo(int IdTitulo)
        {
            SqlConnection conexionSql = new DataAccessManager().GetConnection1();
            DataTable tablaSql = new DataTable();
            String query = queryObtenerPorIdTitulo(IdTitulo);
            MJ_CatalogoTitulos mj_catalogoTitulo = new MJ_CatalogoTitulos();
            ValidaNullables validarNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter adaptadorSql = new SqlDataAdapter(query, conexionSql);
                adaptadorSql.Fill(tablaSql);
                int registros = tablaSql.Rows.Count;
                if (tablaSql != null && registros == 1)
                {
                    DataRow filaRegistro = tablaSql.Rows[0];
                    mj_catalogoTitulo.Idtitulo = validarNullables.intd(filaRegistro, "Idtitulo");
                    mj_catalogoTitulo.Determinante = validarNullables.stringd(filaRegistro, "Determinante");
                    mj_catalogoTitulo.Titulo = validarNullables.stringd(filaRegistro, "Titulo");
                    mj_catalogoTitulo.Validacion = validarNullables.stringd(filaRegistro, "Validacion");
                    mj_catalogoTitulo.IdPrestadora = validarNullables.intv(filaRegistro, "IdPrestadora");

                }
                else if (registros > 1)
                {
                    return null;
                }
                else if (registros < 1)
                {
                    return null;
                }
                // Reached only after exactly one row was mapped, because the other row counts have
                // already returned null.
                return mj_catalogoTitulo;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closes the connection whether Fill succeeded, threw, or the method returned null
                // early.
                conexionSql.Close();
            }
        }
    }
}
