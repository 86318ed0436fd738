/*
 * Runs SP_GET_VehiculosSitioTipPub with a site key of width 5, a TipPub of width 3 and a
 * one-character sts, after calling BaseDatosConectar("EvtatoPaisano"). The table returns
 * unchanged, with no Validaciones null replacement.
 */
using System.Data;
using System.Data.SqlClient;
using Entidad.Autos;

namespace Dao.Autos
{
    public class DaoVehiculosSitio : BaseDatos
    {

        #region SP_GET_VehiculosSitioTipPub
        public DataTable SP_GET_VehiculosSitioTipPub(ParametrosVehiculosSitioEntidad pBusqueda) 
        {

            cmd = new SqlCommand("SP_GET_VehiculosSitioTipPub");

            cmd.Parameters.Add(GetParameter("@PIN_IdSitio", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.IdSitio));

            cmd.Parameters.Add(GetParameter("@PIN_TipPub", SqlDbType.NVarChar, 3, ParameterDirection.Input, pBusqueda.TipPub));

            cmd.Parameters.Add(GetParameter("@PIN_sts", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.sts));

            BaseDatosConectar("EvtatoPaisano");
            return GetDataTable(cmd);

        
        }
        #endregion
    }
}
