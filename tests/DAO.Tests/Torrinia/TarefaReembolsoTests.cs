/*
 * Tests the task, reimbursement, expense and report DAOs against MariaDB. Each test has its own
 * company code and clears that company's rows first. Most tests build their own employees through
 * Funcionario and their own clients and expense types with raw SQL, so the codes they assert come
 * from LAST_INSERT_ID. Filters are chosen by flags and lists on the ConfiguracaoDTO, or for
 * reports by the RelatorioDTO it carries. Failures are written to conf.Erro, not thrown.
 */
using System.Data;
using Torrinia.DAO;
using Torrinia.DTO;
using Xunit;
using static DAO.Tests.Torrinia.Bd;
using static DAO.Tests.ZenmeNix.MariaDb;
using TConf = Torrinia.DataBase.DTO.ConfiguracaoDTO;
using TP = Torrinia.DataBase.DTO.ParamDTO;

namespace DAO.Tests.Torrinia
{
    /// <summary>
    /// ReembolsoDAO, ReembolsoDespesasDAO, RelatorioDAO and RelatoriosEmpresaDAO, TarefaDAO
    /// (companies 909-912).
    /// </summary>
    public class TarefaReembolsoTests
    {
        [Fact]
        public void TarefaDAO_InsereFiltraAtualizaEDeleta()
        {
            // Limpar removes the company's employees and users; tasks and clients go in the same
            // batch.
            Executar(Limpar(912) + "; DELETE FROM tarefa WHERE CodEmpr = 912; DELETE FROM cliente WHERE CodEmpr = 912");
            int loja = Executar("INSERT INTO cliente(NReduzCli, CodEmpr) VALUES('Loja 912', 912); SELECT LAST_INSERT_ID()");
            // The two employees get distinct profiles 9121 and 9122, which the profile lookup
            // below uses.
            int ana = Funcionario(912, "Ana", 9121).Func, bia = Funcionario(912, "Bia", 9122).Func;
            var dao = new TarefaDAO();
            var conf = new TConf { HasCodFunc = true, HasCodEmpr = true };
            var dia1 = new DateTime(2024, 10, 1);
            // Builds the parameters for one task. The registration date is dia1 plus dia-1 days,
            // so day 4 lands three days after dia1. Check-in and check-out are always 9:00 and
            // 10:00 on dia1.
            List<TP> Tarefa(string descricao, int cliente, int func, int dia) => T("@DescricaoTarefa", descricao, "@CodCli", cliente, "@FlagFinalizadaTarefa", 0,
                "@DtHrCadTarefa", dia1.AddDays(dia - 1), "@DtHrCheckIn", dia1.AddHours(9), "@DtHrCheckOut", dia1.AddHours(10), "@DescricaoServico", "visita", "@CodFunc", func,
                "@Observacoes", "obs", "@CodEmpr", 912);
            dao.InserirTarefa(Tarefa("Instalar", loja, ana, 1), conf);
            dao.InserirTarefa(Tarefa("Revisar", loja, bia, 2), conf);
            // A task with client 0, which matches no client row.
            dao.InserirTarefa(Tarefa("Sem cliente", 0, ana, 3), conf);
            List<string> Nomes(List<TarefaDTO> tarefas) => tarefas.Select(t => t.DescricaoTarefa).ToList();

            List<TarefaDTO> todas = dao.SelecionarTodasTarefas(T("@CodEmpr", 912), new TConf());
            // Without a client, NReduzCli comes back as an empty string, not null. The assertion
            // also relies on the listing keeping insertion order.
            Assert.Equal(new[] { ("Instalar", "Loja 912"), ("Revisar", "Loja 912"), ("Sem cliente", "") }, todas.Select(t => (t.DescricaoTarefa, t.NReduzCli)));
            TarefaDTO t0 = todas[0];
            Assert.Equal((loja, 0, dia1, dia1.AddHours(9), dia1.AddHours(10), "visita", ana, "obs", 912),
                (t0.CodCli, t0.FlagFinalizadaTarefa, t0.DtHrCadTarefa, t0.DtHrCheckIn, t0.DtHrCheckOut, t0.DescricaoServico, t0.CodFunc, t0.Observacoes, t0.CodEmpr));
            // HasCodFunc restricts the list to ana's two tasks, including the one without a
            // client.
            Assert.Equal(new[] { "Instalar", "Sem cliente" }, Nomes(dao.SelecionarTodasTarefas(T("@CodEmpr", 912, "@CodFunc", ana), new TConf { HasCodFunc = true })));
            // The window runs from the start of day 2 to its noon, so only the task registered on
            // day 2 falls inside it.
            Assert.Equal(new[] { "Revisar" }, Nomes(dao.SelecionarTodasTarefas(T("@CodEmpr", 912, "@DataInicial", dia1.AddDays(1), "@DataFinal", dia1.AddDays(1.5)), new TConf { HasDtHrCadTarefa = true })));
            // By the users' profile; by a manager's employees (tasks with a client).
            Assert.Equal(new[] { "Instalar", "Sem cliente" }, Nomes(dao.RetornarTarefasPorPerfil(T("@CodPerfil", 9121, "@CodEmpr", 912), new TConf())));
            // The manager lookup takes one numbered parameter per code in ListCodFunc. The task
            // without a client is left out.
            Assert.Equal(new[] { "Instalar", "Revisar" }, Nomes(dao.ListarTarefasPorGestor(T("@CodEmpr", 912, "@CodFunc0", ana, "@CodFunc1", bia),
                new TConf { ListCodFunc = new List<int> { ana, bia } })));
            // An empty ListCodFunc gives an empty list.
            Assert.Empty(dao.ListarTarefasPorGestor(T("@CodEmpr", 912), new TConf { ListCodFunc = new List<int>() }));

            int revisar = todas[1].CodTarefa;
            // The same parameters as the insert, with @CodTarefa appended. The task moves to ana
            // and to day 4.
            dao.AtualizarTarefa(Tarefa("Revisada", loja, ana, 4).Concat(T("@CodTarefa", revisar)).ToList(), conf);
            dao.DeletarTarefa(T("@CodTarefa", todas[2].CodTarefa, "@CodEmpr", 912), conf);
            Assert.Null(conf.Erro);
            TarefaDTO revisada = Assert.Single(dao.SelecionarTodasTarefas(T("@CodEmpr", 912, "@CodTarefa", revisar), new TConf { HasCodTarefa = true }));
            Assert.Equal(("Revisada", ana, dia1.AddDays(3)), (revisada.DescricaoTarefa, revisada.CodFunc, revisada.DtHrCadTarefa));
            // Of the three tasks, the deleted one is gone and two remain.
            Assert.Equal(2, dao.SelecionarTodasTarefas(T("@CodEmpr", 912), new TConf()).Count);
            // A task not yet checked in or out lists with DateTime.MinValue.
            Executar("UPDATE tarefa SET DtHrCheckIn = NULL, DtHrCheckOut = NULL WHERE CodTarefa = " + revisar);
            // Re-reads the task after its check-in and check-out columns were set to NULL.
            revisada = Assert.Single(dao.SelecionarTodasTarefas(T("@CodEmpr", 912, "@CodTarefa", revisar), new TConf { HasCodTarefa = true }));
            Assert.Equal((DateTime.MinValue, DateTime.MinValue), (revisada.DtHrCheckIn, revisada.DtHrCheckOut));
        }

        [Fact]
        public void ReembolsoDAO_InsereDevolvendoOCodigoELista()
        {
            // Removes the fixed client codes too, because they are inserted with explicit keys and
            // would clash on a rerun.
            Executar(Limpar(909) + "; DELETE FROM reembolso WHERE CodEmpr = 909; DELETE FROM cliente WHERE CodCli IN (90901, 90902)");
            // Client codes above 32767, as an INT column holds.
            Executar("INSERT INTO cliente(CodCli, RazaoCli, CodEmpr) VALUES(90901, 'Cliente A', 909), (90902, 'Cliente B', 909)");
            int ana = Funcionario(909, "Ana").Func, bia = Funcionario(909, "Bia").Func;
            var dao = new ReembolsoDAO();
            var conf = new TConf();
            // InserirReembolso writes the new row's key into conf.CodReembolso, so it must be read
            // before the next insert overwrites it.
            dao.InserirReembolso(T("@CodTarefa", 5, "@CodCliente", 90901, "@Kilometragem", 12.5, "@Situacao", 1, "@DtHrCadReembolso", new DateTime(2024, 11, 1), "@CodEmpr", 909, "@CodFunc", ana), conf);
            int primeiro = conf.CodReembolso;
            dao.InserirReembolso(T("@CodTarefa", 6, "@CodCliente", 90902, "@Kilometragem", 3, "@Situacao", 0, "@DtHrCadReembolso", new DateTime(2024, 11, 2), "@CodEmpr", 909, "@CodFunc", bia), conf);
            int segundo = conf.CodReembolso;
            // Keys rise with each insert, so the second key is higher than the first.
            Assert.True(primeiro > 0 && segundo > primeiro);

            List<ReembolsoDTO> todos = dao.SelecionarTodosReembolsos(T("@CodEmpr", 909), new TConf()).OrderBy(r => r.CodReembolso).ToList();
            // Each reimbursement comes back joined to its client's RazaoCli and its employee's
            // NomeFunc.
            Assert.Equal(new[] { (primeiro, 90901, "Cliente A", "Ana"), (segundo, 90902, "Cliente B", "Bia") }, todos.Select(r => (r.CodReembolso, r.CodCliente, r.Cliente.RazaoCli, r.Funcionario.NomeFunc)));
            Assert.Equal((5, 12.5, 1, new DateTime(2024, 11, 1), ana), (todos[0].CodTarefa, todos[0].Kilometragem, todos[0].Situacao, todos[0].DtHrCadReembolso, todos[0].CodFunc));
            // HasCodFunc leaves only bia's reimbursement; HasCodReembolso leaves only the one with
            // that code.
            Assert.Equal(segundo, Assert.Single(dao.SelecionarTodosReembolsos(T("@CodEmpr", 909, "@CodFunc", bia), new TConf { HasCodFunc = true })).CodReembolso);
            Assert.Equal(primeiro, Assert.Single(dao.SelecionarTodosReembolsos(T("@CodEmpr", 909, "@CodReembolso", primeiro), new TConf { HasCodReembolso = true })).CodReembolso);
        }

        [Fact]
        public void ReembolsoDespesasDAO_InsereFiltraContaOKmDoDiaAtualizaEDeleta()
        {
            // Removes the expenses and the expense type that an earlier run left behind.
            Executar(Limpar(910) + "; DELETE FROM reembolsodespesa WHERE CodEmpr = 910; DELETE FROM tipodespesa WHERE NomeDespesa = 'sig10 Km'");
            int km = Executar("INSERT INTO tipodespesa(NomeDespesa, CodEmpr) VALUES('sig10 Km', 910); SELECT LAST_INSERT_ID()");
            int ana = Funcionario(910, "Ana").Func, bia = Funcionario(910, "Bia").Func;
            var dao = new ReembolsoDespesasDAO();
            var conf = new TConf();
            // Three expenses on the same day: ana at 8:00 for 10.5 under reimbursement 78, ana at
            // 18:00 for 20.0 and bia at 9:00 for 30.0, both under 77.
            foreach (var (func, hora, valor, reembolso) in new[] { (ana, 8, 10.5, 78), (ana, 18, 20.0, 77), (bia, 9, 30.0, 77) })
                dao.InserirReembolsoDespesa(T("@CodReembolso", reembolso, "@CodDespesa", km, "@DtHrCadReembolsoDespesa", new DateTime(2024, 12, 3, hora, 0, 0), "@ValorDespesa", valor,
                    "@CodEmpr", 910, "@CodFunc", func, "@Observacao", "viagem", "@FlagAutorizado", 0, "@QtdKm", 20.5, "@Pago", 1, "@LogAcoes", "criada"), conf);
            // Always prepends the company code, then adds the test's own parameters.
            List<ReembolsoDespesaDTO> Listar(TConf filtro, params object[] p) => dao.RetornarReembolsoDespesas(T(new object[] { "@CodEmpr", 910 }.Concat(p).ToArray()), filtro);

            List<ReembolsoDespesaDTO> todas = Listar(new TConf());
            // Newest first: 18:00, then 9:00, then 8:00.
            Assert.Equal(new[] { ("Ana", 20.0), ("Bia", 30.0), ("Ana", 10.5) }, todas.Select(d => (d.Funcionario.NomeFunc, d.ValorDespesa)));
            ReembolsoDespesaDTO d0 = todas[0];
            // The first row is ana's 18:00 expense, joined to its expense type and employee.
            Assert.Equal((77, km, "sig10 Km", ana, new DateTime(2024, 12, 3, 18, 0, 0), 910, "viagem", 0, 20.5, 1, "criada"), (d0.CodReembolso, d0.TipoDespesa.CodTipoDespesa,
                d0.TipoDespesa.NomeDespesa, d0.Funcionario.CodFunc, d0.DtHrCadReembolsoDespesa, d0.CodEmpr, d0.Observacao, d0.FlagAutorizado, d0.QtdKm, d0.Pago, d0.LogAcoes));
            Assert.Equal(2, Listar(new TConf { HasCodFunc = true }, "@CodFunc", ana).Count);
            // HasManyFunc filters by the codes in ListParameters. The "0" matches no employee, so
            // only bia's expense comes back.
            Assert.Equal("Bia", Assert.Single(Listar(new TConf { HasManyFunc = true, ListParameters = new List<string> { "0", bia.ToString() } })).Funcionario.NomeFunc);
            Assert.Equal(10.5, Assert.Single(Listar(new TConf { HasCodReembolso = true }, "@CodReembolso", 78)).ValorDespesa);

            // The mileage expenses of an employee in a day.
            var dia = T("@CodFunc", ana, "@CodDespesa", km, "@DataInicial", new DateTime(2024, 12, 3), "@DataFinal", new DateTime(2024, 12, 3, 23, 59, 59));
            // ana has two expenses of this type within the day, so the count is 2.
            Assert.Equal(2, dao.RetornarQtdDespesaQuilometragem(dia, new TConf()));
            // The first parameter is @CodFunc, so this switches the day lookup to bia.
            dia[0].ValorParametro = bia;
            // bia's only expense that day is the second listed row, and its code is returned.
            Assert.Equal(todas[1].CodReembolsoDespesa, dao.RetornarCodigoDespesaQuilometragemDia(dia, new TConf()));

            // Updates bia's expense by code and company, authorizing it and changing its value,
            // kilometres and paid flag.
            dao.AtualizarReembolsoDespesa(T("@CodDespesa", km, "@ValorDespesa", 35.0, "@CodFunc", bia, "@Observacao", "ok", "@FlagAutorizado", 1, "@QtdKm", 22.0, "@Pago", 0,
                "@LogsAcoes", "autorizada", "@CodReembolsoDespesa", todas[1].CodReembolsoDespesa, "@CodEmpr", 910), conf);
            // Deletes ana's 8:00 expense, leaving two rows for the company.
            dao.DeletarReembolsoDespesa(T("@CodReembolsoDespesa", todas[2].CodReembolsoDespesa), conf);
            Assert.Null(conf.Erro);
            ReembolsoDespesaDTO autorizada = Assert.Single(Listar(new TConf { HasCodFunc = true }, "@CodFunc", bia));
            Assert.Equal((35.0, 1, 22.0, 0, "autorizada", "ok"), (autorizada.ValorDespesa, autorizada.FlagAutorizado, autorizada.QtdKm, autorizada.Pago, autorizada.LogAcoes, autorizada.Observacao));
            Assert.Equal(2, Listar(new TConf()).Count);
        }

        [Fact]
        public void RelatorioDAO_DespesasTarefasEUsuariosDaEmpresa()
        {
            Executar(Limpar(911) + "; DELETE FROM reembolsodespesa WHERE CodEmpr = 911; DELETE FROM tarefa WHERE CodEmpr = 911; DELETE FROM cliente WHERE CodEmpr = 911;"
                + " DELETE FROM empresa WHERE CodEmpr = 911; DELETE FROM tipodespesa WHERE NomeDespesa = 'sig11 Km'");
            int ana = Funcionario(911, "Ana").Func, bia = Funcionario(911, "Bia").Func;
            int km = Executar("INSERT INTO tipodespesa(NomeDespesa, CodEmpr) VALUES('sig11 Km', 911); SELECT LAST_INSERT_ID()");
            int loja = Executar("INSERT INTO cliente(NReduzCli, CodEmpr) VALUES('Loja 911', 911); SELECT LAST_INSERT_ID()");
            // Two expenses in the first month, one authorized for ana and one not for bia, plus
            // one for bia in the next month that the date range must drop.
            Executar("INSERT INTO reembolsodespesa(CodDespesa, DtHrCadReembolsoDespesa, CodEmpr, ValorDespesa, CodFunc, FlagAutorizado) VALUES"
                + $"({km}, '2025-01-02 08:00:00', 911, 10, {ana}, 1), ({km}, '2025-01-03 08:00:00', 911, 20, {bia}, 0), ({km}, '2025-02-03 08:00:00', 911, 40, {bia}, 0)");
            Executar("INSERT INTO tarefa(DescricaoTarefa, CodCli, FlagFinalizadaTarefa, DtHrCadTarefa, CodFunc, CodEmpr, Distancia) VALUES"
                + $"('Instalar', {loja}, 1, '2025-01-02', {ana}, 911, 3.5), ('Revisar', {loja}, 0, '2025-01-03', {bia}, 911, 0)");
            // The company row carries QtdUsers 5 for the user-count report.
            Executar("INSERT INTO empresa(CodEmpr, NReduzEmpr, QtdUsers, FlagAtivoEmpr) VALUES(911, 'Empresa 911', 5, 1)");
            var dao = new RelatorioDAO();
            // Empty employee and client objects and FlagFinalizadaTarefa -1 apply no filter. The
            // tasks listed first therefore include both the finished and the open task, although
            // the parameter list holds @CodFunc, @CodCli and the flag 1.
            var relatorio = new RelatorioDTO { CodEmpr = 911, Funcionario = new FuncionarioDTO(), Cliente = new ClienteDTO(), Tarefa = new TarefaDTO { FlagFinalizadaTarefa = -1 } };
            var conf = new TConf { Relatorio = relatorio };
            // The parameters in order: start, end, company, employee, client and finished flag,
            // which is index 5.
            var janeiro = T("@DataInicial", new DateTime(2025, 1, 1), "@DataFinal", new DateTime(2025, 1, 31), "@CodEmpr", 911, "@CodFunc", ana, "@CodCli", loja, "@FlagFinalizadaTarefa", 1);
            IEnumerable<object[]> Linhas(DataTable tabela, params string[] colunas) => tabela.Rows.Cast<DataRow>().Select(l => colunas.Select(c => l[c]).ToArray());

            // The next month's expense falls outside the range, and bia's row comes before ana's.
            // ValorDespesa comes back as a decimal.
            Assert.Equal(new[] { new object[] { "Bia", 20m, 0 }, new object[] { "Ana", 10m, 1 } }, Linhas(dao.RetornarReembolsos(janeiro, conf), "NomeFunc", "ValorDespesa", "FlagAutorizado"));
            // Distancia comes back as a double; the open task's 0 reads as 0.0.
            Assert.Equal(new[] { new object[] { "Ana", "Instalar", "Loja 911", 1, 3.5 }, new object[] { "Bia", "Revisar", "Loja 911", 0, 0.0 } },
                Linhas(dao.RetornarTarefas(janeiro, conf), "NomeFunc", "DescricaoTarefa", "NReduzCli", "FlagFinalizadaTarefa", "Distancia"));
            // The employee, client and status filters.
            relatorio.Funcionario.CodFunc = ana;
            // Setting codes on the RelatorioDTO turns on the employee and client filters.
            relatorio.Cliente.CodCli = loja;
            relatorio.Tarefa.FlagFinalizadaTarefa = 1;
            // Only ana's authorized expense passes the employee filter.
            Assert.Equal(new[] { new object[] { "Ana", 10m, 1 } }, Linhas(dao.RetornarReembolsos(janeiro, conf), "NomeFunc", "ValorDespesa", "FlagAutorizado"));
            Assert.Equal(new[] { new object[] { "Instalar" } }, Linhas(dao.RetornarTarefas(janeiro, conf), "DescricaoTarefa"));
            // With both the report flag and the parameter at 0, ana's only task is finished, so no
            // row comes back.
            relatorio.Tarefa.FlagFinalizadaTarefa = 0;
            janeiro[5].ValorParametro = 0;
            Assert.Empty(dao.RetornarTarefas(janeiro, conf).Rows);

            // The company's users against the number it pays for.
            Assert.Equal(new[] { new object[] { 911, "Empresa 911", 5, 2L } }, Linhas(new RelatoriosEmpresaDAO().RetornarQuantidadeUsuariosEmpresa(T("@CodEmpr", 911), new TConf { HasCodEmpr = true }),
                "CodEmpr", "NReduzEmpr", "QtdUsers", "Qtd Atual"));
        }

        [Fact]
        public void AlteracaoSemLinha_DefineErro()
        {
            // Code -1 matches no task and no expense, so each call must set Erro.
            Erro<TConf>(c => new TarefaDAO().DeletarTarefa(T("@CodTarefa", -1), c));
            Erro<TConf>(c => new ReembolsoDespesasDAO().AtualizarReembolsoDespesa(T("@CodDespesa", 1, "@ValorDespesa", 1, "@CodFunc", 1, "@Observacao", "", "@FlagAutorizado", 0,
                "@QtdKm", 0, "@Pago", 0, "@LogsAcoes", "", "@CodReembolsoDespesa", -1, "@CodEmpr", 910), c));
        }
    }
}
