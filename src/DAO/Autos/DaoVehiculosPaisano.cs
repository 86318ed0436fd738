/*
 * Runs stored-procedure queries on the "EvtatoPaisano" connection and asks a SOAP service for an
 * image list. Five methods follow one sequence: put a new command named after the procedure into
 * the inherited cmd member, add fixed-width input parameters from a search entity, call
 * BaseDatosConectar, run GetDataTable, then pass the table through
 * Validaciones.Eliminar_Nulos_En_Dataset. Because cmd is a member rather than a local, two
 * overlapping calls on one instance would write to the same command. F_ListadoImagenes skips cmd
 * and the database and returns the first table of the service's reply.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Entidad.Autos;
using System.ServiceModel;
using Dao.ServiceReference1;


namespace Dao.Autos
{
    public class DaoVehiculosPaisano : BaseDatos
    {
        #region SP_GET_VEHICULOS_03
        /// <summary>
        /// Lists vehicles for one brand on one site, with empty values replaced by defaults.
        /// </summary>
        public DataTable SP_GET_VEHICULOS_03(ParametrosVehiculosPaisanoEntidad pBusqueda)
        {
            cmd = new SqlCommand("SP_GET_VEHICULOS_03");



            // The brand key goes as NVarChar of width 5 and the site as width 1; these widths
            // belong to this call and are set again in each method.
            cmd.Parameters.Add(GetParameter("@PIN_IDMARCA", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.IdMarca));

            cmd.Parameters.Add(GetParameter("@PIN_IDSITIO", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.IdSitio));

            // Every query method here calls BaseDatosConectar before GetDataTable, and
            // GetDataTable runs cmd with the parameters added above.
            BaseDatosConectar("EvtatoPaisano");
            DataTable dt = GetDataTable(cmd);

            // Se eliminan los registros con valores nulos
            Validaciones NulosRemove = new Validaciones();
            // Empty cells come back as 0, a blank or 01/01/1900 instead of null.
            dt = NulosRemove.Eliminar_Nulos_En_Dataset(dt);
            return dt;

        }
        #endregion

        #region SP_GET_VEHICULOS_04
        /// <summary>
        /// Filters by brand and model only; unlike SP_GET_VEHICULOS_03, no site parameter is sent.
        /// </summary>
        public DataTable SP_GET_VEHICULOS_04(ParametrosVehiculosPaisanoEntidad pBusqueda)
        {
            cmd = new SqlCommand("SP_GET_VEHICULOS_04");
            
           cmd.Parameters.Add(GetParameter("@PIN_IDMARCA", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.IdMarca));
           cmd.Parameters.Add(GetParameter("@PIN_IDMODELO", SqlDbType.NVarChar, 2, ParameterDirection.Input, pBusqueda.IdModelo));

            BaseDatosConectar("EvtatoPaisano");
            DataTable dt = GetDataTable(cmd);

            // Se eliminan los registros con valores nulos
            Validaciones NulosRemove = new Validaciones();
            // The same null replacement as the brand listing; every row the procedure returned stays.
            dt = NulosRemove.Eliminar_Nulos_En_Dataset(dt);
            return dt;
            
        }
        #endregion

        #region SP_GET_VEHICULOS_05
        /// <summary>
        /// Narrows the listing by brand, model, style, vehicle key, active flag and site, then
        /// replaces empty values.
        /// </summary>
        public DataTable SP_GET_VEHICULOS_05(ParametrosVehiculosPaisanoEntidad pBusqueda)
        {
            cmd = new SqlCommand("SP_GET_VEHICULOS_05");
            
           cmd.Parameters.Add(GetParameter("@PIN_IDMARCA", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.IdMarca));
           cmd.Parameters.Add(GetParameter("@PIN_IDMODELO", SqlDbType.NVarChar, 2, ParameterDirection.Input, pBusqueda.IdModelo));
           cmd.Parameters.Add(GetParameter("@PIN_IDESTILO", SqlDbType.NVarChar, 2, ParameterDirection.Input, pBusqueda.IdEstilo));
           cmd.Parameters.Add(GetParameter("@PIN_CLAVEAUT", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.IdCveAut));
           cmd.Parameters.Add(GetParameter("@PIN_ACTPAI", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.ActPai));
           cmd.Parameters.Add(GetParameter("@PIN_SITIO", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.Sitio));

            BaseDatosConectar("EvtatoPaisano");
            DataTable dt = GetDataTable(cmd);

            // Se eliminan los registros con valores nulos
            Validaciones NulosRemove = new Validaciones();
            // The result replaces dt, so the caller gets the table that Eliminar_Nulos_En_Dataset
            // returns.
            dt = NulosRemove.Eliminar_Nulos_En_Dataset(dt);
            return dt;
        }
        #endregion

        #region SP_GET_VEHICULOS_PAISANO
        /// <summary>
        /// Sends nine inputs, among them a user name of width 15. All of them are inputs, so
        /// nothing comes back through a parameter, only through the table.
        /// </summary>
        public DataTable SP_GET_VEHICULOS_PAISANO(ParametrosVehiculosPaisanoEntidad pBusqueda)
        {
            cmd = new SqlCommand("SP_GET_VEHICULOS_PAISANO");



            cmd.Parameters.Add(GetParameter("@PIN_IdMarca", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.IdMarca));

            cmd.Parameters.Add(GetParameter("@PIN_IdModelo", SqlDbType.NVarChar, 2, ParameterDirection.Input, pBusqueda.IdModelo));

            cmd.Parameters.Add(GetParameter("@PIN_IdVersion", SqlDbType.NVarChar, 2, ParameterDirection.Input, pBusqueda.IdVersion));

            cmd.Parameters.Add(GetParameter("@PIN_Precio", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.Precio));

            cmd.Parameters.Add(GetParameter("@PIN_IdEstilo", SqlDbType.NVarChar, 1, ParameterDirection.Input, pBusqueda.IdEstilo));

            // CveEvtato is sent as Int here, while SP_GET_VEHICULOS_10 sends the same property
            // name as NVarChar of width 5.
            cmd.Parameters.Add(GetParameter("@PIN_CveEvtato", SqlDbType.Int, 5, ParameterDirection.Input, pBusqueda.CveEvtato));

            cmd.Parameters.Add(GetParameter("@PIN_ActivoPaisano", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.ActivoPaisano));

            cmd.Parameters.Add(GetParameter("@PIN_sts", SqlDbType.NVarChar, 2, ParameterDirection.Input, pBusqueda.Sts));

            cmd.Parameters.Add(GetParameter("@PIN_Usuario", SqlDbType.NVarChar, 15, ParameterDirection.Input, pBusqueda.Usuario));

            BaseDatosConectar("EvtatoPaisano");
            DataTable dt = GetDataTable(cmd);

            // Se eliminan los registros con valores nulos
            Validaciones NulosRemove = new Validaciones();
            dt = NulosRemove.Eliminar_Nulos_En_Dataset(dt);
            return dt;

        }
        #endregion

        #region SP_GET_VEHICULOS_10
        /// <summary>
        /// Selects rows by CveEvtato alone, taken from a ParametrosClaveEvtato entity rather than
        /// the vehicle search entity the other methods use.
        /// </summary>
        public DataTable SP_GET_VEHICULOS_10(ParametrosClaveEvtato pBusqueda)
        {
            cmd = new SqlCommand("SP_GET_VEHICULOS_10");


            cmd.Parameters.Add(GetParameter("@PIN_CVEEVTATO", SqlDbType.NVarChar, 5, ParameterDirection.Input, pBusqueda.CveEvtato));

            BaseDatosConectar("EvtatoPaisano");
            DataTable dt = GetDataTable(cmd);

            // Se eliminan los registros con valores nulos
            Validaciones NulosRemove = new Validaciones();
            dt = NulosRemove.Eliminar_Nulos_En_Dataset(dt);
            return dt;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Builds the client on a default BasicHttpBinding and an address read from the
        /// DAO_IMAGENES_ENDPOINT environment variable, falling back to a built-in address when that
        /// variable is null. Neither cmd, BaseDatosConectar nor the null replacement is used, so
        /// cell values come back exactly as the service sent them.
        /// </summary>
        public DataTable F_ListadoImagenes(String  pIdJato)
        {
            
            DataSet dsVehiculos = new DataSet();

            //EndpointAddress needed
            EndpointAddress endpointAddress = new EndpointAddress(Environment.GetEnvironmentVariable("DAO_IMAGENES_ENDPOINT") ?? "http://imagenes.example/swImagenesJATO/swListaImagenesJato.asmx");

            //Create client with binding without indicating endpoint because we are using the constructor to pass it.

            using (ServiceReference1.swListaImagenesJatoSoapClient cliente = new ServiceReference1.swListaImagenesJatoSoapClient(new BasicHttpBinding(), endpointAddress))
            {
               // Only the first table of the returned DataSet is kept, and a reply with no tables
               // makes Tables[0] throw. Returning inside the using block still disposes the client
               // after the table has been taken.
               return cliente.F_ListaImagen(pIdJato).Tables[0];
            }

        }
        #endregion

    }
}
