/*
 * Fetches consumed-volume figures per meter and title from stored procedures, with red, yellow and
 * green limits supplied by the caller. lista calls SP_PORCVOLCONSUMIDO, and listaXPrestadora calls
 * SP_PORCVOLCONSUMIDOxPRESTADORA with an added @IdPrestadora. Otherwise both send the same trimmed
 * date string and limits and map the same columns into MJ_VolumenConsumido. Porcentaje and Color
 * arrive already computed by the procedure, and this code only copies them. The connection is
 * disposed in finally on every path.
 */
using System.Data.SqlClient;
using System.Data;
using DAO.StandardServices.ParaBaseDeDatos;
using System;
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public class DAOJ_ReporteVolumenes
    {
        /// <summary>
        /// fecha is sent as text rather than a DateTime, so its format must be one the procedure
        /// accepts. The three limits are passed through unchanged.
        /// </summary>
        public List<MJ_VolumenConsumido> lista(string fecha,int limiteRojo,int limiteAmarillo,int limiteVerde)
        {
            List<MJ_VolumenConsumido> verVolumenes = new List<MJ_VolumenConsumido>();
            MJ_VolumenConsumido verVolumen;
            DataTable Tabla = new DataTable();
            DataAccessManager da = new DataAccessManager();
            ValidaNullables ValidaNullables = new ValidaNullables();

            
            // In this class cm holds the connection, not a command.
            SqlConnection cm = da.GetConnection1();
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter Sql = new SqlDataAdapter("SP_PORCVOLCONSUMIDO", cm);
                Sql.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // Trim strips surrounding spaces before sending. A null fecha throws here, inside
                // the try, so finally still disposes the connection.
                Sql.SelectCommand.Parameters.AddWithValue("@FECHA", fecha.Trim());
                Sql.SelectCommand.Parameters.AddWithValue("@limiteRojo", limiteRojo);
                Sql.SelectCommand.Parameters.AddWithValue("@limiteAmarillo", limiteAmarillo);
                Sql.SelectCommand.Parameters.AddWithValue("@LimiteVerde", limiteVerde);
                // Fill opens the connection when it is closed and loads the procedure's first
                // result set into Tabla.
                Sql.Fill(Tabla);

                if (Tabla != null)
                {
                    foreach (DataRow Elementos in Tabla.Rows)
                    {
                        verVolumen = new MJ_VolumenConsumido();
                        verVolumen.Id_logs = ValidaNullables.intd(Elementos, "Id_Logs");
                        verVolumen.Serie_medidor = ValidaNullables.stringd(Elementos, "Serie_medidor");
                        verVolumen.IdTitulo = ValidaNullables.intd(Elementos, "IdTitulo");
                        verVolumen.Titular = ValidaNullables.stringd(Elementos, "Titular");
                        verVolumen.Titulo = ValidaNullables.stringd(Elementos, "Titulo");
                        verVolumen.VolumenConcesionado = ValidaNullables.decimald(Elementos, "VolumenConcesionado");
                        verVolumen.VolumenConsumido = ValidaNullables.decimald(Elementos, "VolumenConsumido");
                        // Porcentaje is read as an int. The comparison against the limits and the
                        // Color text both come from the procedure, not from this code.
                        verVolumen.Porcentaje = ValidaNullables.intd(Elementos, "Porcentaje");
                        verVolumen.Color = ValidaNullables.stringd(Elementos, "Color");
                        verVolumenes.Add(verVolumen);
                    }
                }
            }
            catch (Exception e)
            {

                // Rethrows to the caller after finally has disposed the connection.
                throw e;
            }
            finally
            {
                if (cm != null)
                    cm.Dispose();
            }
            // Returns one entry per procedure row, or an empty list when the procedure returns
            // none.
            return verVolumenes;
        }

        public List<MJ_VolumenConsumido> listaXPrestadora(string fecha, int limiteRojo, int limiteAmarillo, int limiteVerde,int idPrestadora)
        {
            List<MJ_VolumenConsumido> verVolumenes = new List<MJ_VolumenConsumido>();
            MJ_VolumenConsumido verVolumen;
            DataTable Tabla = new DataTable();
            DataAccessManager da = new DataAccessManager();
            ValidaNullables ValidaNullables = new ValidaNullables();

            SqlConnection cm = da.GetConnection1();
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter Sql = new SqlDataAdapter("SP_PORCVOLCONSUMIDOxPRESTADORA", cm);
                Sql.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                Sql.SelectCommand.Parameters.AddWithValue("@FECHA", fecha.Trim());
                Sql.SelectCommand.Parameters.AddWithValue("@limiteRojo", limiteRojo);
                Sql.SelectCommand.Parameters.AddWithValue("@limiteAmarillo", limiteAmarillo);
                Sql.SelectCommand.Parameters.AddWithValue("@LimiteVerde", limiteVerde);
                // This is the only parameter that differs from lista.
                Sql.SelectCommand.Parameters.AddWithValue("@IdPrestadora", idPrestadora);
                Sql.Fill(Tabla);

                if (Tabla != null)
                {
                    foreach (DataRow Elementos in Tabla.Rows)
                    {
                        verVolumen = new MJ_VolumenConsumido();
                        verVolumen.Id_logs = ValidaNullables.intd(Elementos, "Id_Logs");
                        verVolumen.Serie_medidor = ValidaNullables.stringd(Elementos, "Serie_medidor");
                        verVolumen.IdTitulo = ValidaNullables.intd(Elementos, "IdTitulo");
                        verVolumen.Titular = ValidaNullables.stringd(Elementos, "Titular");
                        verVolumen.Titulo = ValidaNullables.stringd(Elementos, "Titulo");
                        verVolumen.VolumenConcesionado = ValidaNullables.decimald(Elementos, "VolumenConcesionado");
                        verVolumen.VolumenConsumido = ValidaNullables.decimald(Elementos, "VolumenConsumido");
                        verVolumen.Porcentaje = ValidaNullables.intd(Elementos, "Porcentaje");
                        verVolumen.Color = ValidaNullables.stringd(Elementos, "Color");
                        verVolumenes.Add(verVolumen);
                    }
                }
            }
            catch (Exception e)
            {

                // Rethrows to the caller after finally has disposed the connection.
                throw e;
            }
            finally
            {
                if (cm != null)
                    cm.Dispose();
            }
            // Reached only when no exception occurred.
            return verVolumenes;
        }
    }
}
