/*
 * Builds a report for one date: rows of VW_DATOSGENERALES_ACTIVOS joined to Master_Lecturas on
 * Id_Logs and to Master_Aprovechamientos, filtered by reading day and by text found in titulo,
 * each mapped into an MJ_V110. The class holds no state, and lista opens its own connection and
 * closes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    public class DAOJ_V110 
    {
        public  List<MJ_V110> lista(string U_A, DateTime Fecha)
        {

            SqlConnection cnn;
            cnn = new DataAccessManager().GetConnection1();
            List<MJ_V110> ListaResultante = new List<MJ_V110>();
            MJ_V110 o;
            ValidaNullables valida = new ValidaNullables();
            string cmdQuery = "";
            // Titulo is built as "titulo (titular)", a null Diametro becomes 0, and Falla is 'F'
            // when Lectura is null and a single space otherwise. The inner joins keep only view
            // rows that have a matching reading and a matching Master_Aprovechamientos row.
            cmdQuery = "select Vwd.titulo+' ('+VwD.titular+')' Titulo, MA.Nombre , vWD.Id_Aprovechamiento ,";
            cmdQuery +=" vwd.Serie_Medidor ,isnull(MA.Diametro,0) Diametro ,ID_Medidor,ML.Fecha_Hora  Fecha_Lectura,ML.Lectura,CASE WHEN ML.Lectura IS NULL THEN 'F' ELSE ' ' END  AS Falla ";
            cmdQuery += "from [dbo].[VW_DATOSGENERALES_ACTIVOS] VwD ";
            cmdQuery += " inner join Master_Lecturas ML on VWD.Id_Logs = ML.Id_Logs ";
            cmdQuery += " inner join Master_Aprovechamientos MA on Ma.IdAprovechamiento =VwD.IdAprovechamiento ";
            // Only the date part of Fecha is used: it is formatted yyyy-MM-dd and compared with
            // the reading timestamp cast to DATE, so Fecha's time of day is ignored and every
            // reading on that day matches.
            cmdQuery = cmdQuery + " where cast(ML.Fecha_Hora AS DATE)='" + Fecha.ToString("yyyy-MM-dd") + "'";
            cmdQuery = cmdQuery + " and titulo like '%' + @U_A + '%'";
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(cmdQuery, cnn);
                // A null U_A becomes an empty string, and '%' + '' + '%' matches every non-null
                // titulo, so passing null removes the text filter.
                da.SelectCommand.Parameters.AddWithValue("@U_A", (object)U_A ?? "");
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    o = new MJ_V110();
                    o.Titulo = valida.stringd(dr, "Titulo");
                    o.Nombre = valida.stringd(dr, "Nombre");
                    o.Id_Aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                    o.Serie_Medidor  = valida.stringd(dr, "Serie_Medidor");
                    o.Diametro = valida.stringd(dr, "Diametro");
                    o.ID_Medidor = valida.intd(dr, "ID_Medidor");
                    o.Fecha_Lectura= valida.datetimed(dr, "Fecha_Lectura");
                    o.Lectura= valida.intv(dr, "Lectura");
                    o.Falla = valida.stringd(dr, "Falla"); 
                    ListaResultante.Add(o);
                }
                return ListaResultante;
            }
            catch
            {
                throw;
            }
            finally
            {
                cnn.Close();
            }
        }
    }
}
