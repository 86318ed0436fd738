/*
 * Runs the SLT_RESUMENLECTURAS stored procedure for one meter serial and one date. Each returned
 * row becomes an MJS_SP_RESUMEN_LECTURAS holding an origin, a period and an optional reading
 * total. The procedure runs first and the connection is disposed before any row is converted.
 */
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace DAO.DAOJ
{
    public class DAO_SLT_RESUMENLECTURASJ
    {
        private MJS_SP_RESUMEN_LECTURAS MResumenLecturas = new MJS_SP_RESUMEN_LECTURAS();
        /// <summary>
        /// The date is sent as text in the unseparated yyyyMMdd format, which SQL Server reads the
        /// same way under any language or date setting.
        /// </summary>
        public List<MJS_SP_RESUMEN_LECTURAS> ListaResumenLecturas(string idmedidor, DateTime date)
        {
            DataTable Dt1 = new DataTable();
            DataAccessManager objConn = new DataAccessManager();
            int contador = 0;

            List<MJS_SP_RESUMEN_LECTURAS> ListaRsmLecturas1 = new List<MJS_SP_RESUMEN_LECTURAS>();
            // The using block disposes the connection as soon as Fill has copied the result set,
            // so the loop below works only on the in-memory DataTable.
            using (var connection = objConn.GetConnection1())
            {
                string idmedidorprog = idmedidor;
                int d = date.Day;
                int y = date.Year;
                int m = date.Month;
                string fechaConsulta = date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter("SLT_RESUMENLECTURAS", connection);
                    // CommandType.StoredProcedure makes the adapter send the text as a procedure
                    // name with the two named parameters rather than as a SQL batch.
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@SERIE_MEDIDOR", idmedidor);
                    da.SelectCommand.Parameters.AddWithValue("@FECHACONSULTA", fechaConsulta);
                    da.Fill(Dt1);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            contador = Dt1.Rows.Count;
            for (int i = 0; i < contador; i++)
            {
                MODELS.ModelosJ.MJS_SP_RESUMEN_LECTURAS MResumenLecturas1 = new MODELS.ModelosJ.MJS_SP_RESUMEN_LECTURAS();
                MResumenLecturas1.Origen = Dt1.Rows[i]["Origen"].ToString();
                // Periodo is turned into text and parsed back with Convert.ToDateTime, which uses
                // the current culture.
                MResumenLecturas1.Periodo = Convert.ToDateTime(Dt1.Rows[i]["Periodo"].ToString());
                // A null Total turns into an empty string through ToString, which sets Lectura to
                // null; otherwise the text is parsed as an int, so "125" gives 125.
                if (Dt1.Rows[i]["Total"].ToString() != "")
                    MResumenLecturas1.Lectura = int.Parse(Dt1.Rows[i]["Total"].ToString());
                else
                    MResumenLecturas1.Lectura = null;
                ListaRsmLecturas1.Add(MResumenLecturas1);
            }
            return ListaRsmLecturas1;
        }
    }
}
