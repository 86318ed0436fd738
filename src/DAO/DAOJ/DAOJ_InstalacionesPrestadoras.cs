/*
 * Loads lookup data as raw DataTables whose column names come straight from the SQL. One method
 * returns the distinct providers found in MASTER_INSTALACIONES with their RazonSocial. The other
 * returns the aprovechamientos reached through one provider's installations. Each method opens a
 * connection in a using block, fills a new table and returns it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DAO.DAOJ
{
    public class DAOJ_InstalacionesPrestadoras
    {
        public DataTable Cargar_InstalacionesPrestadoras()
        {
            DataTable dt = new DataTable();
            DataAccessManager dataAccessManager = new DataAccessManager();


            using (SqlConnection db = dataAccessManager.GetConnection1())
            {
                try
                {
                    // The inner join drops installations whose IdPS has no row in
                    // Cat_PrestadorasServicio, and distinct collapses the many installations of
                    // one provider into a single IdPS, RazonSocial row.
                    String consulta = "select distinct MI.IdPS , catP.RazonSocial from [dbo].[MASTER_INSTALACIONES] mi inner join Cat_PrestadorasServicio CatP on mi.IdPS =CatP.Id ";

                    SqlDataAdapter adaptador = new SqlDataAdapter(consulta, db); //adaptador to retrive data
                    adaptador.Fill(dt); //filling dt             
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return dt;
        }

        public DataTable Cargar_AprovechamientosPorIdPrestadora(int id)
        {
            DataTable dt = new DataTable();
            DataAccessManager dataAccessManager = new DataAccessManager();


            using (SqlConnection db = dataAccessManager.GetConnection1())
            {
                try
                {
                    // The subquery collects idAprovechamiento from every installation with IdPS
                    // equal to id, and the outer query returns those IDs with Id_Aprovechamiento,
                    // or an empty table if none match. Because id is an int, it is written into
                    // the SQL as plain digits, for example IdPS=7.
                    String consulta = "select IdAprovechamiento,Id_Aprovechamiento from Master_Aprovechamientos where IdAprovechamiento in " +
                        "(select idAprovechamiento from MASTER_INSTALACIONES where IdPS=" + id + ")";
                    SqlDataAdapter adaptador = new SqlDataAdapter(consulta, db); //adaptador to retrive data
                    adaptador.Fill(dt); //filling dt             
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return dt;
            }
        }
    }
}
