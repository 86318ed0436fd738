/*
 * Returns the readings of one meter in time order. The query joins MedidoresNMX to
 * Master_UnidadMedicion and Master_Lecturas on the log id and skips null readings. Each result row
 * becomes a Lectura built from its log id, timestamp and reading value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MODELS.ModelosJ;
using System.Data;

namespace DAO.DAOJ
{
    public class DAOJ_Lecturas
    {
        public List <Lectura> ObtenerLecturas(String medidor)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();
            List<Lectura> lecturas = new List<Lectura>();
            using (SqlConnection db = dataAccessManager.GetConnection1())
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();

                    String consulta = "select l.Id_Logs, l.Fecha_Hora, l.Lectura from dbo.MedidoresNMX m, dbo.Master_UnidadMedicion u, dbo.Master_Lecturas l where m.Id_Log = u.Id_Logs and u.Id_Logs = l.Id_Logs and m.medidor = @medidor and l.lectura is not null order by fecha_hora "; //In the query to fecth data

                    cmd.CommandText = consulta;
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = db;
                    // A null medidor is sent as DBNull; under SQL Server's default ANSI_NULLS
                    // setting, m.medidor = NULL matches no row, so the list comes back empty.
                    cmd.Parameters.AddWithValue("@medidor", (object)medidor ?? DBNull.Value);

                    // CloseConnection closes the connection when the reader is closed; the using
                    // block also disposes the connection when the method leaves it.
                    SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection); //ExecuteReader of the connection
                    if (reader.HasRows)
                    { //if the reader contains data

                        while (reader.Read())
                        {
                            // Values go through ToString and Parse, so Lectura must hold a whole
                            // number: a value such as 12.5 makes int.Parse throw FormatException.
                            // Fecha_Hora is turned into text and parsed back with the current
                            // culture. The empty string and the 0 are fixed constructor arguments.
                            lecturas.Add(new Lectura(int.Parse(reader["Id_Logs"].ToString()),"", DateTime.Parse(reader["Fecha_Hora"].ToString()),int.Parse(reader["Lectura"].ToString()),0));
                        }
                    }


                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return lecturas;
            }
        }
    }
}
