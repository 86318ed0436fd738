/*
 * Reads the Catalogo_Titulos table into MJ_Cat_Titulos_Validar objects, either the whole table or
 * the single row matching a validation text and an IdPrestadora. Each public method takes its own
 * connection from DataAccessManager, fills a DataTable through a SqlDataAdapter, maps the columns
 * with ValidaNullables, and closes the connection in a finally block whether the read succeeds or
 * throws. The class keeps no fields, so its methods can be called in any order.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO.DAOJ
{
    #region Clase
    public class DAOJ_Cat_Titulos_Validar
    {
        #region Metodos
        /// <summary>
        /// Returns one object per row of Catalogo_Titulos. An empty table gives an empty list, not
        /// null, and database errors are rethrown after the connection is closed.
        /// </summary>
        public List<MJ_Cat_Titulos_Validar> lista()
        {

            SqlConnection connection = new DataAccessManager().GetConnection1();
            
            List<MJ_Cat_Titulos_Validar> MJ_Cat_Titulos_Validar_Lista = new List<MJ_Cat_Titulos_Validar>();
            MJ_Cat_Titulos_Validar mj_MJ_Cat_Titulos_Validar;
            
            ValidaNullables paraNullables = new ValidaNullables();
            String query = querySelectAll();
            try
            {
                DataTable DT = new DataTable();
                SqlDataAdapter DATA = new SqlDataAdapter(query, connection);
                DATA.Fill(DT);
                
                foreach (DataRow reader in DT.Rows)
                {
                    mj_MJ_Cat_Titulos_Validar = new MJ_Cat_Titulos_Validar();
                    mj_MJ_Cat_Titulos_Validar.Idtitulo = paraNullables.intd(reader, "Idtitulo");
                    mj_MJ_Cat_Titulos_Validar.Determinante = paraNullables.stringd(reader, "Determinante");
                    mj_MJ_Cat_Titulos_Validar.Titulo = paraNullables.stringd(reader, "Titulo");
                    // The model's Titulo_Validar property is filled from the Validacion column, so
                    // a rename on either side must keep this pairing.
                    mj_MJ_Cat_Titulos_Validar.Titulo_Validar = paraNullables.stringd(reader, "Validacion");
                    mj_MJ_Cat_Titulos_Validar.IdPrestadora = paraNullables.intv(reader, "IdPrestadora");

                    MJ_Cat_Titulos_Validar_Lista.Add(mj_MJ_Cat_Titulos_Validar);
                }

                return MJ_Cat_Titulos_Validar_Lista;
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
        /// Returns a title only when exactly one row matches both Validacion and IdPrestadora. Zero
        /// or several matches both give null, so callers must test for null.
        /// </summary>
        public MJ_Cat_Titulos_Validar obtenerTituloValidar(String Titulo_Validar, int idPrestadora)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            DataTable DT = new System.Data.DataTable();
            String query = querySelectAllPorTitulo();

            MJ_Cat_Titulos_Validar mj_MJ_Cat_Titulos_Validar = new MJ_Cat_Titulos_Validar();
            ValidaNullables paraNullables = new ValidaNullables();
            try
            {
                SqlDataAdapter DATA = new SqlDataAdapter(query, connection);
                // A null title is sent as DBNull.Value because ADO.NET treats a null parameter
                // value as not supplied. With SQL Server's default ANSI_NULLS setting, Validacion
                // = NULL matches no row, so a null title ends in a null result.
                DATA.SelectCommand.Parameters.AddWithValue("@Validacion", (object)Titulo_Validar ?? DBNull.Value);
                DATA.SelectCommand.Parameters.AddWithValue("@IdPrestadora", idPrestadora);
                DATA.Fill(DT);
                int RowCount = DT.Rows.Count;
                if (DT != null && RowCount == 1)
                {
                    DataRow reader = DT.Rows[0];


                    mj_MJ_Cat_Titulos_Validar.Idtitulo = paraNullables.intd(reader, "Idtitulo");
                    mj_MJ_Cat_Titulos_Validar.Determinante = paraNullables.stringd(reader, "Determinante");
                    mj_MJ_Cat_Titulos_Validar.Titulo = paraNullables.stringd(reader, "Titulo");
                    mj_MJ_Cat_Titulos_Validar.Titulo_Validar = paraNullables.stringd(reader, "Validacion");
                    mj_MJ_Cat_Titulos_Validar.IdPrestadora = paraNullables.intv(reader, "IdPrestadora");

                }
                else
                {
                    // Both checks return null, so a duplicated text and provider pair looks the
                    // same as a missing one. For example, two rows with the same Validacion and
                    // IdPrestadora give null, just as no row does.
                    if (RowCount > 1)
                    {
                        return null;
                    }
                    if (RowCount < 1)
                    {
                        return null;
                    }
                }

                return mj_MJ_Cat_Titulos_Validar;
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
        #endregion Metodos

        #region Querys
        private String querySelectAll()
        {
            CreaQuerySelect query = new CreaQuerySelect();
            return query.setQuery("[dbo].[Catalogo_Titulos]");
        }
        private String querySelectAllPorTitulo()
        {
            // The parameter names here must match the @Validacion and @IdPrestadora parameters
            // that obtenerTituloValidar adds.
            return "SELECT * FROM [dbo].[Catalogo_Titulos] WHERE Validacion = @Validacion AND IdPrestadora = @IdPrestadora";
        }
        #endregion Querys
    }
    #endregion Clase
}
