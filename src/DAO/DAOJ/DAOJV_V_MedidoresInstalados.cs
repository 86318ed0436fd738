/*
 * Reads meter rows from the SQL Server view [dbo].[v_medidoresInstalados] and turns each row into
 * a MJV_V_MedidoresInstalados or MJV_V_MedidoresInstaladosNMX object. Each public list method
 * follows the same path: a private query method builds the SQL text through one of the
 * CreaQuerySelect builders, a SqlDataAdapter fills a DataTable, and a ValidaNullables instance
 * copies named columns into a new model per row. Methods share no state: each call opens its own
 * connection and closes it in a finally block, so they can be called in any order.
 * listaPorPrestadoraActivos is the one method that reuses another, filtering the result of
 * listaPorPrestadora in memory.
 */
using System.Collections.Generic;
using DAO.StandardServices.ParaBaseDeDatos;
using System.Data.SqlClient;
using MODELS.ModelosJ;
using DAO.DAOJ;

using System.Data;


namespace DAO.DAOJ
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls; every result comes from a
    /// fresh query against the same view.
    /// </summary>
    public class DAOJV_V_MedidoresInstalados
    {
        /// <summary>
        /// Returns every row of the view as NMX models, including Lat, Lng and Uso, which lista
        /// does not map; an empty view yields an empty list, never null.
        /// </summary>
        public List<MJV_V_MedidoresInstaladosNMX> listaNMX()  
        {

            // The connection is local to this call; the finally block below closes it whether the
            // fill succeeds or throws.
            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_V_MedidoresInstaladosNMX> lista = new List<MJV_V_MedidoresInstaladosNMX>();
            MJV_V_MedidoresInstaladosNMX item;
            ValidaNullables davN = new ValidaNullables();

            string query = queryListaNMX();
            try
            {
                DataTable dt = new DataTable();
                // If the connection is closed, Fill opens it for the read and closes it again
                // afterwards, so the code never calls Open itself.
                SqlDataAdapter da = new SqlDataAdapter(query, cn);
                da.Fill(dt);

                // Rows are processed in the order the DataTable holds them, so the list order is
                // whatever order the query returns.
                foreach (DataRow dr in dt.Rows)
                {
                    // A new object per row is needed because item is declared once outside the
                    // loop; reusing a single instance would leave the list holding one object
                    // repeated for every row.
                    item = new MJV_V_MedidoresInstaladosNMX();

                   // Each ValidaNullables helper takes the row and a column name; the model gets
                   // whatever that helper returns for the column, so null handling depends on
                   // which helper a column uses.
                   item.Id_Logs = davN.intd(dr, "Id_Logs");

                    item.Medidor = davN.stringv(dr, "Medidor");
                    item.Diametro = davN.stringd(dr, "Diametro");
                    item.Latitud = davN.stringd(dr, "latitud");
                    item.Longitud = davN.stringd(dr, "longitud");
                    item.Nombre = davN.stringd(dr, "Nombre");
                    item.Idcambio = davN.intv(dr, "IDCambio");
                    item.IdPrestadora = davN.intv(dr, "idPrestadora");
                    item.IdAprovechamiento = davN.intd(dr, "idAprovechamiento");
                    item.Id_Aprovechamiento = davN.stringv(dr, "id_aprovechamiento");
                    item.NombreEstado = davN.stringv(dr, "Estado");
                    item.NombreMunicipio = davN.stringv(dr, "Nombre_Mun");
                    item.VolumenTitulo = davN.decimalv(dr, "Volumen_Titulo");
                    item.Titulo = davN.stringd(dr, "Titulo");
                    item.Lat = davN.decimalv(dr, "Lat");
                    item.Lng = davN.decimalv(dr, "Long");
                    item.Uso = davN.stringd(dr, "Uso");
                    lista.Add(item);
                }
                return lista;
            }
            catch
            {
                // The bare throw rethrows with the original stack trace; the catch adds nothing
                // but lets the finally run before the exception leaves.
                throw;
            }
            finally
            {
                // Runs after the return value has been computed, so the list is complete before
                // the connection is closed.
                cn.Close();
            }
        }

        /// <summary>
        /// Same view and same unfiltered query as listaNMX, but maps into MJV_V_MedidoresInstalados
        /// and skips IdPrestadora and Uso.
        /// </summary>
        public List<MJV_V_MedidoresInstalados> lista()
        {

            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_V_MedidoresInstalados> lista = new List<MJV_V_MedidoresInstalados>();
            MJV_V_MedidoresInstalados item;
            ValidaNullables davN = new ValidaNullables();

            string query = queryLista();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cn);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    item = new MJV_V_MedidoresInstalados();

                   item.Id_Logs = davN.intd(dr, "Id_Logs");

                    // The meter series is stored in SerieMedidor here, read from the Medidor
                    // column as in listaNMX.
                    item.SerieMedidor = davN.stringv(dr, "Medidor");
                    item.Diametro = davN.stringd(dr, "Diametro");
                    item.Latitud = davN.stringd(dr, "latitud");
                    item.Longitud = davN.stringd(dr, "longitud");
                    item.Nombre = davN.stringd(dr, "Nombre");
                    item.Idcambio = davN.intv(dr, "IDCambio");
                    item.IdAprovechamiento = davN.intd(dr, "idAprovechamiento");
                    item.Id_Aprovechamiento = davN.stringv(dr, "id_aprovechamiento");
                    item.NombreMunicipio = davN.stringv(dr, "Nombre_Mun");
                    item.NombreEstado = davN.stringv(dr, "Estado");
                    item.VolumenTitulo = davN.decimalv(dr, "Volumen_Titulo");
                    item.Titulo = davN.stringd(dr, "Titulo");
                    item.Lat = davN.decimalv(dr, "Lat");
                    item.Lng = davN.decimalv(dr, "Long");
                    lista.Add(item);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Builds its filter from the IDCambio column through setQueryIsNull, so filtering happens
        /// in the SQL text rather than in memory as in listaPorPrestadoraActivos.
        /// </summary>
        public List<MJV_V_MedidoresInstalados> listaActivos()
        {

            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_V_MedidoresInstalados> lista = new List<MJV_V_MedidoresInstalados>();
            MJV_V_MedidoresInstalados item;
            ValidaNullables davN = new ValidaNullables();

            // The query is built before the try block, so a failure in the builder propagates
            // without reaching the finally.
            string query = queryListaActivos();
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cn);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    item = new MJV_V_MedidoresInstalados();

                   item.Id_Logs = davN.intd(dr, "Id_Logs");

                    // Unlike lista, this method reads the series and diameter from Serie_Medidor
                    // and DiametroMedidor instead of Medidor and Diametro.
                    item.SerieMedidor = davN.stringv(dr, "Serie_Medidor");
                    item.Diametro = davN.stringd(dr, "DiametroMedidor");
                    item.Marca = davN.stringv(dr, "Marca");
                    item.Modelo = davN.stringv(dr, "Modelo");
                    // Marca, Modelo and FechaInstalacion are mapped only by this method; the other
                    // list methods leave them at their defaults.
                    item.FechaInstalacion = davN.datetimed(dr, "FechaInstalacion");                    
                    item.Latitud = davN.stringd(dr, "latitud");
                    item.Longitud = davN.stringd(dr, "longitud");
                    item.Nombre = davN.stringd(dr, "Nombre");
                    item.Idcambio = davN.intv(dr, "IDCambio");
                    item.IdPrestadora = davN.intv(dr, "idPrestadora");
                    item.IdAprovechamiento = davN.intd(dr, "idAprovechamiento");
                    item.Id_Aprovechamiento = davN.stringv(dr, "id_aprovechamiento");
                    item.NombreMunicipio = davN.stringv(dr, "Nombre_Mun");
                    item.NombreEstado = davN.stringv(dr, "Estado");
                    item.VolumenTitulo = davN.decimalv(dr, "Volumen_Titulo");
                    item.Titulo = davN.stringd(dr, "Titulo");
                    lista.Add(item);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Filters the view on idPrestadora and maps the same fields as listaNMX, including Lat,
        /// Lng and Uso.
        /// </summary>
        public List<MJV_V_MedidoresInstaladosNMX> listaPorPrestadoraNMX(int idPrestadora)
        {

            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_V_MedidoresInstaladosNMX> lista = new List<MJV_V_MedidoresInstaladosNMX>();
            MJV_V_MedidoresInstaladosNMX item;
            ValidaNullables davN = new ValidaNullables();
            try
            {

                // idPrestadora is an int, so the value handed to the builder is always numeric.
                string query = queryListaPorPrestadoraNMX(idPrestadora);


                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cn);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    item = new MJV_V_MedidoresInstaladosNMX();

                   item.Id_Logs = davN.intd(dr, "Id_Logs");

                    item.Medidor = davN.stringv(dr, "Medidor");
                    item.Diametro = davN.stringd(dr, "Diametro");
                    item.Latitud = davN.stringd(dr, "latitud");
                    item.Longitud = davN.stringd(dr, "longitud");
                    item.Nombre = davN.stringd(dr, "Nombre");
                    item.Idcambio = davN.intv(dr, "IDCambio");
                    item.IdPrestadora = davN.intv(dr, "idPrestadora");
                    item.IdAprovechamiento = davN.intd(dr, "idAprovechamiento");
                    item.Id_Aprovechamiento = davN.stringv(dr, "id_aprovechamiento");
                    item.NombreEstado = davN.stringv(dr, "Estado");
                    item.NombreMunicipio = davN.stringv(dr, "Nombre_Mun");
                    item.VolumenTitulo = davN.decimalv(dr, "Volumen_Titulo");
                    item.Titulo = davN.stringd(dr, "Titulo");
                    item.Lat = davN.decimalv(dr, "Lat");
                    item.Lng = davN.decimalv(dr, "Long");
                    item.Uso = davN.stringd(dr, "Uso");
                    lista.Add(item);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// Returns NMX models but maps them like listaActivos: series from Serie_Medidor, diameter
        /// from DiametroMedidor, and no Lat or Lng; listaPorPrestadoraActivos depends on the fields
        /// set here.
        /// </summary>
        public List<MJV_V_MedidoresInstaladosNMX> listaPorPrestadora(int idPrestadora)
        {

            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_V_MedidoresInstaladosNMX> lista = new List<MJV_V_MedidoresInstaladosNMX>();
            MJV_V_MedidoresInstaladosNMX item;
            ValidaNullables davN = new ValidaNullables();
            try
            {

                string query = queryListaPorPrestadora(idPrestadora);


                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cn);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    item = new MJV_V_MedidoresInstaladosNMX();

                   item.Id_Logs = davN.intd(dr, "Id_Logs");

                    // The Medidor property is filled from the Serie_Medidor column here, whereas
                    // listaPorPrestadoraNMX fills it from Medidor.
                    item.Medidor = davN.stringv(dr, "Serie_Medidor");
                    item.Diametro = davN.stringd(dr, "DiametroMedidor");
                    item.Latitud = davN.stringd(dr, "latitud");
                    item.Longitud = davN.stringd(dr, "longitud");
                    item.Nombre = davN.stringd(dr, "Nombre");
                    item.Idcambio = davN.intv(dr, "IDCambio");
                    item.IdPrestadora = davN.intv(dr, "idPrestadora");
                    item.IdAprovechamiento = davN.intd(dr, "idAprovechamiento");
                    item.Id_Aprovechamiento = davN.stringv(dr, "id_aprovechamiento");
                    item.NombreMunicipio = davN.stringv(dr, "Nombre_Mun");
                    item.NombreEstado = davN.stringv(dr, "Estado");
                    item.VolumenTitulo = davN.decimalv(dr, "Volumen_Titulo");
                    item.Titulo = davN.stringd(dr, "Titulo");
                    // Uso is mapped, but Lat and Lng are not, so callers that need coordinates
                    // should use listaPorPrestadoraNMX instead.
                    item.Uso = davN.stringd(dr, "Uso");
                    lista.Add(item);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// Filters the view on id_OC; IdPrestadora and Diametro are not mapped by this method.
        /// </summary>
        public List<MJV_V_MedidoresInstaladosNMX> listaPorIdOC(int IdOC)  
        {

            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_V_MedidoresInstaladosNMX> lista = new List<MJV_V_MedidoresInstaladosNMX>();
            MJV_V_MedidoresInstaladosNMX item;
            ValidaNullables davN = new ValidaNullables();
            try
            {

                string query = queryListaPorIdOc(IdOC);


                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cn);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    item = new MJV_V_MedidoresInstaladosNMX();

                   item.Id_Logs = davN.intd(dr, "Id_Logs");

                    item.Medidor = davN.stringv(dr, "Medidor");                    
                    item.Latitud = davN.stringd(dr, "latitud");
                    item.Longitud = davN.stringd(dr, "longitud");
                    item.Nombre = davN.stringd(dr, "Nombre");
                    item.Idcambio = davN.intv(dr, "IDCambio");                    
                    // id_OC goes through intd, which is the same helper Id_Logs and
                    // idAprovechamiento use.
                    item.IdOC = davN.intd(dr, "id_OC");
                    // idDL goes through intv here, while listaPorIdDL reads the same column
                    // through intd.
                    item.IdDL = davN.intv(dr, "idDL");
                    item.IdAprovechamiento = davN.intd(dr, "idAprovechamiento");
                    item.Id_Aprovechamiento = davN.stringv(dr, "id_aprovechamiento");
                    item.NombreMunicipio = davN.stringv(dr, "Nombre_Mun");
                    item.NombreEstado = davN.stringv(dr, "Estado");
                    item.VolumenTitulo = davN.decimalv(dr, "Volumen_Titulo");
                    item.Titulo = davN.stringd(dr, "Titulo");
                    item.Uso = davN.stringd(dr, "Uso");
                    
                    lista.Add(item);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// Filters the view on IdDL and maps both IdOC and IdDL, along with IdPrestadora, which
        /// listaPorIdOC leaves unset.
        /// </summary>
        public List<MJV_V_MedidoresInstaladosNMX> listaPorIdDL(int IdDL)
        {

            SqlConnection cn = new DataAccessManager().GetConnection1();
            List<MJV_V_MedidoresInstaladosNMX> lista = new List<MJV_V_MedidoresInstaladosNMX>();
            MJV_V_MedidoresInstaladosNMX item;
            ValidaNullables davN = new ValidaNullables();
            try
            {

                string query = queryListaPorIdDL(IdDL);


                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(query, cn);
                da.Fill(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    item = new MJV_V_MedidoresInstaladosNMX();

                   item.Id_Logs = davN.intd(dr, "Id_Logs");

                    item.Medidor = davN.stringv(dr, "Medidor");
                    item.Latitud = davN.stringd(dr, "latitud");
                    item.Longitud = davN.stringd(dr, "longitud");
                    item.Nombre = davN.stringd(dr, "Nombre");
                    item.Idcambio = davN.intv(dr, "IDCambio");
                    item.IdPrestadora = davN.intv(dr, "idPrestadora");
                    item.IdAprovechamiento = davN.intd(dr, "idAprovechamiento");
                    item.IdOC = davN.intd(dr, "id_OC");
                    // Reads idDL through intd, whereas listaPorIdOC reads it through intv.
                    item.IdDL = davN.intd(dr, "idDL");
                    item.Id_Aprovechamiento = davN.stringv(dr, "id_aprovechamiento");
                    item.NombreMunicipio = davN.stringv(dr, "Nombre_Mun");
                    item.NombreEstado = davN.stringv(dr, "Estado");
                    item.VolumenTitulo = davN.decimalv(dr, "Volumen_Titulo");
                    item.Titulo = davN.stringd(dr, "Titulo");
                    item.Uso = davN.stringd(dr, "Uso");

                    lista.Add(item);
                }
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Runs a full listaPorPrestadora query and then keeps only the rows whose Idcambio has no
        /// value, so the database returns every row for that id and the filtering happens in
        /// memory.
        /// </summary>
        public List<MJV_V_MedidoresInstaladosNMX> listaPorPrestadoraActivos(int idPrestadora)
        {
            List<MJV_V_MedidoresInstaladosNMX> lista = listaPorPrestadora(idPrestadora);
            List<MJV_V_MedidoresInstaladosNMX> activos = new List<MJV_V_MedidoresInstaladosNMX>();

            foreach (MJV_V_MedidoresInstaladosNMX item in lista)
            {
                // Idcambio is a nullable property; for example, three rows with Idcambio null, 5
                // and null give a result of two items, in their original order.
                if (!item.Idcambio.HasValue)
                    activos.Add(item);
            }

            // A new list is returned, so the list from listaPorPrestadora is not changed; if no
            // row qualifies, the result is empty rather than null.
            return activos;
        }
        /// <summary>
        /// Passes only the view name to the plain select builder; no filter column is given.
        /// </summary>
        private string queryLista()
        {
            CreaQuerySelect q = new CreaQuerySelect();

            string query = q.setQuery("[dbo].[v_medidoresInstalados]");
            return query;
        }

        /// <summary>
        /// Produces the same call and arguments as queryLista; listaNMX and lista differ only in
        /// how they map the rows.
        /// </summary>
        private string queryListaNMX()
        {
            CreaQuerySelect q = new CreaQuerySelect();

            string query = q.setQuery("[dbo].[v_medidoresInstalados]");
            return query;
        }

        /// <summary>
        /// Hands the view and the IDCambio column to setQueryIsNull; what SQL is emitted is decided
        /// inside CreaQuerySelectAllWhereIsNullONotNull.
        /// </summary>
        private string queryListaActivos()
        {
            CreaQuerySelectAllWhereIsNullONotNull q = new CreaQuerySelectAllWhereIsNullONotNull();

            string query = q.setQueryIsNull("[dbo].[v_medidoresInstalados]", "IDCambio");
            return query;
        }
        
        /// <summary>
        /// Builds the same query as queryListaPorPrestadora, both using the idPrestadora column
        /// with the given value.
        /// </summary>
        private string queryListaPorPrestadoraNMX(int IdPrestadora)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();

            string query = q.setQuery("[dbo].[v_medidoresInstalados]", "idPrestadora", IdPrestadora);
            return query;
        }

        /// <summary>
        /// Used by both listaPorPrestadora and, indirectly, listaPorPrestadoraActivos, so changing
        /// the filter here changes both results.
        /// </summary>
        private string queryListaPorPrestadora(int valor)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();

            string query = q.setQuery("[dbo].[v_medidoresInstalados]", "idPrestadora", valor);
            return query;
        }
        /// <summary>
        /// Filters on the id_OC column, the same column name that listaPorIdOC reads back from each
        /// row.
        /// </summary>
        private string queryListaPorIdOc(int valor)  
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();

            string query = q.setQuery("[dbo].[v_medidoresInstalados]", "id_OC", valor);
            return query;
        }

        /// <summary>
        /// Passes the column name as IdDL, while the row mappers read it as idDL.
        /// </summary>
        private string queryListaPorIdDL(int valor)
        {
            CreaQuerySelectAllWhere q = new CreaQuerySelectAllWhere();

            string query = q.setQuery("[dbo].[v_medidoresInstalados]", "IdDL", valor);
            return query;
        }
    }
}
