/*
 * Reads access-log rows whose session start falls between two calendar days and turns each into an
 * MJ_BitacoraAccesos for display in a grid. Both bounds are sent as yyyy-MM-dd text, and the
 * connection is closed in finally whether the read succeeds or throws.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
     public class DAOJ_BitacoraAccesos
    {
        
        public List<MJ_BitacoraAccesos> CargaGrid(DateTime Date, DateTime Date2)
        {
            SqlConnection connection = new DataAccessManager().GetConnection1();
            List<MJ_BitacoraAccesos> lstexp = new List<MJ_BitacoraAccesos>();
            MJ_BitacoraAccesos obj;
            ValidaNullables valida = new ValidaNullables();


            string date =Date.ToString("yyyy-MM-dd");
            string date2 = Date2.ToString("yyyy-MM-dd");
            // DATEADD(dd, DATEDIFF(dd, 0, x), 0) drops the time of day from Fecha_Inicio, so both
            // ends count as whole days: a session started late on the Date2 day still matches. Any
            // time part on Date or Date2 is lost when they are formatted above. The three-part
            // name reads from aspnetdb whatever the connection's default database is.
            string cmd = "SELECT  UserName,TipoCierreSesion,Fecha_Cierre,Fecha_Inicio FROM [aspnetdb].[dbo].[BitacoraAcceso] WHERE (DATEADD(dd, DATEDIFF(dd, 0, Fecha_Inicio), 0)) >=@Date AND (DATEADD(dd, DATEDIFF(dd, 0, Fecha_Inicio), 0)) <=@Date2 ORDER BY Fecha_Inicio ASC";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(cmd, connection);
                da.SelectCommand.Parameters.Add("@Date", SqlDbType.NVarChar).Value = date;
                da.SelectCommand.Parameters.Add("@Date2", SqlDbType.NVarChar).Value = date2;
                da.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    obj = new MJ_BitacoraAccesos();
                    obj.UserName = valida.stringd(row, "UserName");
                    obj.Tipo = valida.stringv(row, "TipoCierreSesion");
                    obj.FechaCierre = valida.datetimev(row, "Fecha_Cierre");
                    obj.FechaInicio = valida.datetimed(row, "Fecha_Inicio");
                    lstexp.Add(obj);
                }
                return lstexp;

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
     }
}
