using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace BaseDados.Conexao
{
    /// <summary>
    /// The MySQL (MariaDB) connection of the src/DAO/SIGEE DAOs, by the same setting as DbActions:
    /// the environment variable DAO_MYSQL_CONNECTION.
    /// </summary>
    public class SqlServerConexao
    {
        public MySqlConnection Conexao { get; set; } = new MySqlConnection(Environment.GetEnvironmentVariable("DAO_MYSQL_CONNECTION"));

        public void Conectar()
        {
            if (Conexao.State != ConnectionState.Open)
                Conexao.Open();
        }

        public void Desconectar()
        {
            Conexao.Close();
        }
    }
}
