/*
 * Inserts one row into Rel_IdPrestadora_IdAprovechamiento. The INSERT text is assembled with
 * CreaQueryInsert, then executed on a connection from DataAccessManager. queryAgregar only builds
 * the string, and agregar runs it.
 */
using MODELS.ModelosJ;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO.DAOJ
{
    public class DAOJ_Rel_IdPrestadora_IdAprovechamiento
    {
        /// <summary>
        /// The connection is closed in finally whether execution succeeds or fails. The bare throw
        /// rethrows the original exception unchanged.
        /// </summary>
        public void agregar(MJ_Rel_IdPrestadora_IdAprovechamiento mj_idPrest_IdAprov)
        {
            // This is obtained before the try, so if GetConnection1 throws there is nothing to
            // close.
            SqlConnection connection = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_idPrest_IdAprov);
            try
            {
                SqlCommand command = new SqlCommand(query, connection);
                command.ExecuteNonQuery();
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
        /// <summary>
        /// The append order fixes the column order between SetStart and setEnd: Id, IdPrestadora,
        /// IdAprovechamiento, Estatus.
        /// </summary>
        private string queryAgregar(MJ_Rel_IdPrestadora_IdAprovechamiento mj_idPrest_IdAprov)
        {
            DAO.StandardServices.ParaBaseDeDatos.CreaQueryInsert creaQueryInsert = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryInsert();
            StringBuilder sqlCmd = new StringBuilder();
            sqlCmd.Append(creaQueryInsert.SetStart("[dbo].[Rel_IdPrestadora_IdAprovechamiento]"));
            // Only the first column passes true as the third argument and only the last passes
            // true as the second, so the flags differ for the first and last columns.
            sqlCmd.Append(creaQueryInsert.setInt(mj_idPrest_IdAprov.Id, false, true));
            sqlCmd.Append(creaQueryInsert.setInt(mj_idPrest_IdAprov.IdPrestadora, false, false));
            sqlCmd.Append(creaQueryInsert.setInt(mj_idPrest_IdAprov.IdAprovechamiento, false, false));
            sqlCmd.Append(creaQueryInsert.setInt(mj_idPrest_IdAprov.Estatus, true, false));
            sqlCmd.Append(creaQueryInsert.setEnd());
            return sqlCmd.ToString();
        }
    }
}
