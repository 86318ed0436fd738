/*
 * Reads the non-null readings recorded for one meter by joining MedidoresNMX,
 * Master_UnidadMedicion and Master_Lecturas on the log id, and returns them oldest first as
 * Lectura objects.
 */
using System;
using System.Collections.Generic;

namespace DAO.DAOJ
{
    public class DAOJ_Consumos
    {

        public List<MODELS.ModelosJ.Lectura> ObtenerConsumos(string medidor)
        {
            DataAccessManager ODatos = new DataAccessManager();
            System.Collections.Generic.List<MODELS.ModelosJ.Lectura> Consumos = new System.Collections.Generic.List<MODELS.ModelosJ.Lectura>();
            using (System.Data.SqlClient.SqlConnection conn = ODatos.GetConnection1())
            {
                try
                {
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                    string query = "select l.Id_Logs, l.Fecha_Hora, l.Lectura from dbo.MedidoresNMX m, dbo.Master_UnidadMedicion u, dbo.Master_Lecturas l where m.Id_Log = u.Id_Logs and u.Id_Logs = l.Id_Logs and m.medidor = @medidor and l.lectura is not null order by fecha_hora ";
                    cmd.CommandText = query;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // A null medidor is sent as an empty string, so the comparison m.medidor =
                    // @medidor still runs with a value.
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@medidor", medidor ?? ""));
                    cmd.Connection = conn;
                    // CloseConnection closes the connection once the reader is closed. The
                    // enclosing using disposes the connection when the block ends.
                    System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // Each column is turned into text and parsed back. A Lectura value
                            // that is not integer text makes int.Parse throw, and DateTime.Parse
                            // reads Fecha_Hora using the current culture. An empty string and 0
                            // fill the constructor's second and fifth arguments.
                            Consumos.Add(new MODELS.ModelosJ.Lectura(int.Parse( dr["Id_Logs"].ToString()), "", DateTime.Parse(dr["Fecha_Hora"].ToString()), int.Parse(dr["Lectura"].ToString()),0));
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return Consumos;
        }
    }
}
