/*
 * Reads branch data from the sucursales database through three stored procedures, and each one
 * returns the filled table. The main lookup passes fourteen text filters taken from the entity.
 * The other two take no parameters and list the states and zones of current branches. Each method
 * rebuilds the shared cmd and connects just before running it.
 */
using Entidad.General;
using System.Data;

namespace Dao.General
{
    public class DaoTbl_Sucursales : BaseDatos
    {
        public DataTable SP_GET_Tbl_Sucursales(ParametrosTbl_SucursalesEntidad pBusqueda)
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_Tbl_Sucursales");
            // All fourteen filters go as NVarChar, and values longer than their size are cut, e.g.
            // a 7-character id_suc reaches the procedure as 5 characters.
            cmd.Parameters.Add(GetParameter("@PIN_id_suc", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, pBusqueda.id_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Nom_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Nom_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Domicilio_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Domicilio_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Deleg_suc", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, pBusqueda.Deleg_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Zona_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Zona_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Cp_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Cp_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Edo_suc", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, pBusqueda.Edo_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Tel1_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Tel1_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Tel2_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Tel2_suc));
            cmd.Parameters.Add(GetParameter("@PIN_Tel3_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.Tel3_suc));
            cmd.Parameters.Add(GetParameter("@PIN_pVenta_suc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.pVenta_suc));
            // Tipo_suc and Status are limited to one character each.
            cmd.Parameters.Add(GetParameter("@PIN_Tipo_suc", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, pBusqueda.Tipo_suc));
            cmd.Parameters.Add(GetParameter("@PIN_id_reg", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, pBusqueda.id_reg));
            cmd.Parameters.Add(GetParameter("@PIN_Status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, pBusqueda.Status));
            BaseDatosConectar("sucursales");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// No parameters are added; the procedure decides which states count as current.
        /// </summary>
        public DataTable F_GET_Tbl_SucursalesEdos()
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_ESTADOS_SucursalesActuales");
            BaseDatosConectar("sucursales");
            return GetDataTable(cmd);
        }

        /// <summary>
        /// Same pattern as the states query, but it returns zones.
        /// </summary>
        public DataTable F_GET_Tbl_ZONAS_Sucursales_Actuales()
        {
            cmd = new System.Data.SqlClient.SqlCommand("SP_GET_ZONAS_SucursalesActuales");
            BaseDatosConectar("sucursales");
            return GetDataTable(cmd);
        }



    }
}
