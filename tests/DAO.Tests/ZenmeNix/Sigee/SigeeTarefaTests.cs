/*
 * Runs six SIGEE data-access classes against the MariaDB test database. Each test works on its own
 * company or task code, 823 to 828, and deletes those rows before inserting. Some DAOs take
 * ParamDTO lists with a Conf() configuration. Others take a DTO whose filled fields narrow the
 * listing, with unset fields left out of the filter. Results are checked through the DAO listings
 * or through raw SQL counts run by Executar.
 */
using DAO.SIGEE;
using DTO.SIGEE;
using ZenmeNix.DataBase.DTO;
using Xunit;
using static DAO.Tests.ZenmeNix.MariaDb;

namespace DAO.Tests.ZenmeNix.Sigee
{
    /// <summary>
    /// TarefaDAO, TrajetoTarefaDAO, ReembolsoDAO, ReembolsoDespesaDAO, TipoClienteDAO,
    /// TipoDespesaDAO of src/DAO/SIGEE (companies 823-828).
    /// </summary>
    public class SigeeTarefaTests
    {
        /// <summary>
        /// Every task belongs to client 7 and company 823 on 2024-07-01. The hour argument orders
        /// creation times, and check-in and check-out fall 10 and 20 minutes after it.
        /// </summary>
        private static List<ParamDTO> Tarefa(string descricao, int codFunc, int hora)
        {
            return Params("@DescricaoTarefa", descricao, "@CodCli", 7, "@FlagFinalizadaTarefa", 0, "@DtHrCadTarefa", new DateTime(2024, 7, 1, hora, 0, 0),
                "@DtHrCheckIn", new DateTime(2024, 7, 1, hora, 10, 0), "@DtHrCheckOut", new DateTime(2024, 7, 1, hora, 20, 0), "@DescricaoServico", "visita",
                "@Observacoes", "", "@CodFunc", codFunc, "@CodEmpr", 823);
        }

        [Fact]
        public void TarefaDAO_InsereAtualizaELista()
        {
            Executar("DELETE FROM tarefa WHERE CodEmpr = 823");
            var dao = new TarefaDAO();
            Assert.True(dao.InserirTarefa(Tarefa("Instalar", 1, 8), Conf()));
            Assert.True(dao.InserirTarefa(Tarefa("Revisar", 1, 9), Conf()));
            Assert.True(dao.InserirTarefa(Tarefa("Outro", 2, 10), Conf()));
            // Employee 1's tasks are Instalar (8 h) and Revisar (9 h); the value must be Revisar's
            // code, as checked against doFunc[0] below.
            int ultima = dao.RetonarUltimaTarefaInserida(Params("@CodFunc", 1, "@CodEmpr", 823), Conf());

            // A DTO with CodEmpr and CodFunc limits the list to employee 1, newest creation first:
            // Revisar, then Instalar.
            List<TarefaDTO> doFunc = dao.Listar(new TarefaDTO { CodEmpr = 823, CodFunc = 1 });
            Assert.Equal(new[] { "Revisar", "Instalar" }, doFunc.Select(t => t.DescricaoTarefa));
            Assert.Equal(ultima, doFunc[0].CodTarefa);
            // With only CodEmpr set, the tasks of both employees come back.
            Assert.Equal(3, dao.Listar(new TarefaDTO { CodEmpr = 823 }).Count);
            // A task not yet checked in or out lists with DateTime.MinValue.
            Executar("UPDATE tarefa SET DtHrCheckIn = NULL, DtHrCheckOut = NULL WHERE CodEmpr = 823 AND CodFunc = 2");
            // After check-in and check-out are set to NULL directly in SQL, Listar maps them to
            // DateTime.MinValue instead of failing.
            TarefaDTO outro = Assert.Single(dao.Listar(new TarefaDTO { CodEmpr = 823, CodFunc = 2 }));
            Assert.Equal((DateTime.MinValue, DateTime.MinValue), (outro.DtHrCheckIn, outro.DtHrCheckOut));

            // @CodFunc must stay second to last, because the test then rewrites atualizacao[^2] to
            // switch the employee to 2.
            var atualizacao = Params("@DtHrCheckIn", new DateTime(2024, 7, 2, 8, 0, 0), "@DtHrCheckOut", new DateTime(2024, 7, 2, 9, 0, 0), "@FlagFinalizadaTarefa", 1,
                "@LatitudeCheckIn", -23.5, "@LongitudeCheckIn", -46.6, "@LatitudeCheckOut", -23.6, "@LongitudeCheckOut", -46.7, "@Distancia", 12.5,
                "@DescricaoTarefa", "Revisada", "@Observacoes", "ok", "@CodEmpr", 823, "@CodFunc", 1, "@CodTarefa", ultima);
            Assert.True(dao.AtualizarDadosTarefa(atualizacao, Conf()));
            // The task of another employee is not changed (CodFunc 2).
            atualizacao[^2].ValorParametro = 2;
            // Task ultima belongs to employee 1, so the update with CodFunc 2 matches no row and
            // returns false.
            Assert.False(dao.AtualizarDadosTarefa(atualizacao, Conf()));

            TarefaDTO revisada = Assert.Single(dao.Listar(new TarefaDTO { CodEmpr = 823, CodTarefa = ultima }));
            // Creation time and client keep their inserted values (9 h, client 7), while the
            // dates, flag, description and observations take the updated ones.
            Assert.Equal(("Revisada", 7, 1, new DateTime(2024, 7, 1, 9, 0, 0), new DateTime(2024, 7, 2, 8, 0, 0), new DateTime(2024, 7, 2, 9, 0, 0), "visita", "ok", 1, 823),
                (revisada.DescricaoTarefa, revisada.CodCli, revisada.FlagFinalizadaTarefa, revisada.DtHrCadTarefa, revisada.DtHrCheckIn, revisada.DtHrCheckOut, revisada.DescricaoServico, revisada.Observacoes, revisada.CodFunc, revisada.CodEmpr));
            Assert.Equal((-23.5, -46.6, -23.6, -46.7, 12.5), (revisada.LatitudeCheckIn, revisada.LongitudeCheckIn, revisada.LatitudeCheckOut, revisada.LongitudeCheckOut, revisada.Distancia));
            // doFunc was read before the update, and Instalar never got a distance, so it reads
            // 0.0.
            Assert.Equal(0.0, doFunc[1].Distancia);
        }

        [Fact]
        public void TrajetoTarefaDAO_InsereTrajetos()
        {
            Executar("DELETE FROM trajetotarefa WHERE CodTarefa = 824");
            var dao = new TrajetoTarefaDAO();
            // One fractional and one whole kilometre value check that decimals are stored.
            foreach (double km in new[] { 3.5, 4 })
                Assert.True(dao.InserirTrajeto(Params("@CodTarefa", 824, "@LogradouroInicial", "Rua A", "@LatitudeLogIni", -23.1, "@LongitudeLogIni", -46.1,
                    "@LogradouroFinal", "Rua B", "@LatitudeLogFin", -23.2, "@LongitudeLogFin", -46.2, "@Km", km), Conf()));
            // A trajectory with only @CodTarefa fails, which the DAO reports as false.
            Assert.False(dao.InserirTrajeto(Params("@CodTarefa", 824), Conf()));

            Assert.Equal(2, Executar("SELECT COUNT(*) FROM trajetotarefa WHERE CodTarefa = 824 AND Km IN (3.5, 4) AND LogradouroFinal = 'Rua B'"));
        }

        [Fact]
        public void ReembolsoDAO_InsereEListaDaEmpresaOuFuncionario()
        {
            Executar("DELETE FROM reembolso WHERE CodEmpr = 825");
            var dao = new ReembolsoDAO();
            // Reimbursement codes are supplied by the test, not generated, for employees 1 and 2
            // on 1 and 2 August.
            foreach (var (cod, func, dia) in new[] { (82501, 1, 1), (82502, 2, 2) })
                Assert.True(dao.InserirReembolso(Params("@CodReembolso", cod, "@CodTarefa", 9, "@CodCliente", 8, "@Kilometragem", 15.5, "@Situacao", 1,
                    "@DtHrCadReembolso", new DateTime(2024, 8, dia), "@CodFunc", func, "@CodEmpr", 825), Conf()));
            // Reusing code 82501 must raise an exception rather than return false.
            Assert.ThrowsAny<Exception>(() => dao.InserirReembolso(Params("@CodReembolso", 82501, "@CodTarefa", 9, "@CodCliente", 8, "@Kilometragem", 1,
                "@Situacao", 1, "@DtHrCadReembolso", DateTime.Now, "@CodFunc", 1, "@CodEmpr", 825), Conf()));

            // 82502, with the later date and higher code, lists ahead of 82501.
            Assert.Equal(new[] { 82502, 82501 }, dao.Listar(new ReembolsoDTO { CodEmpr = 825 }).Select(r => r.CodReembolso));
            ReembolsoDTO doFunc = Assert.Single(dao.Listar(new ReembolsoDTO { CodEmpr = 825, CodFunc = 1 }));
            Assert.Equal((82501, 9, 8, 15.5, 1, new DateTime(2024, 8, 1), 1, 825),
                (doFunc.CodReembolso, doFunc.CodTarefa, doFunc.CodCliente, doFunc.Kilometragem, doFunc.Situacao, doFunc.DtHrCadReembolso, doFunc.CodFunc, doFunc.CodEmpr));
            // Setting CodReembolso on the DTO narrows the list to that single reimbursement.
            Assert.Single(dao.Listar(new ReembolsoDTO { CodEmpr = 825, CodReembolso = 82502 }));
        }

        [Fact]
        public void ReembolsoDespesaDAO_InsereListaEContaOKmDoDia()
        {
            // Expense type 82601 is created as "Quilometragem" so listings can show its name; type
            // 82699 has no tipodespesa row.
            Executar("DELETE FROM reembolsodespesa WHERE CodEmpr = 826; DELETE FROM tipodespesa WHERE CodTipoDespesa = 82601");
            Executar("INSERT INTO tipodespesa(CodTipoDespesa, NomeDespesa, FlagAtivoTipoDespesa, DtHrCadTipoDespesa, CodEmpr) VALUES(82601, 'Quilometragem', 1, NOW(), 826)");
            var dao = new ReembolsoDespesaDAO();
            // Builds one expense on 2024-09-10 at the given hour, with a fixed value of 30.25 and
            // 20 km.
            List<ParamDTO> Despesa(int tipo, int func, int hora) => Params("@CodDespesa", tipo, "@DtHrCadReembolsoDespesa", new DateTime(2024, 9, 10, hora, 0, 0),
                "@CodEmpr", 826, "@Observacao", "viagem", "@ValorDespesa", 30.25m, "@CodFunc", func, "@QtdKm", 20);
            Assert.True(dao.InserirReembolsoDespesa(Despesa(82601, 1, 8), Conf()));
            int id = dao.InserirReembolsoDespesaIdentity(Despesa(82601, 1, 23), Conf());
            int semTipo = dao.InserirReembolsoDespesaIdentity(Despesa(82699, 2, 9), Conf());
            // The identity variant returns the generated code, and two inserts in a row yield
            // consecutive codes.
            Assert.True(id > 0 && semTipo == id + 1);

            List<ReembolsoDespesaDTO> todas = dao.Listar(new ReembolsoDespesaDTO { CodEmpr = 826 });
            // The order fits newest registration time first: id at 23 h, semTipo at 9 h, and the 8
            // h row third.
            Assert.Equal(new[] { id, semTipo }, todas.Take(2).Select(r => r.CodReembolsoDespesa));
            // The expense of the missing type 82699 lists with an empty name rather than null.
            Assert.Equal(("Quilometragem", ""), (todas[0].NomeDespesa, todas[1].NomeDespesa));
            // FlagAutorizado reads 0 although no parameter set it, and the decimal value compares
            // as 30.25.
            Assert.Equal((82601, new DateTime(2024, 9, 10, 23, 0, 0), 826, 1, "viagem", 0, 30.25),
                (todas[0].CodDespesa, todas[0].DtHrCadReembolsoDespesa, todas[0].CodEmpr, todas[0].CodFunc, todas[0].Observacao, todas[0].FlagAutorizado, todas[0].ValorDespesa));
            Assert.Equal(2, dao.Listar(new ReembolsoDespesaDTO { CodEmpr = 826, CodFunc = 1 }).Count);
            Assert.Single(dao.Listar(new ReembolsoDespesaDTO { CodEmpr = 826, CodReembolsoDespesa = semTipo }));

            var dia = new ReembolsoDespesaDTO { CodFunc = 1, CodDespesa = 82601, DtHrCadReembolsoDespesa = new DateTime(2024, 9, 10, 12, 0, 0) };
            // The probe is at noon, but both of employee 1's type 82601 expenses (8 h and 23 h)
            // count, so the match is by day, not by exact time.
            Assert.Equal(2, dao.RetornarQtdDespesaKmPorDia(dia));
            // The DTO's CodFunc and CodDespesa select employee 2's type 82699 expense on that day,
            // whose code is semTipo.
            Assert.Equal(semTipo, dao.RetornarDespesaKmFuncionarioDia(new ReembolsoDespesaDTO { CodFunc = 2, CodDespesa = 82699, DtHrCadReembolsoDespesa = dia.DtHrCadReembolsoDespesa }));
            dia.DtHrCadReembolsoDespesa = new DateTime(2024, 9, 11);
            // On 2024-09-11 there are no expenses, so the count and the looked-up code are both 0.
            Assert.Equal((0, 0), (dao.RetornarQtdDespesaKmPorDia(dia), dao.RetornarDespesaKmFuncionarioDia(dia)));
        }

        [Fact]
        public void TipoClienteDAO_InsereELista()
        {
            Executar("DELETE FROM tipocliente WHERE CodEmpr = 827");
            var dao = new TipoClienteDAO();
            foreach (var (cod, nome) in new[] { (82701, "Varejo"), (82702, "Atacado") })
                Assert.True(dao.InserirTipoCliente(Params("@CodTipoCliente", cod, "@NomeTipoCliente", nome, "@FlagAtivoTipoCliente", 1,
                    "@DtHrCadTipoCliente", new DateTime(2024, 1, 2), "@CodEmpr", 827), Conf()));

            // Listar takes no filter, so the test keeps company 827 and sorts by code itself.
            List<TipoClienteDTO> tipos = dao.Listar().Where(t => t.CodEmpr == 827).OrderBy(t => t.CodTipoCliente).ToList();
            Assert.Equal(new[] { (82701, "Varejo"), (82702, "Atacado") }, tipos.Select(t => (t.CodTipoCliente, t.NomeTipoCliente)));
            Assert.Equal((1, new DateTime(2024, 1, 2)), (tipos[0].FlagAtivoTipoCliente, tipos[0].DtHrCadTipoCliente));
        }

        [Fact]
        public void TipoDespesaDAO_ListaAsAtivasDaEmpresaEAsComuns()
        {
            Executar("DELETE FROM tipodespesa WHERE CodTipoDespesa BETWEEN 82800 AND 82899");
            var dao = new TipoDespesaDAO();
            // Four expense types are inserted: active for 828, active for company 1, inactive for
            // 828, and active for 8280; InserirReembolso here writes tipodespesa rows.
            foreach (var (cod, nome, ativo, empresa) in new[] { (82801, "zen17 Pedagio", 1, 828), (82802, "zen17 Comum", 1, 1), (82803, "zen17 Inativa", 0, 828), (82804, "zen17 Outra", 1, 8280) })
                Assert.True(dao.InserirReembolso(Params("@CodTipoDespesa", cod, "@NomeDespesa", nome, "@FlagAtivoTipoDespesa", ativo,
                    "@DtHrCadTipoDespesa", new DateTime(2024, 4, 5), "@CodEmpr", empresa), Conf()));

            // The "zen17" prefix excludes other rows. Only the company-1 type and the active 828
            // type remain, with the inactive and 8280 types left out, in name order.
            List<TipoDespesaDTO> tipos = dao.Listar(new TipoDespesaDTO { CodEmpr = 828 }).Where(t => t.NomeDespesa.StartsWith("zen17")).ToList();
            Assert.Equal(new[] { "zen17 Comum", "zen17 Pedagio" }, tipos.Select(t => t.NomeDespesa));
            // tipos[1] is the Pedagio type of company 828.
            Assert.Equal((82801, 1, new DateTime(2024, 4, 5)), (tipos[1].CodTipoDespesa, tipos[1].FlagAtivoTipoDespesa, tipos[1].DtHrCadTipoDespesa));
        }
    }
}
