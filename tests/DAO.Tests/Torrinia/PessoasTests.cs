/*
 * Runs four Torrinia DAOs against the shared MariaDB database. Each test first deletes the rows of
 * its own company code, seeds prerequisite rows with raw SQL through Executar, then calls the DAO
 * with parameter lists built by S (Sigee ParamDTO) or T (Torrinia ParamDTO) and reads the results
 * back through the same DAO. Cleanup runs at the start, so rows left by a failed run are removed
 * on the next run. The configuration object passed to each call is also an output: the DAOs write
 * CodUsu, CodEmpr or Erro into it, and the tests read those after the call.
 */
using Torrinia.DAO;
using Xunit;
using static DAO.Tests.Torrinia.Bd;
using static DAO.Tests.ZenmeNix.MariaDb;
using SConf = Sigee.DataBase.DTO.ConfiguracaoDTO;
using SP = Sigee.DataBase.DTO.ParamDTO;
using TConf = Torrinia.DataBase.DTO.ConfiguracaoDTO;
using TP = Torrinia.DataBase.DTO.ParamDTO;

namespace DAO.Tests.Torrinia
{
    /// <summary>
    /// ClienteDAO, FuncionarioDAO, HistoricoTrajetoDAO, UsuarioDAO (companies 904-916).
    /// </summary>
    public class PessoasTests
    {
        private static List<SP> Cliente(string nome, int func)
        {
            return S("@CGCCPFCli", "cpf", "@RazaoCli", nome + " Ltda", "@NReduzCli", nome, "@IECli", "ie", "@Tel1Cli", "tel", "@LogrEnd", "Rua", "@ComplEnd", "ap", "@NumEnd", "5",
                "@BairroEnd", "Vila", "@CidadeEnd", "Santos", "@CodUF", "SP", "@CEP", "cep", "@FlagAtivoCli", 1, "@DtHrCadCli", new DateTime(2024, 6, 7), "@CodEmpr", 904,
                "@LatitudeEnd", "-23.9", "@LongitudeEnd", "-46.3", "@CodFunc", func, "@Email", nome + "@x");
        }

        [Fact]
        public void ClienteDAO_InsereListaAlteraEDeleta()
        {
            // Clearing company 904 first makes the exact list comparisons below possible.
            Executar("DELETE FROM cliente WHERE CodEmpr = 904");
            var dao = new ClienteDAO();
            dao.InserirCliente(Cliente("Beta", 7), new SConf());
            dao.InserirCliente(Cliente("Alfa", 8), new SConf());

            var todos = dao.RetornarTodosCliente(S("@CodEmpr", 904), new SConf());
            // Alfa was inserted after Beta yet comes first, so the listing is ordered
            // alphabetically by name, not by insertion.
            Assert.Equal(new[] { "Alfa", "Beta" }, todos.Select(c => c.NReduzCli));
            var alfa = todos[0];
            // Every inserted column comes back unchanged, including the flag as an int and the
            // registration date.
            Assert.Equal(("Alfa Ltda", "ie", "cpf", "tel", "Rua", "ap", "5", "Vila", "Santos", "SP", "cep", 1, new DateTime(2024, 6, 7)),
                (alfa.RazaoCli, alfa.IeCli, alfa.CgcCpfCli, alfa.Tel1Cli, alfa.LogrEnd, alfa.ComplEnd, alfa.NumEnd, alfa.BairroEnd, alfa.CidadeEnd, alfa.CodUf, alfa.Cep, alfa.FlagAtivoCli, alfa.DtHrCadCli));
            // The employee code comes back inside the nested Funcionario object, not as a flat
            // field.
            Assert.Equal(("-23.9", "-46.3", 8, 904, "Alfa@x"), (alfa.LatitudeEnd, alfa.LongitudeEnd, alfa.Funcionario.CodFunc, alfa.CodEmpr, alfa.Email));
            int beta = todos[1].CodCli;
            // Adding @CodCli, together with CodCli on the configuration, narrows the listing to
            // one client.
            Assert.Equal("Beta", Assert.Single(dao.RetornarTodosCliente(S("@CodEmpr", 904, "@CodCli", beta), new SConf { CodCli = beta })).NReduzCli);

            // A configuration whose CodCli is left at 0 still changes only the client in @CodCli.
            var conf = new SConf { CodEmpr = 904 };
            // The client key is appended after the full field list, and the update replaces Beta's
            // name, employee and email.
            dao.AlterarCliente(Cliente("Gama", 9).Concat(S("@CodCli", beta)).ToList(), conf);
            Assert.Equal(new[] { "Alfa", "Gama" }, dao.RetornarTodosCliente(S("@CodEmpr", 904), new SConf()).Select(c => c.NReduzCli));
            dao.DeletarCliente(S("@CodCli", alfa.CodCli, "@CodEmpr", 904), conf);
            // Erro stays null when the delete and the update find their rows.
            Assert.Null(conf.Erro);
            var gama = Assert.Single(dao.RetornarTodosCliente(S("@CodEmpr", 904), new SConf()));
            // The updated row keeps Beta's key, so the update changed the row in place.
            Assert.Equal((beta, "Gama Ltda", 9, "Gama@x"), (gama.CodCli, gama.RazaoCli, gama.Funcionario.CodFunc, gama.Email));
        }

        [Fact]
        public void FuncionarioDAO_InsereFiltraAtualizaEDeleta()
        {
            // Employees are deleted before users, then the company's positions and the test
            // profiles by their sig6 prefix.
            Executar(Limpar(906) + "; DELETE FROM cargo WHERE CodEmpr = 906; DELETE FROM perfil WHERE NomPerfil LIKE 'sig6%'");
            int cargo = Executar("INSERT INTO cargo(NomeCargo, CodEmpr) VALUES('Tecnico', 906); SELECT LAST_INSERT_ID()");
            // With a multi-row insert, MariaDB's LAST_INSERT_ID returns the id of the first row,
            // so tecnico is the first profile and gestor is taken as the next id.
            int tecnico = Executar("INSERT INTO perfil(NomPerfil, FlagAtivoPerfil, DtHrCadPerfil) VALUES('sig6 Tecnico', 1, NOW()), ('sig6 Gestor', 1, NOW()); SELECT LAST_INSERT_ID()");
            int gestor = tecnico + 1;
            int ana = Executar("INSERT INTO usuario(LoginUsu, SenhaUsu, CodPerfil, CodEmpr, PorcentagemBateria, DtHrUtimaAtualizacao, LatitudeEnd, LogradouroPadraoInicio)"
                + $" VALUES('sig6ana', 's', {tecnico}, 906, 80.5, '2024-07-08 09:00:00', '-22.1', 'Rua A'); SELECT LAST_INSERT_ID()");
            int bia = Executar($"INSERT INTO usuario(LoginUsu, CodPerfil, CodEmpr) VALUES('sig6bia', {gestor}, 906); SELECT LAST_INSERT_ID()");
            var dao = new FuncionarioDAO();
            // chefe becomes @CodGestorFunc. Bia gets 9060, which the gestor filters below match
            // on.
            List<TP> Funcionario(string nome, int usu, int chefe) => T("@NomeFunc", nome, "@Tel1Func", "tel", "@CpfFunc", "cpf", "@CodCargo", cargo,
                "@CodGestorFunc", chefe, "@FlagAtivoFunc", 1, "@CodUsu", usu, "@DtHrCadFunc", new DateTime(2024, 7, 1), "@CodEmpr", 906);
            dao.InserirFuncionario(Funcionario("Ana", ana, 0), new TConf());
            dao.InserirFuncionario(Funcionario("Bia", bia, 9060), new TConf());

            // Without HasCodEmpr the @CodEmpr parameter is not applied. The test sorts by name
            // itself rather than relying on the DAO's order.
            var todos = dao.SelecionarTodosFuncionarios(T("@CodEmpr", 906), new TConf { HasCodEmpr = true }).OrderBy(f => f.NomeFunc).ToList();
            Assert.Equal(new[] { ("Ana", 0), ("Bia", 9060) }, todos.Select(f => (f.NomeFunc, f.CodGestorFunc)));
            var f = todos[0];
            // Position and profile are read through joins into the nested Cargo and Usuario.Perfil
            // objects.
            Assert.Equal(("tel", "cpf", 1, new DateTime(2024, 7, 1), 906, cargo, "Tecnico"), (f.Tel1Func, f.CpfFunc, f.FlagAtivoFunc, f.DtHrCadFunc, f.CodEmpr, f.Cargo.CodCargo, f.Cargo.NomeCargo));
            Assert.Equal((ana, "sig6ana", "s", "Rua A", "-22.1", 80.5, new DateTime(2024, 7, 8, 9, 0, 0), tecnico, "sig6 Tecnico"), (f.Usuario.CodUsu, f.Usuario.LoginUsu,
                f.Usuario.SenhaUsu, f.Usuario.LogradouroIni, f.Usuario.LatitudeEnd, f.Usuario.PorcentagemBateria, f.Usuario.DtHrUltimaAtualizacao, f.Usuario.Perfil.CodPerfil, f.Usuario.Perfil.NomPerfil));
            // The user columns left null for Bia come back as 0.0 and DateTime.MinValue, not as
            // errors.
            Assert.Equal((0.0, DateTime.MinValue), (todos[1].Usuario.PorcentagemBateria, todos[1].Usuario.DtHrUltimaAtualizacao));
            // Each Has* flag adds its condition.
            Assert.Equal("Bia", Assert.Single(dao.SelecionarTodosFuncionarios(T("@CodEmpr", 906, "@CodPerfil", gestor), new TConf { HasCodEmpr = true, HasCodPerfil = true })).NomeFunc);
            // Employee and user filters work without the company filter.
            Assert.Equal("Ana", Assert.Single(dao.SelecionarTodosFuncionarios(T("@CodFunc", f.CodFunc, "@CodUsu", ana), new TConf { HasCodFunc = true, HasCodUsu = true })).NomeFunc);
            Assert.Equal("Bia", Assert.Single(dao.SelecionarTodosFuncionarios(T("@CodEmpr", 906, "@CodGestor", 9060), new TConf { HasCodEmpr = true, HasCodGestor = true })).NomeFunc);
            // The lookup by manager code returns Bia along with her profile name.
            Assert.Equal("sig6 Gestor", Assert.Single(dao.RetornarFuncionarioPeloGestor(T("@CodEmpr", 906, "@CodGestor", 9060), new TConf())).Usuario.Perfil.NomPerfil);

            var conf = new TConf { CodEmpr = 906 };
            dao.AtualizarFuncionario(Funcionario("Ana Maria", ana, 9060).Concat(T("@CodFunc", f.CodFunc)).ToList(), conf);
            dao.DeletarFuncioanario(T("@CodFunc", todos[1].CodFunc, "@CodEmpr", 906), conf);
            Assert.Null(conf.Erro);
            var ana2 = Assert.Single(dao.RetornarFuncionarioPeloGestor(T("@CodEmpr", 906, "@CodGestor", 9060), new TConf()));
            Assert.Equal((f.CodFunc, "Ana Maria"), (ana2.CodFunc, ana2.NomeFunc));
        }

        [Fact]
        public void HistoricoTrajetoDAO_ListaOHistoricoEOUltimoDeCada()
        {
            Executar(Limpar(907) + "; DELETE FROM historicolocalizacao WHERE CodEmpr = 907");
            var (ana, anaUsu) = Funcionario(907, "Ana");
            var (bia, biaUsu) = Funcionario(907, "Bia");
            // Ana has two rows on one day, and Bia has one row at the same time as Ana's earlier
            // one.
            Executar("INSERT INTO historicolocalizacao(Latitude, Longitude, Bateria, DtHrHistorico, CodEmpr, CodUsu, Endereco) VALUES"
                + $"('-1', '-2', '90', '2024-09-01 08:00:00', 907, {anaUsu}, 'Rua 1'), ('-3', '-4', '80', '2024-09-01 09:00:00', 907, {anaUsu}, 'Rua 2'),"
                + $"('-5', '-6', '70', '2024-09-01 08:00:00', 907, {biaUsu}, 'Rua 3')"); // Bia's latest is Ana's earlier time
            var dao = new HistoricoTrajetoDAO();

            // The list holds @CodEmpr, @CodUsu, @DataInicial and @DataFinal in that order, so
            // dia[3] is the end of the range.
            var dia = T("@CodEmpr", 907, "@CodUsu", anaUsu, "@DataInicial", new DateTime(2024, 9, 1), "@DataFinal", new DateTime(2024, 9, 1, 23, 59, 59));
            var historico = dao.RetornarHistorico(dia, new TConf());
            // Only Ana's rows are returned, in time order.
            Assert.Equal(new[] { "Rua 1", "Rua 2" }, historico.Select(h => h.Endereco));
            Assert.Equal((907, anaUsu, new DateTime(2024, 9, 1, 8, 0, 0), "-1", "-2"), (historico[0].CodEmpr, historico[0].CodUsu, historico[0].DtHrHistorico, historico[0].Latitude, historico[0].Longitude));
            // Moving the end to 08:30 drops the 09:00 row, which leaves only "Rua 1".
            dia[3].ValorParametro = new DateTime(2024, 9, 1, 8, 30, 0);
            Assert.Equal("Rua 1", Assert.Single(dao.RetornarHistorico(dia, new TConf())).Endereco);

            // The latest position is picked per employee. Bia's 08:00 row wins for her even though
            // Ana has a later row, and battery and latitude come back as strings.
            var ultimos = dao.RetornarTrajetoPorFuncionarioEmpresa(T("@CodEmpr", 907), new TConf()).OrderBy(h => h.NomeFunc);
            Assert.Equal(new[] { ("Ana", ana, anaUsu, "Rua 2", "80", "-3"), ("Bia", bia, biaUsu, "Rua 3", "70", "-5") },
                ultimos.Select(h => (h.NomeFunc, h.CodFunc, h.CodUsu, h.Endereco, h.Bateria, h.Latitude)));
        }

        private static List<SP> Usuario(string login, int perfil)
        {
            return S("@CodPerfil", perfil, "@LoginUsu", login, "@SenhaUsu", "s1", "@DtHrInclusaoUsu", new DateTime(2024, 8, 9), "@FlagAtivoUsu", 1, "@CodEmpr", 916,
                "@LogradouroPadraoInicio", "Rua C", "@LatidudeLogIni", "-23.1", "@LogitudeLogIni", "-46.1", "@LogradouroPadraoFim", "Rua D", "@LatidudeLogFim", "-23.2", "@LogitudeLogFim", "-46.2");
        }

        [Fact]
        public void UsuarioDAO_InsereFiltraAtualizaValidaOLoginEDeleta()
        {
            // Deletes by company 916 or by the sig16 login prefix, which covers both test logins.
            Executar("DELETE FROM usuario WHERE CodEmpr = 916 OR LoginUsu LIKE 'sig16%'");
            var dao = new UsuarioDAO();
            var conf = new SConf();
            // InserirUsuario writes the new key into conf.CodUsu. The same configuration is
            // reused, so Ana's key must be read before the second insert overwrites it.
            dao.InserirUsuario(Usuario("sig16ana", 2), conf);
            int ana = conf.CodUsu;
            dao.InserirUsuario(Usuario("sig16bia", 3), conf);
            int bia = conf.CodUsu;
            Assert.True(ana > 0 && bia > ana);

            var todos = dao.SelecionarTodosUsuarios(S("@CodEmpr", 916), new SConf()).OrderBy(u => u.CodUsu).ToList();
            Assert.Equal(new[] { (ana, "sig16ana", 2), (bia, "sig16bia", 3) }, todos.Select(u => (u.CodUsu, u.LoginUsu, u.Perfil.CodPerfil)));
            var u = todos[0];
            Assert.Equal(("s1", new DateTime(2024, 8, 9), 1, "Rua C", "-23.1", "-46.1", "Rua D", "-23.2", "-46.2"),
                (u.SenhaUsu, u.DtInclusaoUsu, u.FlagAtivoUsu, u.LogradouroIni, u.LatitudeLogIni, u.LongitudeLogIni, u.LogradouroFim, u.LatitudeLogFim, u.LongitudeLogFim));
            // HasCodUsu adds the user-key condition to the company filter.
            Assert.Equal(bia, Assert.Single(dao.SelecionarTodosUsuarios(S("@CodEmpr", 916, "@CodUsu", bia), new SConf { HasCodUsu = true })).CodUsu);
            // Login and password parameters narrow the result to Ana with no Has flag set.
            Assert.Equal(ana, Assert.Single(dao.SelecionarTodosUsuarios(S("@CodEmpr", 916, "@SenhaUsu", "s1", "@LoginUsu", "sig16ana"), new SConf())).CodUsu);

            dao.AtualizarUsuario(S("@CodPerfil", 4, "@LoginUsu", "sig16bea", "@SenhaUsu", "s2", "@LogradouroPadraoIni", "Rua E", "@LatitudeLogIni", "1", "@LongitudeLogIni", "2",
                "@LogradouroPadraoFim", "Rua F", "@LatitudeLogFim", "3", "@LongitudeLogFim", "4", "@CodUsu", bia, "@CodEmpr", 916), conf = new SConf { CodEmpr = 916 });
            Assert.Null(conf.Erro);
            dao.AlterarSenha(S("@SenhaUsu", "s3", "@CodUsu", ana), new SConf());
            // A login gives its user and company; a password that differs in case, none.
            dao.ValidarLoginUsuario(S("@LoginUsu", "sig16ana", "@SenhaUsu", "s3"), conf = new SConf());
            Assert.Equal((ana, 916), (conf.CodUsu, conf.CodEmpr));
            // A fresh configuration keeps its defaults of 0 when the login does not match.
            dao.ValidarLoginUsuario(S("@LoginUsu", "sig16ana", "@SenhaUsu", "S3"), conf = new SConf());
            Assert.Equal((0, 0), (conf.CodUsu, conf.CodEmpr));

            // After Ana is deleted, only Bia remains, carrying every value from the update,
            // including the new login sig16bea.
            dao.DeletarUsuario(S("@CodUsu", ana, "@CodEmpr", 916), new SConf { CodEmpr = 916 });
            var bea = Assert.Single(dao.SelecionarTodosUsuarios(S("@CodEmpr", 916), new SConf()));
            Assert.Equal((bia, "sig16bea", "s2", 4, "Rua E", "1", "2", "Rua F", "3", "4"), (bea.CodUsu, bea.LoginUsu, bea.SenhaUsu, bea.Perfil.CodPerfil,
                bea.LogradouroIni, bea.LatitudeLogIni, bea.LongitudeLogIni, bea.LogradouroFim, bea.LatitudeLogFim, bea.LongitudeLogFim));
        }

        [Fact]
        public void AlteracaoSemLinha_DefineErro()
        {
            // A key of -1 matches no row. Each call must then leave an Erro starting with "Ocorreu
            // um erro", which Erro asserts.
            Erro<SConf>(c => { c.CodEmpr = 905; c.CodCli = -1; new ClienteDAO().AlterarCliente(Cliente("x", 1).Concat(S("@CodCli", -1)).ToList(), c); });
            Erro<TConf>(c => new FuncionarioDAO().DeletarFuncioanario(T("@CodFunc", -1), c));
            Erro<SConf>(c => new UsuarioDAO().AtualizarUsuario(S("@CodPerfil", 1, "@LoginUsu", "x", "@SenhaUsu", "x", "@LogradouroPadraoIni", "", "@LatitudeLogIni", "",
                "@LongitudeLogIni", "", "@LogradouroPadraoFim", "", "@LatitudeLogFim", "", "@LongitudeLogFim", "", "@CodUsu", -1), c));
        }
    }
}
