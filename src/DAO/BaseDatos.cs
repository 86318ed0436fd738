/*
 * Wraps SQL Server access for the DAO subclasses. A subclass first calls BaseDatosConectar to
 * create a connection for one database, then fills the shared cmd with parameters built by
 * GetParameter, and runs it through one helper. The fill helpers rely on SqlDataAdapter to open
 * and close the connection. The execute helpers open it themselves and close it in finally. Every
 * helper that runs a command needs BaseDatosConectar to have run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Dao;

namespace Dao
{
    public class BaseDatos
    {
        /// <summary>
        /// Shared with subclasses: they assign a new command here, add parameters, run it, then
        /// read output parameters back from this same field.
        /// </summary>
        public SqlCommand cmd;
        /// <summary>
        /// BaseDatosConectar appends the database name to this string, so a value from
        /// DAO_BASEDATOS_CONNECTION must end with the catalog key, e.g. "...Initial Catalog=" plus
        /// "Vacantes".
        /// </summary>
        string sCadenaConnection = Environment.GetEnvironmentVariable("DAO_BASEDATOS_CONNECTION") ?? "SERVER=localhost;User ID=sa;PWD=<password>;Initial Catalog=";

        private SqlConnection _SqlConnection;
        private SqlParameter _SqlParameter;

        class Cnn
        {
            public string ConStriProsp { get; set; }
        }
        /// <summary>
        /// Each call builds a new, closed connection for the named database and replaces the
        /// previous object in the field.
        /// </summary>
        public void BaseDatosConectar(string NombreBase)
        {
            _SqlConnection = new SqlConnection(sCadenaConnection + NombreBase);
        }

        /// <summary>
        /// Opens only when Closed; before any BaseDatosConectar call the field is null and this
        /// throws.
        /// </summary>
        public void AbrirConnection()
        {
            if (_SqlConnection.State == ConnectionState.Closed)
            {
                _SqlConnection.Open();
            }
        }
        /// <summary>
        /// Runs cmd as a stored procedure and copies the filled table's rows into a list; the rows
        /// still belong to that DataTable.
        /// </summary>
        public IList<DataRow> GetIListToDataRow(SqlCommand cmd)
        {
            IList<DataRow> oDataRow = new List<DataRow>();
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = _SqlConnection;
            da.SelectCommand = cmd;
            da.Fill(dt);
            foreach (DataRow row in dt.Rows)
            {
                oDataRow.Add(row);
            }
            return oDataRow;
        }

        /// <summary>
        /// Closes only an Open connection, so it does nothing after a failed Open.
        /// </summary>
        private void CerrarConnection()
        {
            if (_SqlConnection.State == ConnectionState.Open)
            {
                _SqlConnection.Close();
            }
        }

        /// <summary>
        /// The stored-procedure path: open, run, then close in finally. A failure reaches the
        /// caller as a plain Exception that carries only the original message.
        /// </summary>
        public void ExecuteNonQuery(SqlCommand cmd)
        {
            try
            {
                AbrirConnection();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = _SqlConnection;
               
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                CerrarConnection();
            }
        }
        /// <summary>
        /// Runs cmd as raw SQL text; exceptions pass through unchanged, and the connection is still
        /// closed.
        /// </summary>
        public void ExecuteNonQueryInsert(SqlCommand cmd)
        {
            try
            {
                AbrirConnection();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = _SqlConnection;
                cmd.ExecuteNonQuery();
            }
            finally
            {
                CerrarConnection();
            }
        }



        //Metodo para obtener la tabla de respuesta (select) que se obtiene en el SP de SQL
        public DataTable GetDataTable(SqlCommand cmd)
        {
            // There is no explicit open here: Fill opens the closed connection and closes it again
            // when done.
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = _SqlConnection;
            da.SelectCommand = cmd;
            da.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Returns a new parameter on each call and also keeps it in _SqlParameter. iSize caps how
        /// many characters of an NVarChar value are sent; Int ignores it.
        /// </summary>
        public SqlParameter GetParameter(string sParameterName, SqlDbType _OleDbType, int iSize, ParameterDirection _ParameterDirection, object oValue)
        {
            _SqlParameter = new SqlParameter(sParameterName, _OleDbType, iSize);
            _SqlParameter.Direction = _ParameterDirection;
            _SqlParameter.Value = oValue;
            return _SqlParameter;
        }

        /// <summary>
        /// Same fill path as GetDataTable, but cmd holds SQL text rather than a procedure name.
        /// </summary>
        public DataTable GetDataTableSelect(SqlCommand cmd)
        {
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            cmd.CommandType = CommandType.Text;
            cmd.Connection = _SqlConnection;
            da.SelectCommand = cmd;
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Same steps as GetDataTableSelect; DaoBic calls this one.
        /// </summary>
        public DataTable _GetDataTableSelect(SqlCommand _cmd)
        {
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            _cmd.CommandType = CommandType.Text;
            _cmd.Connection = _SqlConnection;
            da.SelectCommand = _cmd;
            da.Fill(dt);
            return dt;
        }
    }
}
