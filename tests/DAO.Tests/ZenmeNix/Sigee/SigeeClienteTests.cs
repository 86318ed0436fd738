/*
 * Runs three SIGEE data-access classes against the MariaDB test database. Each test first deletes
 * the rows of its own company or task code (820, 821 or 822), so reruns start from a known empty
 * set. It then inserts through the DAO and reads the rows back, either through the DAO's own
 * methods or through raw SQL run by Executar. Parameters go to Params as alternating name/value
 * pairs, and most calls get a fresh Conf().
 */
using DTO.SIGEE;
using SIGEE.DAO;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using Xunit;
using static DAO.Tests.ZenmeNix.MariaDb;

namespace DAO.Tests.ZenmeNix.Sigee
{
    /// <summary>
    /// ClienteDAO, HistoricoLocalizacaoDAO, AnexoTarefaDAO of src/SIGEE/DAO (companies 820-822).
    /// </summary>
    public class SigeeClienteTests
    {
        /// <summary>
        /// Builds the full client parameter set for company 820. The CGC/CPF value gets the "820-"
        /// prefix so it differs per name, while codFunc and cidade vary so tests can filter by
        /// employee and detect an edited city.
        /// </summary>
        private static List<ParamDTO> Cliente(string nome, int codFunc, string cidade)
        {
            return Params("@CGCCPFCli", "820-" + nome, "@RazaoCli", nome + " SA", "@NReduzCli", nome, "@IECli", "ie", "@Tel1Cli", "3333-1111",
                "@LogrEnd", "Av B", "@ComplEnd", "sala 2", "@NumEnd", "200", "@BairroEnd", "Norte", "@CidadeEnd", cidade, "@CodUF", "RJ", "@CEP", "20000-000",
                "@FlagAtivoCli", 1, "@DtHrCadCli", new DateTime(2024, 3, 4, 5, 6, 7), "@CodEmpr", 820, "@LatitudeEnd", "-22.9", "@LongitudeEnd", "-43.2", "@CodFunc", codFunc);
        }

        [Fact]
        public void ClienteDAO_InsereEditaEFiltraClientes()
        {
            Executar("DELETE FROM cliente WHERE CodEmpr = 820");
            var dao = new ClienteDAO();
            // Zeta is inserted first for employee 1 and Eta second for employee 2, so order of
            // insertion and order by name differ.
            Assert.True(dao.InserirCliente(Cliente("Zeta", 1, "Niteroi"), Conf()));
            Assert.True(dao.InserirCliente(Cliente("Eta", 2, "Rio"), Conf()));
            // A failed insert (parameters missing) reads as false.
            Assert.False(dao.InserirCliente(Params("@CodEmpr", 820), Conf()));

            var conf = Conf();
            List<ClienteDTO> todos = dao.RetornarClientes(Params("@CodEmpr", 820), conf);
            Assert.Equal(new[] { "Eta", "Zeta" }, todos.Select(c => c.NReduzCli));
            ClienteDTO zeta = todos[1];
            Assert.Equal(("Zeta SA", "820-Zeta", "3333-1111", "Niteroi", "RJ", 1, new DateTime(2024, 3, 4, 5, 6, 7), "-22.9", "-43.2", 820),
                (zeta.RazaoCli, zeta.CgcCpfCli, zeta.Tel1Cli, zeta.CidadeEnd, zeta.CodUf, zeta.FlagAtivoCli, zeta.DtHrCadCli, zeta.LatitudeEnd, zeta.LongitudeEnd, zeta.CodEmpr));
            // Zeta is the only client of employee 1 in company 820, so the last client inserted
            // for that employee must be its code.
            Assert.Equal(zeta.CodCli, dao.SelecionarUltimoClienteInserido(Params("@CodFunc", 1, "@CodEmpr", 820), Conf()));

            // CodCli and CodFunc on the configuration add their filters.
            conf.CodCli = zeta.CodCli;
            // The client code is set both on the configuration and as @CodCli, and only Zeta comes
            // back.
            Assert.Equal(new[] { "Zeta" }, dao.RetornarClientes(Params("@CodEmpr", 820, "@CodCli", zeta.CodCli), conf).Select(c => c.NReduzCli));
            // A fresh configuration keeps the earlier CodCli filter from also narrowing the
            // employee query below.
            conf = Conf();
            conf.CodFunc = 2;
            Assert.Equal(new[] { "Eta" }, dao.RetornarClientes(Params("@CodEmpr", 820, "@CodFunc", 2), conf).Select(c => c.NReduzCli));

            // The edit reuses the whole insert parameter set with a new city, plus @CodCli to pick
            // the row; index 1 is still Zeta afterwards because the short names are unchanged.
            List<ParamDTO> edicao = Cliente("Zeta", 1, "Petropolis");
            edicao.AddRange(Params("@CodCli", zeta.CodCli));
            Assert.True(dao.EditarCliente(edicao, Conf()));
            Assert.Equal("Petropolis", dao.RetornarClientes(Params("@CodEmpr", 820), Conf())[1].CidadeEnd);
        }

        [Fact]
        public void HistoricoLocalizacaoDAO_InsereEListaDoMaisNovo()
        {
            // Location history rows for company 821 are cleared so exactly the three points below
            // exist.
            Executar("DELETE FROM historicolocalizacao WHERE CodEmpr = 821");
            var dao = new HistoricoLocalizacaoDAO();
            // User 1 gets points at 8 h and 9 h, user 2 one at 10 h, all on the same day.
            foreach (var (usuario, hora) in new[] { (1, 8), (1, 9), (2, 10) })
                Assert.True(dao.InserirHistoricoLocalizacao(Params("@Latitude", "-23.5", "@Longitude", "-46.6", "@Bateria", "80%",
                    "@DtHrHistorico", new DateTime(2024, 6, 1, hora, 0, 0), "@CodEmpr", 821, "@CodUsu", usuario, "@Endereco", "Rua C"), Conf()));

            var conf = Conf();
            conf.CodUsu = 1;
            List<HistoricoLocalizacaoDTO> doUsuario = dao.ListarHistoricoLocalizacao(Params("@CodEmpr", 821, "@CodUsu", 1), conf);
            // With CodUsu 1 on the configuration, only that user's points return, newest first (9
            // h, then 8 h).
            Assert.Equal(new[] { 9, 8 }, doUsuario.Select(h => h.DtHrHistorico.Hour));
            Assert.Equal(("-23.5", "-46.6", "80%", 1, 821), (doUsuario[0].Latitude, doUsuario[0].Longitude, doUsuario[0].Bateria, doUsuario[0].CodUsu, doUsuario[0].CodEmpr));
            // The newer point also has the higher generated code.
            Assert.True(doUsuario[0].CodHistorico > doUsuario[1].CodHistorico);
            // Without CodUsu, the points of both users come back, again newest first.
            Assert.Equal(new[] { 10, 9, 8 }, dao.ListarHistoricoLocalizacao(Params("@CodEmpr", 821), Conf()).Select(h => h.DtHrHistorico.Hour));
        }

        [Fact]
        public void AnexoTarefaDAO_InsereAnexos()
        {
            Executar("DELETE FROM anexostarefas WHERE CodTarefa = 822");
            var dao = new global::SIGEE.DAO.AnexoTarefaDAO();
            Assert.True(dao.Inserir(Params("@CodTarefa", 822, "@NomeDocumento", "foto.jpg", "@UrlDoc", "/a/foto.jpg", "@DocBin", new byte[] { 1, 2, 3 }, "@CodReembolso", 5), Conf()));
            // Null binary content and a null reimbursement code must still insert successfully.
            Assert.True(dao.Inserir(Params("@CodTarefa", 822, "@NomeDocumento", "nota.pdf", "@UrlDoc", "/a/nota.pdf", "@DocBin", null, "@CodReembolso", null), Conf()));

            Assert.Equal(2, Executar("SELECT COUNT(*) FROM anexostarefas WHERE CodTarefa = 822"));
            // Executar returns the scalar here: the stored blob is 3 bytes long. The WHERE clause
            // also confirms the name and reimbursement code of the first row.
            Assert.Equal(3, Executar("SELECT LENGTH(DocBin) FROM anexostarefas WHERE CodTarefa = 822 AND NomeDocumento = 'foto.jpg' AND CodReembolso = 5"));
        }
    }
}
