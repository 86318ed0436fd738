/*
 * Tests six registration DAOs against MariaDB. Each test works on its own company code or name
 * prefix, so the tests don't see each other's rows. Each one deletes its rows with raw SQL,
 * inserts through the DAO, and lists with the filters that the Has flags on the ConfiguracaoDTO
 * turn on. It then updates, deletes and reads the result back. Failures land in conf.Erro instead
 * of being thrown; after the updates and deletes here a null Erro means success, and the last test
 * checks that a change hitting no row sets it.
 */
using Sigee.DTO;
using Torrinia.DAO;
using Xunit;
using static DAO.Tests.Torrinia.Bd;
using static DAO.Tests.ZenmeNix.MariaDb;
using SConf = Sigee.DataBase.DTO.ConfiguracaoDTO;
using SP = Sigee.DataBase.DTO.ParamDTO;
using TConf = Torrinia.DataBase.DTO.ConfiguracaoDTO;

namespace DAO.Tests.Torrinia
{
    /// <summary>
    /// CargoDAO, EmpresaDAO, PerfilDAO, TarefaMotivoDAO, TipoClienteDAO, TipoDespesaDAO
    /// (companies 903-915).
    /// </summary>
    public class CadastroTests
    {
        [Fact]
        public void CargoDAO_InsereFiltraAtualizaEDeleta()
        {
            // Removes any positions of company 903 left by an earlier run.
            Executar("DELETE FROM cargo WHERE CodEmpr = 903");
            var dao = new CargoDAO();
            // Two positions, one without a supervisor (0) and one with a supervisor (1), so
            // PossuiSupervisor is checked both ways.
            foreach (var (nome, supervisor) in new[] { ("Vendedor", 0), ("Gerente", 1) })
                dao.InserirCargo(S("@NomeCargo", nome, "@DtHrCadCargo", new DateTime(2024, 3, 1), "@FlagAtivoCargo", 1, "@PossuiSupervisor", supervisor, "@CodEmpr", 903), new SConf());

            // The company filter applies only because HasCodEmpr is set. The list is sorted by
            // code to follow insertion order.
            List<CargoDTO> cargos = dao.SelecionarTodosCargos(S("@CodEmpr", 903), new SConf { HasCodEmpr = true }).OrderBy(c => c.CodCargo).ToList();
            Assert.Equal(new[] { ("Vendedor", 0), ("Gerente", 1) }, cargos.Select(c => (c.NomeCargo, c.PossuiSupervisor)));
            // CargoAtivo reads back the FlagAtivoCargo value written on insert.
            Assert.Equal((1, 903, new DateTime(2024, 3, 1)), (cargos[1].CargoAtivo, cargos[1].CodEmpr, cargos[1].DtHrCadCargo));
            int gerente = cargos[1].CodCargo;
            // HasCargo alone filters by position code, whatever the company.
            Assert.Equal("Gerente", Assert.Single(dao.SelecionarTodosCargos(S("@CodCargo", gerente), new SConf { HasCargo = true })).NomeCargo);
            // The filters combine: the right code under company 904 gives nothing.
            Assert.Empty(dao.SelecionarTodosCargos(S("@CodCargo", gerente, "@CodEmpr", 904), new SConf { HasCargo = true, HasCodEmpr = true }));

            var conf = new SConf { HasCodEmpr = true };
            // The update names the row by CodCargo only. It sets the name, the active flag and the
            // supervisor flag to their new values.
            dao.AtualizarCargo(S("@NomeCargo", "Diretor", "@FlagAtivoCargo", 0, "@PossuiSupervisor", 0, "@CodCargo", gerente), conf);
            dao.DeletarCargo(S("@CodCargo", cargos[0].CodCargo, "@CodEmpr", 903), conf);
            Assert.Null(conf.Erro);
            // The same conf, with HasCodEmpr, now lists the company's positions. Only the updated
            // one remains after the delete.
            CargoDTO diretor = Assert.Single(dao.SelecionarTodosCargos(S("@CodEmpr", 903), conf));
            Assert.Equal(("Diretor", 0, 0), (diretor.NomeCargo, diretor.CargoAtivo, diretor.PossuiSupervisor));
        }

        /// <summary>
        /// Builds the full parameter list for a company, with the head-office flag and SSL flag
        /// given as 0 or 1. CodEmprMatriz is always 905, so the tests find their companies through
        /// that code.
        /// </summary>
        private static List<SP> Empresa(string razao, int matriz, int ssl)
        {
            return S("@CNPJEmpr", "cnpj", "@RazaoEmpr", razao, "@NReduzEmpr", razao + "r", "@Tel1Empr", "tel", "@LogrEndEmpr", "Rua", "@NumEndEmpr", "10", "@ComplEndEmpr", "",
                "@BairroEndEmpr", "", "@CidadeEndEmpr", "", "@CodUFEmpr", "SP", "@CEPEmpr", "cep", "@EmailEmpr", "", "@FlagAtivoEmpr", 1, "@FlagMatriz", matriz, "@CodEmprMatriz", 905,
                "@QtdUsers", 5, "@DtHrCadEmpr", new DateTime(2024, 1, 1), "@PrecoPadraoKm", 1.25m, "@ServidorSmtp", "smtp", "@Porta", 587, "@HabilitaSsl", ssl, "@UsuarioAutenticacao", "u",
                "@SenhaAutenticacao", "p");
        }

        [Fact]
        public void EmpresaDAO_InsereFiltraAlteraEDesativa()
        {
            // Clears companies under head office 905 and the head office row that this test
            // inserts with raw SQL further down.
            Executar("DELETE FROM empresa WHERE CodEmprMatriz = 905 OR RazaoEmpr = 'Matriz 905'");
            var dao = new EmpresaDAO();
            dao.InserirEmpresa(Empresa("Beta 905", 0, 0), new SConf());
            dao.InserirEmpresa(Empresa("Alfa 905", 1, 1), new SConf());

            List<EmpresaDTO> todas = dao.SelecionarEmpresas(S("@CodEmprMatriz", 905), new SConf { HasCodMatriz = true });
            // Alfa comes first although Beta was inserted first, so the assertion relies on the
            // listing's own order, not on insertion order.
            Assert.Equal(new[] { "Alfa 905", "Beta 905" }, todas.Select(e => e.RazaoEmpr));
            EmpresaDTO alfa = todas[0], beta = todas[1];
            // The decimal 1.25 written for PrecoPadraoKm reads back as the same value. QtdUsers
            // and the registration date round-trip unchanged.
            Assert.Equal(("cnpj", "Alfa 905r", "SP", "cep", 1, 1, 905, 5, new DateTime(2024, 1, 1), 1.25),
                (alfa.CnpjEmpr, alfa.NReduzEmpr, alfa.CodUFEmpr, alfa.CEPEmpr, alfa.FlagAtivoEmpr, alfa.FlagMatriz, alfa.CodEmprMatriz, alfa.QtdUsers, alfa.DtHrCadEmpr, alfa.PrecoPadraoKm));
            // HabilitaSsl is written as an int and read as a bool: 1 gives true for Alfa and 0
            // gives false for Beta. The SMTP settings come back grouped under Email.
            Assert.Equal(("smtp", 587, true, "u", "p", false), (alfa.Email.ServidorSmtp, alfa.Email.Porta, alfa.Email.HabilitaSsl, alfa.Email.UsuarioAutenticacao, alfa.Email.SenhaAutenticacao, beta.Email.HabilitaSsl));
            // FlagMatriz on the conf turns on the head-office filter, which leaves only Alfa.
            Assert.Equal(alfa.CodEmpr, Assert.Single(dao.SelecionarEmpresas(S("@CodEmprMatriz", 905, "@FlagMatriz", 1), new SConf { HasCodMatriz = true, FlagMatriz = 1 })).CodEmpr);

            var conf = new SConf();
            // AlterarEmpresa takes the same list as the insert, with @CodEmpr appended to name the
            // row to change.
            dao.AlterarEmpresa(Empresa("Gama 905", 0, 0).Concat(S("@CodEmpr", alfa.CodEmpr)).ToList(), conf);
            dao.DeletarEmpresa(S("@CodEmpr", beta.CodEmpr), conf);
            Assert.Null(conf.Erro);
            // The deleted company stays, inactive.
            EmpresaDTO gama = Assert.Single(dao.SelecionarEmpresas(S("@CodEmprMatriz", 905, "@FlagAtivoEmpr", 1), new SConf { HasCodMatriz = true, HasFlagAtivoEmpr = true }));
            Assert.Equal((alfa.CodEmpr, "Gama 905", 0, false), (gama.CodEmpr, gama.RazaoEmpr, gama.FlagMatriz, gama.Email.HabilitaSsl));
            // Filtering by code still finds the deleted company, now with FlagAtivoEmpr 0.
            EmpresaDTO inativa = Assert.Single(dao.SelecionarEmpresas(S("@CodEmpr", beta.CodEmpr), new SConf { HasCodEmpr = true }));
            Assert.Equal(("Beta 905", 0), (inativa.RazaoEmpr, inativa.FlagAtivoEmpr));
            // A head office without SMTP setup, quantity or price lists with zeros.
            int matriz = Executar("INSERT INTO empresa(RazaoEmpr, FlagAtivoEmpr, FlagMatriz, DtHrCadEmpr) VALUES('Matriz 905', 1, 1, '2024-01-01'); SELECT LAST_INSERT_ID()");
            // The raw row leaves CodEmprMatriz, QtdUsers, the price and the SMTP columns NULL. The
            // DAO maps these to zeros instead of failing.
            EmpresaDTO semSmtp = Assert.Single(dao.SelecionarEmpresas(S("@CodEmpr", matriz), new SConf { HasCodEmpr = true }));
            Assert.Equal((0, 0, 0.0, 0), (semSmtp.CodEmprMatriz, semSmtp.QtdUsers, semSmtp.PrecoPadraoKm, semSmtp.Email.Porta));
        }

        [Fact]
        public void PerfilDAO_InsereListaAtualizaEDeleta()
        {
            // INSERT IGNORE makes sure profile 1 exists without touching it if it is already
            // there. The earlier delete only removes this test's sig8 profiles.
            Executar("DELETE FROM perfil WHERE NomPerfil LIKE 'sig8%'; INSERT IGNORE INTO perfil(CodPerfil, NomPerfil, FlagAtivoPerfil, DtHrCadPerfil) VALUES(1, 'Administrador', 1, NOW())");
            var dao = new PerfilDAO();
            foreach (string nome in new[] { "sig8 Vendedor", "sig8 Gestor" })
                dao.InserirPerfil(T("@NomPerfil", nome, "@FlagAtivoPerfil", 1, "@DtHrCadPerfil", new DateTime(2024, 2, 3)), new TConf());

            // With no parameters the DAO lists every profile except code 1, even though that row
            // exists.
            var todos = dao.RetornarTodosPerfils(T(), new TConf());
            Assert.DoesNotContain(todos, p => p.CodPerfil == 1);
            var meus = todos.Where(p => p.NomPerfil.StartsWith("sig8")).ToList();
            // The Gestor profile comes before the Vendedor profile although it was inserted
            // second, so meus[0] is the Gestor profile.
            Assert.Equal(new[] { "sig8 Gestor", "sig8 Vendedor" }, meus.Select(p => p.NomPerfil));
            Assert.Equal((1, new DateTime(2024, 2, 3)), (meus[0].FlagAtivoPerfil, meus[0].DtHrCadPerfil));
            int gestor = meus[0].CodPerfil, vendedor = meus[1].CodPerfil;
            // A code gives that profile (HasPopulatePerfil) or those of higher codes.
            Assert.Equal(gestor, Assert.Single(dao.RetornarTodosPerfils(T("@CodPerfil", gestor), new TConf { CodPerfil = gestor, HasPopulatePerfil = true })).CodPerfil);
            // Without HasPopulatePerfil, a code returns only profiles with a higher code. The list
            // holds the Gestor profile, inserted after the Vendedor profile, and nothing at or
            // below the Vendedor profile's code.
            var acima = dao.RetornarTodosPerfils(T("@CodPerfil", vendedor), new TConf { CodPerfil = vendedor });
            Assert.True(acima.Any(p => p.CodPerfil == gestor) && acima.All(p => p.CodPerfil > vendedor));

            var conf = new TConf();
            dao.AtualizarPerfil(T("@NomPerfil", "sig8 Supervisor", "@FlagAtivoPerfil", 0, "@CodPerfil", gestor), conf);
            dao.DeletarPerfil(T("@CodPerfil", vendedor), conf);
            Assert.Null(conf.Erro);
            // Only the updated Gestor profile is left among the sig8 names after the Vendedor
            // profile is deleted.
            var resto = Assert.Single(dao.RetornarTodosPerfils(T(), new TConf()), p => p.NomPerfil.StartsWith("sig8"));
            Assert.Equal((gestor, "sig8 Supervisor", 0), (resto.CodPerfil, resto.NomPerfil, resto.FlagAtivoPerfil));
        }

        [Fact]
        public void TarefaMotivoDAO_InsereListaEAltera()
        {
            // The table keys the company as CodEmp. The insert uses @CodEmp, while the listing
            // takes @CodEmpr.
            Executar("DELETE FROM tarefamotivo WHERE CodEmp = 913");
            var dao = new TarefaMotivoDAO();
            var conf = new TConf();
            foreach (string descricao in new[] { "Cliente ausente", "Chuva" })
                dao.InserirTarefaMotivo(T("@Descricao", descricao, "@CodEmp", 913, "@DtCreate", new DateTime(2024, 5, 6)), conf);
            // Sorted by code, so the second element is the second reason inserted.
            var motivos = dao.SelecionarTodosTarefaMotivo(T("@CodEmpr", 913), conf).OrderBy(m => m.CodTarefaMotivo).ToList();
            // Ativo is 1 for both reasons although the insert sets no active flag.
            Assert.Equal(new[] { ("Cliente ausente", 1), ("Chuva", 1) }, motivos.Select(m => (m.Descricao, m.Ativo)));

            int chuva = motivos[1].CodTarefaMotivo;
            // Updates by CodTarefaMotivo, turning the reason inactive and renaming it.
            dao.AlterarTerefaMotivo(T("@Descricao", "Chuva forte", "@Ativo", 0, "@DtUpdate", DateTime.Now, "@CodTarefaMotivo", chuva), conf);
            Assert.Null(conf.Erro);
            // HasCodTarefaMotivo adds the code to the company filter, so exactly one row comes
            // back.
            var alterado = Assert.Single(dao.SelecionarTodosTarefaMotivo(T("@CodEmpr", 913, "@CodTarefaMotivo", chuva), new TConf { HasCodTarefaMotivo = true }));
            Assert.Equal((chuva, "Chuva forte", 0), (alterado.CodTarefaMotivo, alterado.Descricao, alterado.Ativo));
        }

        [Fact]
        public void TipoClienteDAO_InsereFiltraAlteraEDeleta()
        {
            // Clears the client types of company 914 so both counts below start from zero.
            Executar("DELETE FROM tipocliente WHERE CodEmpr = 914");
            var dao = new TipoClienteDAO();
            var inclusao = new SConf();
            foreach (string nome in new[] { "Varejo", "Atacado" })
                dao.InserirTipoCliente(S("@NomeTipoCliente", nome, "@FlagAtivoTipoCliente", 1, "@DtHrCadTipoCliente", new DateTime(2024, 1, 2), "@CodEmpr", 914), inclusao);
            // On insert this DAO reports success as an empty string, not null.
            Assert.Equal("", inclusao.Erro);
            // A plain conf with @CodEmpr still limits the list to the company. Company 914 holds
            // only this test's rows.
            List<TipoClienteDTO> tipos = dao.SelecionarTodosTiposClientes(S("@CodEmpr", 914), new SConf()).OrderBy(t => t.CodTipoCliente).ToList();
            Assert.Equal(new[] { "Varejo", "Atacado" }, tipos.Select(t => t.NomeTipoCliente));

            int atacado = tipos[1].CodTipoCliente;
            var conf = new SConf { HasCodEmpr = true };
            // The update passes both the code and the company. It leaves DtHrCadTipoCliente as
            // first inserted.
            dao.AlterarTipoCliente(S("@NomeTipoCliente", "Distribuidor", "@FlagAtivoTipoCliente", 0, "@CodTipoCliente", atacado, "@CodEmpr", 914), conf);
            dao.DeletarTipoCliente(S("@CodTipoCliente", tipos[0].CodTipoCliente, "@CodEmpr", 914), conf);
            Assert.Null(conf.Erro);
            TipoClienteDTO alterado = Assert.Single(dao.SelecionarTodosTiposClientes(S("@CodEmpr", 914, "@CodTipoCliente", atacado), new SConf { HasCodTipoCliente = true }));
            Assert.Equal(("Distribuidor", 0, new DateTime(2024, 1, 2)), (alterado.NomeTipoCliente, alterado.FlagAtivoTipoCliente, alterado.DtHrCadTipoCliente));
            // After the delete the company has only the renamed type.
            Assert.Single(dao.SelecionarTodosTiposClientes(S("@CodEmpr", 914), new SConf()));
        }

        [Fact]
        public void TipoDespesaDAO_ListaAsDaEmpresaEAsComuns()
        {
            // Cleanup goes by name prefix, not by company, because one type is stored under
            // company 0.
            Executar("DELETE FROM tipodespesa WHERE NomeDespesa LIKE 'sig15%'");
            var dao = new TipoDespesaDAO();
            // One type for company 915, one common type under 0 and one for company 9150.
            foreach (var (nome, empresa) in new[] { ("sig15 Pedagio", 915), ("sig15 Comum", 0), ("sig15 Outra", 9150) })
                dao.InserirTipoDespesa(S("@NomeDespesa", nome, "@FlagAtivoTipoDespesa", 1, "@DtHrCadTipoDespesa", new DateTime(2024, 4, 5), "@CodEmpr", empresa), new SConf());
            // Keeps only this test's rows, sorted by code, so other types in the table don't
            // change the counts.
            List<TipoDespesaDTO> Listar(SConf conf, params object[] p) => dao.SelecionarTodosTiposDespesas(S(p), conf).Where(t => t.NomeDespesa.StartsWith("sig15")).OrderBy(t => t.CodTipoDespesa).ToList();

            List<TipoDespesaDTO> tipos = Listar(new SConf(), "@CodEmpr", 915);
            // Company 915 sees its own type plus the common one under 0, but not the type of
            // company 9150.
            Assert.Equal(new[] { "sig15 Pedagio", "sig15 Comum" }, tipos.Select(t => t.NomeDespesa));
            Assert.Equal((1, new DateTime(2024, 4, 5)), (tipos[0].FlagAtivoTipoDespesa, tipos[0].DtHrCadTipoDespesa));
            int pedagio = tipos[0].CodTipoDespesa;
            // HasCodTipoDespesa adds the code to the company filter.
            Assert.Single(Listar(new SConf { HasCodTipoDespesa = true }, "@CodEmpr", 915, "@CodTipoDespesa", pedagio));

            var conf = new SConf { HasCodEmpr = true };
            dao.AtualizarTipoDespesa(S("@NomeDespesa", "sig15 Estacionamento", "@FlagAtivoTipoDespesa", 0, "@CodTipoDespesa", pedagio, "@CodEmpr", 915), conf);
            // Deletes the common type by passing its company code 0.
            dao.DeletarTipoDespesa(S("@CodTipoDespesa", tipos[1].CodTipoDespesa, "@CodEmpr", 0), conf);
            Assert.Null(conf.Erro);
            // Only the renamed, now inactive type is left for company 915.
            TipoDespesaDTO resto = Assert.Single(Listar(new SConf(), "@CodEmpr", 915));
            Assert.Equal((pedagio, "sig15 Estacionamento", 0), (resto.CodTipoDespesa, resto.NomeDespesa, resto.FlagAtivoTipoDespesa));
        }

        [Fact]
        public void AlteracaoSemLinha_DefineErro()
        {
            // Each call names code -1, which no row has, so it changes nothing and Erro must say
            // so.
            Erro<SConf>(c => new CargoDAO().DeletarCargo(S("@CodCargo", -1), c));
            Erro<SConf>(c => new EmpresaDAO().DeletarEmpresa(S("@CodEmpr", -1), c));
            Erro<TConf>(c => new PerfilDAO().DeletarPerfil(T("@CodPerfil", -1), c));
            Erro<TConf>(c => new TarefaMotivoDAO().AlterarTerefaMotivo(T("@Descricao", "x", "@Ativo", 1, "@DtUpdate", DateTime.Now, "@CodTarefaMotivo", -1), c));
            Erro<SConf>(c => new TipoClienteDAO().DeletarTipoCliente(S("@CodTipoCliente", -1), c));
            Erro<SConf>(c => new TipoDespesaDAO().DeletarTipoDespesa(S("@CodTipoDespesa", -1), c));
        }
    }
}
