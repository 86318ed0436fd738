/*
 * Builds the meter replacement report from stored procedures on the GetConnection1 database, in
 * two variants that share the same row mapping. The per-provider variant calls
 * ReporteMantenimientoV2xPrestadora with an extra @IdPrestadora parameter and also copies
 * IdPrestadora into each result. The unrestricted variant calls ReporteMantenimientoV2 without
 * that parameter. Both pass the date range and @Bandera set to 1, fill a DataTable, and turn each
 * row into an MJ_ReporteCambioMedidor read through ValidaNullables by column name, disposing the
 * connection in finally.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public class DAOJ_ReporteCambioMedidor
    {
        /// <summary>
        /// Returns the rows that the procedure yields for one provider between the two dates; the
        /// procedure decides how the bounds are compared. Returns an empty list when there are no
        /// rows.
        /// </summary>
        public List<MJ_ReporteCambioMedidor> CargarReporteCambioMedidor(DateTime FechaInicial, DateTime FechaFinal, int idPrestadora)
        {
            List<MJ_ReporteCambioMedidor> ListaReporte = new List<MJ_ReporteCambioMedidor>();
            MJ_ReporteCambioMedidor rm;
            DataTable Tabla = new DataTable();
            DataAccessManager da = new DataAccessManager();
            ValidaNullables ValidaNullables = new ValidaNullables();
            SqlConnection cn = da.GetConnection1();
            try
            {
                SqlCommand cm = new SqlCommand();
                // SelectCommand is bound to cn and switched to StoredProcedure on the next line,
                // so this string is read as a procedure name, not as SQL text.
                SqlDataAdapter Sql = new SqlDataAdapter("ReporteMantenimientoV2xPrestadora", cn);
                Sql.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                Sql.SelectCommand.Parameters.AddWithValue("@FechaInicial", FechaInicial);
                Sql.SelectCommand.Parameters.AddWithValue("@FechaFinal", FechaFinal);
                // @Bandera is fixed at 1 in both methods of this class, while the card change
                // report passes 2 to its own procedures.
                Sql.SelectCommand.Parameters.AddWithValue("@Bandera", 1);
                Sql.SelectCommand.Parameters.AddWithValue("@IdPrestadora", idPrestadora);
                // Fill opens cn when it is closed, runs the procedure and loads its first result
                // set into Tabla.
                Sql.Fill(Tabla);
                if (Tabla != null)
                {
                    foreach (DataRow ReporteTable in Tabla.Rows)
                    {
                        rm = new MJ_ReporteCambioMedidor();
                        // These names must match the procedure's output columns. CONSECUTIVO,
                        // Id_Log and Fecha_Mantenimiento differ from the ROWNUMBER, Id_Logs and
                        // FechaMantenimiento read by the card change report.
                        rm.Consecutivo = ValidaNullables.intd(ReporteTable, "CONSECUTIVO");
                        rm.IdLog = ValidaNullables.intd(ReporteTable, "Id_Log");
                        rm.Serie_Medidor_Retirado = ValidaNullables.stringd(ReporteTable, "Serie_Medidor_Retirado");
                        rm.Diametro_Serie_Medidor_Retirado = ValidaNullables.stringd(ReporteTable, "Diametro_Medidor_Retirado");
                        rm.Serie_Medidor_Instalado = ValidaNullables.stringd(ReporteTable, "Serie_Medidor_Instalado");
                        rm.Diametro_Serie_Medidor_Instalado = ValidaNullables.stringd(ReporteTable, "Diametro_Medidor_Instalado");
                        rm.Lectura_Inicial = ValidaNullables.intd(ReporteTable, "Lectura_Inicial");
                        rm.Lectura_Final = ValidaNullables.intd(ReporteTable, "Lectura_Final");
                        rm.Titular = ValidaNullables.stringd(ReporteTable, "Titular");
                        rm.FechaMantenimiento = ValidaNullables.dateTimed(ReporteTable, "Fecha_Mantenimiento");
                        // Only this variant sets IdPrestadora; objects built by the unrestricted
                        // method keep the model's default for it.
                        rm.IdPrestadora = ValidaNullables.intv(ReporteTable, "IdPrestadora");
                        ListaReporte.Add(rm);
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrows to the caller; the finally block still disposes the connection before
                // the exception leaves the method.
                throw e;
            }
            finally
            {
                // Dispose also closes the connection, and it runs whether Fill succeeded or threw.
                if (cn != null)
                    cn.Dispose();
            }
            return ListaReporte;
        }
        
        public List<MJ_ReporteCambioMedidor> CargarReporteCambioMedidorSuperUsuario(DateTime FechaInicial, DateTime FechaFinal)
        {
            List<MJ_ReporteCambioMedidor> ListaReporte = new List<MJ_ReporteCambioMedidor>();
            MJ_ReporteCambioMedidor rm;
            DataTable Tabla = new DataTable();
            DataAccessManager da = new DataAccessManager();
            ValidaNullables ValidaNullables = new ValidaNullables();
            SqlConnection cn = da.GetConnection1();
            try
            {
                SqlCommand cm = new SqlCommand();
                SqlDataAdapter Sql = new SqlDataAdapter("ReporteMantenimientoV2", cn);
                Sql.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                Sql.SelectCommand.Parameters.AddWithValue("@FechaInicial", FechaInicial);
                Sql.SelectCommand.Parameters.AddWithValue("@FechaFinal", FechaFinal);
                Sql.SelectCommand.Parameters.AddWithValue("@Bandera", 1);
                Sql.Fill(Tabla);
                if (Tabla != null)
                {
                    foreach (DataRow ReporteTable in Tabla.Rows)
                    {
                        rm = new MJ_ReporteCambioMedidor();
                        rm.Consecutivo = ValidaNullables.intd(ReporteTable, "CONSECUTIVO");
                        rm.IdLog = ValidaNullables.intd(ReporteTable, "Id_Log");
                        rm.Serie_Medidor_Retirado = ValidaNullables.stringd(ReporteTable, "Serie_Medidor_Retirado");
                        rm.Diametro_Serie_Medidor_Retirado = ValidaNullables.stringd(ReporteTable, "Diametro_Medidor_Retirado");
                        rm.Serie_Medidor_Instalado = ValidaNullables.stringd(ReporteTable, "Serie_Medidor_Instalado");
                        rm.Diametro_Serie_Medidor_Instalado = ValidaNullables.stringd(ReporteTable, "Diametro_Medidor_Instalado");
                        rm.Lectura_Inicial = ValidaNullables.intd(ReporteTable, "Lectura_Inicial");
                        rm.Lectura_Final = ValidaNullables.intd(ReporteTable, "Lectura_Final");
                        rm.Titular = ValidaNullables.stringd(ReporteTable, "Titular");
                        rm.FechaMantenimiento = ValidaNullables.dateTimed(ReporteTable, "Fecha_Mantenimiento");
                        ListaReporte.Add(rm);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (cn != null)
                    cn.Dispose();
            }
            // Reached only when no exception occurred; the list is empty if the procedure returned
            // no rows.
            return ListaReporte;
        }
        
    }
}
