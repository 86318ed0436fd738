/*
 * Tests the login, employee and system-access DAOs on MariaDB. Each test clears its own users,
 * employees or access rows, seeds them with Executar, and checks the DTO fields the DAO fills. A
 * lookup that matches nothing is expected to come back as a DTO with code 0, or as an empty list,
 * rather than null.
 */
using ZenmeNix.DAO;
using ZenmeNix.DTO;
using Xunit;
using static DAO.Tests.ZenmeNix.MariaDb;

namespace DAO.Tests.ZenmeNix
{
    /// <summary>
    /// LoginDAO, FuncionarioDAO, AcessoSistemaDAO (companies 801-803).
    /// </summary>
    public class LoginTests
    {
        [Fact]
        public void LoginDAO_ValidaUsuarioSenhaEImei()
        {
            Executar("DELETE FROM usuario WHERE LoginUsu LIKE 'zen8%'; DELETE FROM funcionario WHERE CodEmpr = 801");
            // Ana's user code comes from LAST_INSERT_ID and is then tied to her employee row, with
            // app flag 1 and her IMEI.
            int ana = Executar("INSERT INTO usuario(LoginUsu, SenhaUsu, CodPerfil) VALUES('zen8ana', 's1', 3); SELECT LAST_INSERT_ID()");
            Executar("INSERT INTO usuario(LoginUsu, SenhaUsu, CodPerfil) VALUES('zen8bia', 's2', 5)");
            int func = Executar($"INSERT INTO funcionario(NomeFunc, CodUsu, CodEmpr, FlagApp, NumeroEmei) VALUES('Ana', {ana}, 801, 1, 'zen8-imei-a'); SELECT LAST_INSERT_ID()");
            // An employee whose user is gone: the LEFT JOIN gives no profile, read as 0.
            Executar("INSERT INTO funcionario(NomeFunc, CodUsu, CodEmpr, FlagApp, NumeroEmei) VALUES('Sem usuario', 999801, 801, 0, 'zen8-imei-b')");

            var dao = new LoginDAO();
            LoginDTO login = dao.ValidarLogin(Params("@Usuario", "zen8ana", "@Senha", "s1"), Conf());
            Assert.Equal((ana, 3), (login.CodUsuario, login.Perfil));
            // The password differs only in case, and the login is expected to fail with CodUsuario
            // 0.
            Assert.Equal(0, dao.ValidarLogin(Params("@Usuario", "zen8ana", "@Senha", "S1"), Conf()).CodUsuario);

            // Completes the same DTO by ref with the company and employee code of the employee
            // whose CodUsu is Ana's.
            dao.RetornarDadosFuncionarioPorLogin(Params("@CodUsu", ana), Conf(), ref login);
            Assert.Equal((801, func), (login.Empresa, login.CodFunc));

            LoginDTO porImei = dao.ValidarLoginPorImei(Params("@Emei", "zen8-imei-a"), Conf());
            // A single IMEI lookup fills user, profile, app flag, company and employee at once.
            Assert.Equal((ana, 3, 1, 801, func), (porImei.CodUsuario, porImei.Perfil, porImei.FlagApp, porImei.Empresa, porImei.CodFunc));
            LoginDTO semUsuario = dao.ValidarLoginPorImei(Params("@Emei", "zen8-imei-b"), Conf());
            Assert.Equal((999801, 0), (semUsuario.CodUsuario, semUsuario.Perfil));
            Assert.Equal(0, dao.ValidarLoginPorImei(Params("@Emei", "zen8-nenhum"), Conf()).CodUsuario);
        }

        [Fact]
        public void FuncionarioDAO_AlteraImeiELiberaOApp()
        {
            Executar("DELETE FROM funcionario WHERE CodEmpr = 802");
            int func = Executar("INSERT INTO funcionario(NomeFunc, CodUsu, CodEmpr) VALUES('Caio', 999802, 802); SELECT LAST_INSERT_ID()");
            Executar("INSERT INTO funcionario(NomeFunc, CodUsu, CodEmpr) VALUES('Davi', 999803, 802)");

            var dao = new FuncionarioDAO();
            Assert.True(dao.AlterarImeiFuncionario(Params("@Imei", "zen7-imei", "@CodFunc", func), Conf()));
            // No employee has code -1, so nothing is updated and the method returns false.
            Assert.False(dao.AlterarImeiFuncionario(Params("@Imei", "zen7-imei", "@CodFunc", -1), Conf()));

            LoginDTO login = new LoginDAO().ValidarLoginPorImei(Params("@Emei", "zen7-imei"), Conf());
            // The insert set no FlagApp, yet the lookup by the new IMEI must report Caio with
            // FlagApp 1.
            Assert.Equal((func, 1), (login.CodFunc, login.FlagApp));
        }

        [Fact]
        public void AcessoSistemaDAO_RetornaOsDiasDoUsuario()
        {
            Executar("DELETE FROM acessosistema WHERE CodUsu IN (803, 804)");
            // Columns are positional: user, start, end, then seven day flags from Sunday to
            // Saturday, as the assertions below read them; the first row covers weekdays only, the
            // second Sunday and Saturday.
            Executar("INSERT INTO acessosistema VALUES(803, '2024-01-01 08:00:00', '2024-01-01 18:00:00', 0, 1, 1, 1, 1, 1, 0),"
                + " (803, '2024-01-01 19:00:00', '2024-01-01 22:00:00', 1, 0, 0, 0, 0, 0, 1),"
                + " (804, '2024-01-01 00:00:00', '2024-01-01 23:00:00', 1, 1, 1, 1, 1, 1, 1)");

            List<AcessoSistemaDTO> dias = new AcessoSistemaDAO().RetornarDiasAcesso(Params("@CodUsu", 803), Conf());

            Assert.Equal(2, dias.Count);
            AcessoSistemaDTO util = dias.Single(d => d.Segunda == 1);
            Assert.Equal((803, 0, 1, 1, 1, 1, 0), (util.CodUsu, util.Domingo, util.Terca, util.Quarta, util.Quinta, util.Sexta, util.Sabado));
            Assert.Equal((new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 18, 0, 0)), (util.DataHoraInicial, util.DataHoraFinal));
            Assert.Equal((1, 1), (dias.Single(d => d.Segunda == 0).Domingo, dias.Single(d => d.Segunda == 0).Sabado));
            // A user with no access rows gives an empty list.
            Assert.Empty(new AcessoSistemaDAO().RetornarDiasAcesso(Params("@CodUsu", 999), Conf()));
        }
    }
}
