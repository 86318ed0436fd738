/*
 * Inserts a job applicant through SP_SET_INSERT_Prospecto in the Vacantes database and returns the
 * new id as a string. Vacancy and company ids are chosen from IdVacante before the parameters are
 * built. The result is read from the output parameter on the shared cmd after ExecuteNonQuery has
 * closed the connection.
 */
using Dao;
using Entidad.General;

namespace Dao.General
{
    public class DaoProspecto : BaseDatos
    {
        public string SP_SET_INSERT_Prospecto(ProspectoEntidad datosInsertado)
        {
            string insertID = string.Empty;
            cmd = new System.Data.SqlClient.SqlCommand("SP_SET_INSERT_Prospecto");
            int _IdVacante = 0;
            int _IdEmpresa = 0;
            // Worked cases: IdVacante 0 sends vacancy 27 and company 99, while IdVacante 15 sends
            // vacancy 15 and company 6.
            if (datosInsertado.IdVacante == 0) //Si tenemos un 0 en la Vacante enviamos la vacante como registro General(No hay vacantes activas)
            {
                _IdVacante = 27; //Vacante General
                _IdEmpresa = 99;
            }
            else
            {
                _IdVacante = datosInsertado.IdVacante;
                _IdEmpresa = 6;
            }

            cmd.Parameters.Add(GetParameter("@PIN_idEmpresa", System.Data.SqlDbType.Int, 5, System.Data.ParameterDirection.Input, _IdEmpresa));
            cmd.Parameters.Add(GetParameter("@PIN_IdVacante", System.Data.SqlDbType.Int, 5, System.Data.ParameterDirection.Input, _IdVacante));
            // Text values longer than their size are cut when sent, e.g. a 45-character Nombre
            // reaches the procedure as its first 40 characters.
            cmd.Parameters.Add(GetParameter("@PIN_Nombre", System.Data.SqlDbType.NVarChar, 40, System.Data.ParameterDirection.Input, datosInsertado.Nombre));
            cmd.Parameters.Add(GetParameter("@PIN_App", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, datosInsertado.App));
            cmd.Parameters.Add(GetParameter("@PIN_Apm", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, datosInsertado.Apm));
            cmd.Parameters.Add(GetParameter("@PIN_Lada", System.Data.SqlDbType.Int, 3, System.Data.ParameterDirection.Input, datosInsertado.Lada));
            cmd.Parameters.Add(GetParameter("@PIN_Telefono", System.Data.SqlDbType.Int, 10, System.Data.ParameterDirection.Input, datosInsertado.Telefono));
            cmd.Parameters.Add(GetParameter("@PIN_Email", System.Data.SqlDbType.NVarChar, 100, System.Data.ParameterDirection.Input, datosInsertado.Email));
            cmd.Parameters.Add(GetParameter("@PIN_CV", System.Data.SqlDbType.NVarChar, 100, System.Data.ParameterDirection.Input, datosInsertado.CV));
            // Departamento, Banco, Experiencia and Sueldo are always sent as empty strings,
            // whatever the entity holds.
            cmd.Parameters.Add(GetParameter("@PIN_Departamento", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, ""));
            cmd.Parameters.Add(GetParameter("@PIN_Banco", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, ""));
            cmd.Parameters.Add(GetParameter("@PIN_Experiencia", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, ""));
            cmd.Parameters.Add(GetParameter("@PIN_Sueldo", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, ""));
            // A null Puesto becomes an empty string, so the procedure never receives null for it.
            cmd.Parameters.Add(GetParameter("@PIN_Puesto", System.Data.SqlDbType.NVarChar, 100, System.Data.ParameterDirection.Input, datosInsertado.Puesto == null?"":datosInsertado.Puesto));
            cmd.Parameters.Add(GetParameter("@PIN_Marcador", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, datosInsertado.Marcador));
            // Output only: the starting 0 is not an input, and the procedure's value replaces it
            // after execution.
            cmd.Parameters.Add(GetParameter("@POU_IdProspecto", System.Data.SqlDbType.Int, 5, System.Data.ParameterDirection.Output, 0));

            BaseDatosConectar("Vacantes");
            ExecuteNonQuery(cmd);
            // This is read after ExecuteNonQuery, which has already closed the connection; output
            // values remain on the parameter object.
            return cmd.Parameters["@POU_IdProspecto"].Value.ToString();

        }
    }
}
