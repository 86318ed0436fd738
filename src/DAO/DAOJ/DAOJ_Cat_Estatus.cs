/*
 * Reads and writes rows of the two-column [dbo].[Cat_Estatus] table as MJ_Cat_Estatus objects. The
 * class follows the same pattern as the state catalogue: each public method pairs with a private
 * builder of SQL text and gets a fresh connection from DataAccessManager. It fills a DataTable or
 * runs a command, maps ID_Estatus and Descripcion through ValidaNullables, and closes the
 * connection in finally. No fields exist, and every catch rethrows to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MODELS;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    public class DAOJ_Cat_Estatus : IDAOJ_Cat_Estatus
    {
        /// <summary>
        /// Unlike the Cat_Estados insert, this sends the built text without replacing quoted
        /// 'null', so whatever text the builder produces for a missing Descripcion reaches the
        /// database unchanged.
        /// </summary>
        public void agregar(MJ_Cat_Estatus mj_cat_estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryAgregar(mj_cat_estatus);
            try
            {
                SqlCommand com = new SqlCommand(query, conn);
                com.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// The key is written back with its own value and also used in the WHERE, so in effect only
        /// Descripcion of the matching row changes.
        /// </summary>
        public void actualizar(MJ_Cat_Estatus mj_cat_estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryActualizar(mj_cat_estatus);
            SqlCommand com = new SqlCommand(query, conn);
            try
            {
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Maps both columns of every row. An empty table yields an empty list.
        /// </summary>
        public List<MJ_Cat_Estatus> lista()
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Estatus> lis = new List<MJ_Cat_Estatus>();
            MJ_Cat_Estatus mj_cat_estatus;
            ValidaNullables vn = new ValidaNullables();
            string query = querySelectAll();
            try
            {
                System.Data.DataTable tabla = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                foreach (System.Data.DataRow row in tabla.Rows)
                {
                    mj_cat_estatus = new MJ_Cat_Estatus();
                    mj_cat_estatus.Id_estatus = (int)vn.intd(row, "Id_Estatus");
                    mj_cat_estatus.Descripcion = (string)vn.stringd(row, "Descripcion");
                    lis.Add(mj_cat_estatus);
                }
                return lis;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Follows the same rule as the other single-row lookups: exactly one row gives a filled
        /// object, while zero rows or duplicates of the id give null.
        /// </summary>
        public MJ_Cat_Estatus obtenerPorID_Estatus(int ID_Estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            System.Data.DataTable tabla = new System.Data.DataTable();
            string query = queryObtenerPorID_Estatus(ID_Estatus);
            MJ_Cat_Estatus mj_cat_estatus = new MJ_Cat_Estatus();
            ValidaNullables vn = new ValidaNullables();
            try
            {
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                int conteo = tabla.Rows.Count;
                if (tabla != null && conteo == 1)
                {
                    System.Data.DataRow row = tabla.Rows[0];
                    mj_cat_estatus.Id_estatus = (int)vn.intd(row, "Id_Estatus");
                    mj_cat_estatus.Descripcion = (string)vn.stringd(row, "Descripcion");
                }
                else
                if (conteo > 1)
                    return null;
                else
                if (conteo < 1)
                    return null;
                return mj_cat_estatus;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Deletes rows whose ID_Estatus matches. The affected count is ignored, so an unknown id
        /// raises nothing, and both catch clauses pass every error on.
        /// </summary>
        public void eliminarPorID_Estatus(int ID_Estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            string query = queryElimnarPorID_Estatus(ID_Estatus);
            SqlCommand com = new SqlCommand(query, conn);
            try
            {
                com.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Collects every row with the given ID_Estatus, giving an empty list when none match and
        /// several entries when the id repeats.
        /// </summary>
        public List<MJ_Cat_Estatus> listaPorID_Estatus(int ID_Estatus)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Estatus> lis = new List<MJ_Cat_Estatus>();
            MJ_Cat_Estatus mj_cat_estatus;
            ValidaNullables vn = new ValidaNullables();
            string query = querySelectAllPorID_Estatus(ID_Estatus);
            try
            {
                System.Data.DataTable tabla = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                foreach (System.Data.DataRow row in tabla.Rows)
                {
                    mj_cat_estatus = new MJ_Cat_Estatus();
                    mj_cat_estatus.Id_estatus = (int)vn.intd(row, "Id_Estatus");
                    mj_cat_estatus.Descripcion = (string)vn.stringd(row, "Descripcion");
                    lis.Add(mj_cat_estatus);
                }
                return lis;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Despite the shared name, the two integers are row bounds, not an id. They are passed
        /// unchanged to the paging builder along with "ID_Estatus".
        /// </summary>
        public List<MJ_Cat_Estatus> listaPorID_Estatus(int filaInicio, int filaFin)
        {
            SqlConnection conn = new DataAccessManager().GetConnection1();
            List<MJ_Cat_Estatus> lis = new List<MJ_Cat_Estatus>();
            MJ_Cat_Estatus mj_cat_estatus;
            ValidaNullables vn = new ValidaNullables();
            string query = querySelectAllPaginadoPorID_Estatus(filaInicio, filaFin);
            try
            {
                System.Data.DataTable tabla = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
                da.Fill(tabla);
                foreach (System.Data.DataRow row in tabla.Rows)
                {
                    mj_cat_estatus = new MJ_Cat_Estatus();
                    mj_cat_estatus.Id_estatus = (int)vn.intd(row, "Id_Estatus");
                    mj_cat_estatus.Descripcion = (string)vn.stringd(row, "Descripcion");
                    lis.Add(mj_cat_estatus);
                }
                return lis;
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Values are added by position only, ID_Estatus first and Descripcion second, so their
        /// order must match the column order the insert builder expects.
        /// </summary>
        private string queryAgregar(MJ_Cat_Estatus mj_cat_estatus)
        {
            CreaQueryInsert cqi = new CreaQueryInsert();
            StringBuilder sbQry = new StringBuilder();
            sbQry.Append(cqi.SetStart("[dbo].[Cat_Estatus]"));
            sbQry.Append(cqi.setInt(mj_cat_estatus.Id_estatus));
            sbQry.Append(cqi.setString(mj_cat_estatus.Descripcion, true));
            sbQry.Append(cqi.setEnd());
            return sbQry.ToString();
        }
        /// <summary>
        /// Builds SET clauses for both columns and a WHERE on the same Id_estatus. The trailing
        /// true goes only on the last SET call.
        /// </summary>
        private string queryActualizar(MJ_Cat_Estatus mj_cat_estatus)
        {
            StringBuilder sbQry = new StringBuilder();
            CreaQueryUpdate cqu = new CreaQueryUpdate();
            sbQry.Append(cqu.setStart("[dbo].[Cat_Estatus] "));
            sbQry.Append(cqu.setInt("ID_Estatus", mj_cat_estatus.Id_estatus));
            sbQry.Append(cqu.setString("Descripcion", mj_cat_estatus.Descripcion, true));
            sbQry.Append(cqu.setWhere("ID_Estatus", mj_cat_estatus.Id_estatus));
            return sbQry.ToString();
        }
        private string queryObtenerPorID_Estatus(int ID_Estatus)
        {
            CreaQueryObtenerPor cqo = new CreaQueryObtenerPor();
            return cqo.setQuery("[dbo].[Cat_Estatus]", "ID_Estatus", ID_Estatus);
        }
        private string querySelectAll()
        {
            CreaQuerySelect cqs = new CreaQuerySelect();
            return cqs.setQuery("[dbo].[Cat_Estatus]");
        }
        private string queryElimnarPorID_Estatus(int ID_Estatus)
        {
            CreaQueryEliminar cqe = new CreaQueryEliminar();
            return cqe.setQuery("[dbo].[Cat_Estatus]", "ID_Estatus", ID_Estatus);
        }
        private string querySelectAllPorID_Estatus(int ID_Estatus)
        {
            CreaQuerySelectAllWhere cqswhr = new CreaQuerySelectAllWhere();
            return cqswhr.setQuery("[dbo].[Cat_Estatus]", "ID_Estatus", ID_Estatus);
        }
        /// <summary>
        /// The table and the "ID_Estatus" column are fixed. The caller supplies only the row range.
        /// </summary>
        private string querySelectAllPaginadoPorID_Estatus(int filaInicio, int filaFin)
        {
            CreaQuerySelectPaginado cqsp = new CreaQuerySelectPaginado();
            return cqsp.setQuery("[dbo].[Cat_Estatus]", "ID_Estatus", filaInicio, filaFin);
        }
    }
}
