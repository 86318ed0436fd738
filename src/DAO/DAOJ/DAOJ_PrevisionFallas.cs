/*
 * Runs a stored procedure that reports consecutive missing meter readings for a date and three
 * threshold limits, and maps each result row into an MJ_PrevisionFallas. The two methods are
 * identical except that the second calls a different procedure and adds a provider id parameter.
 * Each call creates its own connection, adapter and table, so nothing is shared between calls. The
 * connection is disposed when the using block ends.
 */
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO.DAOJ
{
    public class DAOJ_PrevisionFallas
    {
        /// <summary>
        /// fecha is trimmed before it is sent, so a null fecha throws a NullReferenceException
        /// before any query runs. The three limits are passed through unchanged.
        /// </summary>
        public List<MJ_PrevisionFallas> lista(string fecha, int limiteRojo,int limiteAmarillo, int limiteVerde)
        {
            // Stays empty and is returned as is when the procedure yields no rows.
            List<MJ_PrevisionFallas> lstNolecturasConsecutivas = new List<MJ_PrevisionFallas>();
            MJ_PrevisionFallas mj_previsionFallas;
            DataTable dt = new DataTable();
            DataAccessManager dataAccessManager = new DataAccessManager();
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables validanulables = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            // The using block disposes the connection even when the exception below is rethrown.
            using (SqlConnection connection = dataAccessManager.GetConnection1())
            {
                try
                {
                    SqlDataAdapter da;

                    // Parameter names must match those the procedure declares, or the call fails
                    // at execution.
                    da = new SqlDataAdapter("SP_NOLecturasConsecutivas", connection);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@Fecha",fecha.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@limiteRojo", limiteRojo);
                    da.SelectCommand.Parameters.AddWithValue("@limiteAmarillo", limiteAmarillo);
                    da.SelectCommand.Parameters.AddWithValue("@LimiteVerde", limiteVerde);
                    // Fill opens the connection itself if it is closed and closes it again
                    // afterwards, so no explicit Open call is needed.
                    da.Fill(dt);
                    if (dt != null)
                    {
                        // Builds one model per row, in the order the procedure returns them. The
                        // abbreviated columns FI, FF and NUMLECT map to FechaInicial, FechaFinal
                        // and LecturasFaltantes.
                        foreach (DataRow drow in dt.Rows)
                        {
                            mj_previsionFallas = new MJ_PrevisionFallas();
                            // Each column is read through the ValidaNullables helper that matches
                            // its expected type.
                            mj_previsionFallas.Serie_medidor = validanulables.stringd(drow, "SERIE_MEDIDOR");
                            mj_previsionFallas.Id_logs = validanulables.intd(drow, "ID_LOG");
                            mj_previsionFallas.FechaInicial = validanulables.datetimed(drow, "FI");
                            mj_previsionFallas.FechaFinal = validanulables.datetimed(drow, "FF");
                            mj_previsionFallas.LecturasFaltantes = validanulables.intd(drow, "NUMLECT");
                            mj_previsionFallas.NoLecturas = validanulables.stringd(drow, "NOLECTURAS");
                            
                            lstNolecturasConsecutivas.Add(mj_previsionFallas);
                        }

                    }
                }
                catch (Exception ex)
                {
                    throw ex;

                }
            }

            return lstNolecturasConsecutivas;
        }

        public List<MJ_PrevisionFallas> listaXIdPrestadora(string fecha, int limiteRojo, int limiteAmarillo, int limiteVerde, int idPrestadora)
        {
            List<MJ_PrevisionFallas> lstNolecturasConsecutivas = new List<MJ_PrevisionFallas>();
            MJ_PrevisionFallas mj_previsionFallas;
            DataTable dt = new DataTable();
            DataAccessManager dataAccessManager = new DataAccessManager();
            DAO.StandardServices.ParaBaseDeDatos.ValidaNullables validanulables = new DAO.StandardServices.ParaBaseDeDatos.ValidaNullables();
            using (SqlConnection connection = dataAccessManager.GetConnection1())
            {
                try
                {
                    SqlDataAdapter da;

                    // This procedure takes the same four parameters as in lista plus
                    // @IdPrestadora.
                    da = new SqlDataAdapter("SP_NOLecturasConsecutivasXPrestadora", connection);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@Fecha", fecha.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@limiteRojo", limiteRojo);
                    da.SelectCommand.Parameters.AddWithValue("@limiteAmarillo", limiteAmarillo);
                    da.SelectCommand.Parameters.AddWithValue("@LimiteVerde", limiteVerde);
                    da.SelectCommand.Parameters.AddWithValue("@IdPrestadora", idPrestadora);
                    da.Fill(dt);
                    if (dt != null)
                    {
                        foreach (DataRow drow in dt.Rows)
                        {
                            mj_previsionFallas = new MJ_PrevisionFallas();
                            // Same column to property mapping as in lista.
                            mj_previsionFallas.Serie_medidor = validanulables.stringd(drow, "SERIE_MEDIDOR");
                            mj_previsionFallas.Id_logs = validanulables.intd(drow, "ID_LOG");
                            mj_previsionFallas.FechaInicial = validanulables.datetimed(drow, "FI");
                            mj_previsionFallas.FechaFinal = validanulables.datetimed(drow, "FF");
                            mj_previsionFallas.LecturasFaltantes = validanulables.intd(drow, "NUMLECT");
                            mj_previsionFallas.NoLecturas = validanulables.stringd(drow, "NOLECTURAS");

                            lstNolecturasConsecutivas.Add(mj_previsionFallas);
                        }

                    }
                }
                catch (Exception ex)
                {
                    throw ex;

                }
            }

            return lstNolecturasConsecutivas;
        }
    }
}
