/*
 * Inserts into and lists the [dbo].[General_Historicos] table through MJ_General_Historicos, whose
 * rows carry Id, Tabla, Nombre_Campo, Id_Registro, Descripcion and Fecha_Cambio columns. agregar
 * turns a model into an insert through queryAgregar and runs it, while lista reads every row
 * through querySelectAll and maps each one into a new model. Both get their own connection from a
 * new DataAccessManager and close it in finally, so no state is shared between calls.
 */
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using System.Text;

namespace DAO.DAOJ
{
    public class DAOJ_GeneralHistoricos
    {
        /// <summary>
        /// Inserts one row; the model's Id is passed as the first value, so the caller supplies it
        /// along with the rest.
        /// </summary>
        public void agregar(MJ_General_Historicos mj_cat_generalhistoricos)
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            String query = queryAgregar(mj_cat_generalhistoricos);

            try
            {
                SqlCommand comando = new SqlCommand(query, conexion);
                comando.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs whether or not the insert throws, so the connection is always released
                // before the exception reaches the caller.
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns all rows as new models; an empty table gives an empty list.
        /// </summary>
        public List<MJ_General_Historicos> lista()
        {
            DataAccessManager dataAccessManager = new DataAccessManager();

            SqlConnection conexion = dataAccessManager.GetConnection1();
            List<MJ_General_Historicos> MJ_General_Historicoss = new List<MJ_General_Historicos>();
            MJ_General_Historicos mj_cat_generalhistoricos;
            ValidaNullables validaNullables = new ValidaNullables();

            String query = querySelectAll();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, conexion);
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    mj_cat_generalhistoricos = new MJ_General_Historicos();

                    mj_cat_generalhistoricos.Id = validaNullables.intd(dr, "Id");
                    mj_cat_generalhistoricos.Tabla = validaNullables.stringd(dr, "Tabla");
                    // The result column is Nombre_Campo while the model property is NombreCampo;
                    // renaming the column means changing this string.
                    mj_cat_generalhistoricos.NombreCampo = validaNullables.stringd(dr, "Nombre_Campo");
                    mj_cat_generalhistoricos.Id_Registro = validaNullables.intd(dr, "Id_Registro");
                    mj_cat_generalhistoricos.Descripcion = validaNullables.stringd(dr, "Descripcion");
                    // Fecha_Cambio is read with datetimed, the counterpart of the setDateYMD used
                    // to write it in queryAgregar.
                    mj_cat_generalhistoricos.Fecha_Cambio = validaNullables.datetimed(dr, "Fecha_Cambio");
                    MJ_General_Historicoss.Add(mj_cat_generalhistoricos);
                }
                return MJ_General_Historicoss;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }
        }
      
        // Consultas

        private String queryAgregar(MJ_General_Historicos mj_cat_generalhistoricos)
        {
          // Values are passed by position with no column names, so their order must match the
          // column order the insert helper expects; the flags mark Id as the first value and
          // Fecha_Cambio as the last.
          CreaQueryInsert creaQueryInsert = new CreaQueryInsert();
          StringBuilder query = new StringBuilder();
          query.Append(creaQueryInsert.SetStart("[dbo].[General_Historicos]"));
query.Append(creaQueryInsert.setInt(mj_cat_generalhistoricos.Id, false, true));
query.Append(creaQueryInsert.setString(mj_cat_generalhistoricos.Tabla, false, false));
query.Append(creaQueryInsert.setString(mj_cat_generalhistoricos.NombreCampo, false, false));
query.Append(creaQueryInsert.setInt(mj_cat_generalhistoricos.Id_Registro, false, false));
query.Append(creaQueryInsert.setString(mj_cat_generalhistoricos.Descripcion, false, false));
// The date goes through setDateYMD, so its text form in the SQL comes from that helper.
query.Append(creaQueryInsert.setDateYMD(mj_cat_generalhistoricos.Fecha_Cambio, true, false));
query.Append(creaQueryInsert.setEnd());
          return query.ToString();
        }

        private String querySelectAll()
        {
          CreaQuerySelect creaQuerySelect = new CreaQuerySelect();
          return creaQuerySelect.setQuery("[dbo].[General_Historicos]");
        }

    }
}
