using Xunit;
using static DAO.Tests.ZenmeNix.MariaDb;

namespace DAO.Tests.Torrinia
{
    /// <summary>
    /// The arguments the Sigee and Torrinia DAOs take, and rows the tests make with their own SQL
    /// (through DAO.Tests.ZenmeNix.MariaDb).
    /// </summary>
    internal static class Bd
    {
        public static List<global::Sigee.DataBase.DTO.ParamDTO> S(params object[] nomesEValores)
        {
            return Lista<global::Sigee.DataBase.DTO.ParamDTO>(nomesEValores);
        }

        public static List<global::Torrinia.DataBase.DTO.ParamDTO> T(params object[] nomesEValores)
        {
            return Lista<global::Torrinia.DataBase.DTO.ParamDTO>(nomesEValores);
        }

        /// <summary>
        /// The call changes no row (a code that no row has, or another company's) and says so in Erro.
        /// </summary>
        public static void Erro<C>(Action<C> chamada) where C : global::ZenmeNix.DataBase.DTO.ConfiguracaoDTO, new()
        {
            var conf = new C();
            chamada(conf);
            Assert.StartsWith("Ocorreu um erro", conf.Erro);
        }

        /// <summary>
        /// An employee of the company with a user of that profile: (CodFunc, CodUsu).
        /// </summary>
        public static (int Func, int Usu) Funcionario(int empresa, string nome, int perfil = 1)
        {
            int usu = Executar($"INSERT INTO usuario(LoginUsu, CodPerfil, CodEmpr) VALUES('{nome}{empresa}', {perfil}, {empresa}); SELECT LAST_INSERT_ID()");
            return (Executar($"INSERT INTO funcionario(NomeFunc, CodUsu, CodEmpr) VALUES('{nome}', {usu}, {empresa}); SELECT LAST_INSERT_ID()"), usu);
        }

        public static string Limpar(int empresa)
        {
            return $"DELETE FROM funcionario WHERE CodEmpr = {empresa}; DELETE FROM usuario WHERE CodEmpr = {empresa}";
        }
    }
}
