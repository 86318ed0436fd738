using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using ZenmeNix.DataBase.DTO;

namespace ZenmeNix.DataBase
{
    /// <summary>
    /// Runs the DAOs' SQL on MySQL (MariaDB) through MySql.Data. The connection string comes from
    /// the setting (environment variable) DAO_MYSQL_CONNECTION.
    /// </summary>
    public class DbActions
    {
        private MySqlConnection connection;
        private MySqlCommand command;

        /// <summary>
        /// The callers pass their configuration's connection and database types; there is one of
        /// each here (MySQL through DAO_MYSQL_CONNECTION), so neither changes the connection.
        /// </summary>
        public DbActions(int tipoConexao, int tipoBanco)
        {
            connection = new MySqlConnection(Environment.GetEnvironmentVariable("DAO_MYSQL_CONNECTION"));
        }

        public void OpenConnection()
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
        }

        public void CloseConnection()
        {
            connection.Close();
        }

        /// <summary>
        /// Every caller that passes a number (1, 2 ...) sends SQL text.
        /// </summary>
        public void BuildCommand(int tipoComando, List<ParamDTO> listParams, string sql)
        {
            BuildCommand(CommandType.Text, listParams, sql);
        }

        /// <summary>
        /// Builds the command on this connection; each ParamDTO becomes a parameter of its name and
        /// value. The list may be null.
        /// </summary>
        public void BuildCommand(CommandType tipoComando, List<ParamDTO> listParams, string sql)
        {
            command = new MySqlCommand(sql, connection);
            command.CommandType = tipoComando;

            if (listParams != null)
                foreach (ParamDTO param in listParams)
                    command.Parameters.AddWithValue(param.NomeParametro, param.ValorParametro);
        }

        /// <summary>
        /// 1 (ExecuteNonQuery) returns the affected rows; 2 (ExecuteScalar) returns the first
        /// column of the first row, 0 when that is NULL or there is no row.
        /// </summary>
        public int ExecuteCommand(int tipoExecucao)
        {
            if (tipoExecucao == (int)Enumeradores.TypeOfExecution.ExecuteScalar)
            {
                object valor = command.ExecuteScalar();
                return valor == null || valor == DBNull.Value ? 0 : Convert.ToInt32(valor);
            }

            return command.ExecuteNonQuery();
        }

        public int ExecuteCommand(Enumeradores.TypeOfExecution tipoExecucao)
        {
            return ExecuteCommand((int)tipoExecucao);
        }

        /// <summary>
        /// Fills the table with the query's rows, opening the connection when the caller did not.
        /// </summary>
        public void ExecuteCommand(ref DataTable dataTable)
        {
            OpenConnection();
            new MySqlDataAdapter(command).Fill(dataTable);
        }
    }
}
