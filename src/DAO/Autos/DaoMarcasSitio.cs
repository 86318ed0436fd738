/*
 * Runs the GetMarcasSitio procedure with a one-character site code after calling
 * BaseDatosConectar("EvtatoPaisano"), and returns GetDataTable's table as is, without the null
 * replacement the vehicle queries apply.
 */
using Entidad.Autos;
using System.Data;
using System.Data.SqlClient;

namespace Dao.Autos
{
    public class DaoMarcasSitio : BaseDatos
    {


        #region Metodos
        public DataTable GetMarcasSitio(ParametrosMarcasSitioEntidad pBusqueda)
        {
            cmd = new SqlCommand("GetMarcasSitio");



            cmd.Parameters.Add(GetParameter("@PIN_SITIO", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.Sitio));

            BaseDatosConectar("EvtatoPaisano");
            return GetDataTable(cmd);

        }



        #endregion


    }
}
