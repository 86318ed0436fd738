/*
 * Opens SQL Server connections, taking each of two connection strings from an environment variable
 * when it is set and from a built-in default otherwise.
 */
using System;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Every method returns a connection that is already open; the caller owns it and must close
    /// it, as the DAO classes do in finally.
    /// </summary>
    public class DataAccessManager
    {
        /// <summary>
        /// Set when an instance is constructed, so a new DAO_REPDA_CONNECTION value reaches only
        /// instances created afterwards; GetConnectionREPDA uses it.
        /// </summary>
        public string RutaBaseREPDA = Environment.GetEnvironmentVariable("DAO_REPDA_CONNECTION") ?? "Data Source=172.29.155.18\\SQL_CELDWH;Initial Catalog=DWH_DALNOLIOENLINEA;Integrated Security=False;User Id=sa;Password=<PASSWORD>;";
        /// <summary>
        /// Set the same way from DAO_MEDUSA_CONNECTION; GetConnection1 opens this one.
        /// </summary>
        public string RutaBase = Environment.GetEnvironmentVariable("DAO_MEDUSA_CONNECTION") ?? "Data Source=203.0.113.45\\SQLEXPRESS;Initial Catalog=MEDUSA;Integrated Security=False;User Id=sa;Password=<PASSWORD>;";
        /// <summary>
        /// Opens whatever connection string the caller passes, ignoring both fields.
        /// </summary>
        public SqlConnection GetConnection(string ConectionString)
        {
            try
            {
                var connection = new SqlConnection(ConectionString);
                connection.Open();
                return connection;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public SqlConnection GetConnection1()
        {
            try
            {
                var connection = new SqlConnection(RutaBase);
                connection.Open();
                return connection;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public SqlConnection GetConnectionREPDA()
        {
            try
            {
                var connection = new SqlConnection(RutaBaseREPDA);
                connection.Open();
                return connection;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


    }
}
