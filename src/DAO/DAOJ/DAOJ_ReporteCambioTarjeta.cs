/*
 * Builds the card change report from stored procedures on the GetConnection1 database.
 * CargaReporte calls ReporteMantenimientoXPrestadora with an @IdPrestadora filter, and
 * CargarReporteSuperusuario calls ReporteMantenimiento without one. Both send the date range and
 * @Bandera set to 2. Each returned row becomes an MJ_ReporteCambioTarjeta read through
 * ValidaNullables by column name, and the connection is disposed in finally. The two loops map the
 * same columns, so a change to the procedures' output must be made in both.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public class DAOJ_ReporteCambioTarjeta
    {
        /// <summary>
        /// Returns one entry per procedure row for a single provider in the date range, or an empty
        /// list when nothing matches.
        /// </summary>
        public List<MJ_ReporteCambioTarjeta> CargaReporte(DateTime FechaInicial, DateTime FechaFinal, int idPrestadora)
        {
            List<MJ_ReporteCambioTarjeta> ListaReporte = new List<MJ_ReporteCambioTarjeta>();
            MJ_ReporteCambioTarjeta rt;
            DataTable Tabla = new DataTable();
            DataAccessManager da = new DataAccessManager();
            ValidaNullables ValidaNullables = new ValidaNullables();
            SqlConnection cn = da.GetConnection1();
            try
            {
                SqlCommand cm = new SqlCommand();
                SqlDataAdapter Sql = new SqlDataAdapter("ReporteMantenimientoXPrestadora", cn);
                Sql.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                Sql.SelectCommand.Parameters.AddWithValue("@FechaInicial", FechaInicial);
                Sql.SelectCommand.Parameters.AddWithValue("@FechaFinal", FechaFinal);
                // Sends 2 here, while the meter report passes 1 to its V2 procedures.
                Sql.SelectCommand.Parameters.AddWithValue("@Bandera", 2);
                Sql.SelectCommand.Parameters.AddWithValue("@IdPrestadora", idPrestadora);
                Sql.Fill(Tabla);
                if(Tabla!=null)
                {
                    foreach (DataRow ReporteTarjetas in Tabla.Rows)
                    {
                        rt = new MJ_ReporteCambioTarjeta();
                        // Consecutivo is filled from the ROWNUMBER column and IdLog from Id_Logs,
                        // names that differ from the meter report's CONSECUTIVO and Id_Log.
                        rt.Consecutivo = ValidaNullables.intd(ReporteTarjetas, "ROWNUMBER");
                        rt.IdLog = ValidaNullables.intd(ReporteTarjetas, "Id_Logs");
                        rt.Serie_Medidor = ValidaNullables.stringd(ReporteTarjetas, "Serie_Medidor");
                        rt.Lectura_Inicial = ValidaNullables.intd(ReporteTarjetas, "Lectura_Inicial");
                        rt.Lectura_Final = ValidaNullables.intd(ReporteTarjetas, "Lectura_Final");
                        // This column is named FechaMantenimiento without an underscore, unlike
                        // the meter report's Fecha_Mantenimiento.
                        rt.FechaMantenimiento = ValidaNullables.dateTimed(ReporteTarjetas, "FechaMantenimiento");
                        rt.Usuario = ValidaNullables.stringd(ReporteTarjetas, "Usuario");
                        rt.Observaciones = ValidaNullables.stringd(ReporteTarjetas, "Observaciones");
                        ListaReporte.Add(rt);
                    }
                }
            }
            catch(Exception e)
            {
                // Propagates the error once the finally block has disposed the connection.
                throw e;
            }
            finally
            {
                if (cn != null)
                    cn.Dispose();
            }
            // Reached only when no exception occurred.
            return ListaReporte;
        }

        public List<MJ_ReporteCambioTarjeta> CargarReporteSuperusuario(DateTime FechaInicial, DateTime FechaFinal)
        {
            List<MJ_ReporteCambioTarjeta> ListaReporte = new List<MJ_ReporteCambioTarjeta>();
            MJ_ReporteCambioTarjeta rt;
            DataTable Tabla = new DataTable();
            ValidaNullables ValidaNullables = new ValidaNullables();
            DataAccessManager da = new DataAccessManager();
            SqlConnection cn = da.GetConnection1();
            try
            {
                SqlCommand cm = new SqlCommand();
                // Calls ReporteMantenimiento, not the V2 procedure used by the meter report's
                // unrestricted method.
                SqlDataAdapter Sql = new SqlDataAdapter("ReporteMantenimiento", cn);
                Sql.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                Sql.SelectCommand.Parameters.AddWithValue("@FechaInicial", FechaInicial);
                Sql.SelectCommand.Parameters.AddWithValue("@FechaFinal", FechaFinal);
                Sql.SelectCommand.Parameters.AddWithValue("@Bandera", 2);
                Sql.Fill(Tabla);
                if (Tabla != null)
                {
                    foreach (DataRow ReporteTarjetas in Tabla.Rows)
                    {
                        rt = new MJ_ReporteCambioTarjeta();
                        rt.Consecutivo = ValidaNullables.intd(ReporteTarjetas, "ROWNUMBER");
                        rt.IdLog = ValidaNullables.intd(ReporteTarjetas, "Id_Logs");
                        rt.Serie_Medidor = ValidaNullables.stringd(ReporteTarjetas, "Serie_Medidor");
                        rt.Lectura_Inicial = ValidaNullables.intd(ReporteTarjetas, "Lectura_Inicial");
                        rt.Lectura_Final = ValidaNullables.intd(ReporteTarjetas, "Lectura_Final");
                        rt.FechaMantenimiento = ValidaNullables.dateTimed(ReporteTarjetas, "FechaMantenimiento");
                        rt.Usuario = ValidaNullables.stringd(ReporteTarjetas, "Usuario");
                        rt.Observaciones = ValidaNullables.stringd(ReporteTarjetas, "Observaciones");
                        ListaReporte.Add(rt);
                    }
                }
            }
            catch (Exception e)
            {
                // Propagates the error once the finally block has disposed the connection.
                throw e;
            }
            finally
            {
                if (cn != null)
                    cn.Dispose();
            }
            return ListaReporte;
        }
    }
}
