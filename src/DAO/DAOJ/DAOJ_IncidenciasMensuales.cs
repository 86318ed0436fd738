/*
 * Runs two stored procedures and maps each result row to an MJ_IncidenciasMensual. lista calls
 * SP_NoLecturas_DORLEZO with a date and a day limit, and listaxIdPrestadora calls
 * SP_NoLecturas_CNAxIdPrestadora with the same two values plus a provider ID. Both read the
 * columns SERIE_MEDIDOR, ID_LOG, FI, FF and NOLECTURAS, so both procedures must return that same
 * shape. Each method disposes its connection through a using block.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using DAO;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    public class DAOJ_IncidenciasMensuales
    {
        /// <summary>
        /// fecha is sent as text after Trim, so it must not be null, since calling Trim on null
        /// throws NullReferenceException; the accepted date format is whatever the procedure
        /// parses.
        /// </summary>
        public List<MJ_IncidenciasMensual> lista(String fecha,int limiteDias)
        {
            List<MJ_IncidenciasMensual> incidencias = new List<MJ_IncidenciasMensual>();
            MJ_IncidenciasMensual incidencia;
            DataTable dt = new DataTable();
            DataAccessManager dataAccessManager = new DataAccessManager();
            ValidaNullables validaNullables = new ValidaNullables();

            using (SqlConnection cn = dataAccessManager.GetConnection1())
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();

                    SqlDataAdapter da = new SqlDataAdapter("SP_NoLecturas_DORLEZO", cn);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@Fecha", fecha.Trim());
                    // The parameter name contains an accented í and must match the name declared
                    // by the procedure exactly, or the call fails.
                    da.SelectCommand.Parameters.AddWithValue("@LimiteDías", limiteDias);
                    da.Fill(dt);
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            incidencia = new MJ_IncidenciasMensual();
                            // SERIE_MEDIDOR maps to Serie_medidor and ID_LOG to Id_logs; FI and FF
                            // fill FechaInicial and FechaFinal, and NOLECTURAS fills
                            // LecturasFaltantes.
                            incidencia.Serie_medidor = validaNullables.stringd(dr, "SERIE_MEDIDOR");
                            incidencia.Id_logs = validaNullables.intd(dr, "ID_LOG");
                            incidencia.FechaInicial = validaNullables.datetimed(dr, "FI");
                            incidencia.FechaFinal = validaNullables.datetimed(dr, "FF");
                            incidencia.LecturasFaltantes = validaNullables.intd(dr, "NOLECTURAS");
                            incidencias.Add(incidencia);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            // A procedure that returns no rows gives an empty list, not null.
            return incidencias;
        }

      public List<MJ_IncidenciasMensual> listaxIdPrestadora(String fecha, int limiteDias, int IdPrestadora)
      {
        List<MJ_IncidenciasMensual> incidencias = new List<MJ_IncidenciasMensual>();
        MJ_IncidenciasMensual incidencia;
        DataTable dt = new DataTable();
        DataAccessManager dataAccessManager = new DataAccessManager();
        ValidaNullables validaNullables = new ValidaNullables();

        using (SqlConnection cn = dataAccessManager.GetConnection1())
        {
          try
          {
            SqlCommand cmd = new SqlCommand();

            SqlDataAdapter da = new SqlDataAdapter("SP_NoLecturas_CNAxIdPrestadora", cn);
            da.SelectCommand.CommandType = CommandType.StoredProcedure;
            da.SelectCommand.Parameters.AddWithValue("@Fecha", fecha.Trim());
            da.SelectCommand.Parameters.AddWithValue("@LimiteDías", limiteDias);
            // The first two parameters are built exactly as in lista, including the trimmed date
            // and the accented parameter name.
            da.SelectCommand.Parameters.AddWithValue("@IdPrestadora", IdPrestadora);
            da.Fill(dt);
            if (dt != null)
            {
              foreach (DataRow dr in dt.Rows)
              {
                incidencia = new MJ_IncidenciasMensual();
                incidencia.Serie_medidor = validaNullables.stringd(dr, "SERIE_MEDIDOR");
                incidencia.Id_logs = validaNullables.intd(dr, "ID_LOG");
                incidencia.FechaInicial = validaNullables.datetimed(dr, "FI");
                incidencia.FechaFinal = validaNullables.datetimed(dr, "FF");
                incidencia.LecturasFaltantes = validaNullables.intd(dr, "NOLECTURAS");
                incidencias.Add(incidencia);
              }
            }
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
        return incidencias;
      }
    }
}
