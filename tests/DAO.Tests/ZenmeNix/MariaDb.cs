using MySql.Data.MySqlClient;
using ZenmeNix.DataBase.DTO;

namespace DAO.Tests.ZenmeNix
{
    /// <summary>
    /// The tests' own SQL on the database that DAO_MYSQL_CONNECTION names (./run-tests.sh sets it),
    /// and the arguments the DAOs take.
    /// </summary>
    internal static class MariaDb
    {
        /// <summary>
        /// Runs the SQL and returns the first column of its first row (e.g. SELECT LAST_INSERT_ID()).
        /// </summary>
        public static int Executar(string sql)
        {
            using (var conexao = new MySqlConnection(Environment.GetEnvironmentVariable("DAO_MYSQL_CONNECTION")))
            {
                conexao.Open();
                object valor = new MySqlCommand(sql, conexao).ExecuteScalar();
                return valor == null || valor == DBNull.Value ? 0 : Convert.ToInt32(valor);
            }
        }

        public static List<ParamDTO> Params(params object[] nomesEValores)
        {
            return Lista<ParamDTO>(nomesEValores);
        }

        /// <summary>
        /// Name, value, name, value ... as parameters of the ZenmeNix, Sigee or Torrinia kind.
        /// </summary>
        public static List<P> Lista<P>(object[] nomesEValores) where P : ParamDTO, new()
        {
            var lista = new List<P>();
            for (int i = 0; i < nomesEValores.Length; i += 2)
                lista.Add(new P { NomeParametro = (string)nomesEValores[i], ValorParametro = nomesEValores[i + 1] });
            return lista;
        }

        public static ConfiguracaoDTO Conf()
        {
            return new ConfiguracaoDTO();
        }
    }
}
