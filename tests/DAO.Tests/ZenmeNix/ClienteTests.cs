/*
 * Tests ClienteDAO and CondicaoPagamentoDAO on MariaDB, each test wiping its company's rows before
 * seeding them through Executar. Parameters are built as name-value lists with Params, and a
 * ConfiguracaoDTO from Conf() switches optional filters, as CodVendedor does for the seller
 * filter.
 */
using ZenmeNix.DAO;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using Xunit;
using static DAO.Tests.ZenmeNix.MariaDb;

namespace DAO.Tests.ZenmeNix
{
    /// <summary>
    /// ClienteDAO, CondicaoPagamentoDAO (companies 804-805).
    /// </summary>
    public class ClienteTests
    {
        /// <summary>
        /// Builds the full parameter list for one client of company 804, with payment condition 2
        /// and NumApp ten times NumCli, so client 41 gets 410.
        /// </summary>
        private static List<ParamDTO> Cliente(int numCli, string nome, int codVend, string cnpj)
        {
            return Params("@NumCli", numCli, "@RazaoCli", nome + " Ltda", "@NReduzCli", nome, "@CodCondPgto", 2, "@CodVend1", codVend,
                "@DDDTel1Cli", "11", "@Tel1Cli", "5555-0000", "@TipoCli", "J", "@CGCCPFCli", cnpj, "@LogrEnd", "Rua A", "@NumEnd", "10",
                "@ComplEnd", "", "@BairroEnd", "Centro", "@CidadeEnd", "Santos", "@CodUF", "SP", "@CEP", "11000-000", "@FlagAtivoCli", 1,
                "@CodEmpr", 804, "@DtHrCadCli", new DateTime(2024, 2, 3, 4, 5, 6), "@ObsCli", "obs", "@IECli", "123", "@EmailNFeCli", "nfe@x.com",
                "@NumApp", numCli * 10);
        }

        [Fact]
        public void ClienteDAO_InsereEditaELista()
        {
            Executar("DELETE FROM cliente WHERE CodEmpr = 804; DELETE FROM funcionario WHERE CodEmpr = 804");
            int vendedor = Executar("INSERT INTO funcionario(NomeFunc, CodUsu, CodEmpr) VALUES('Vendedor 804', 0, 804); SELECT LAST_INSERT_ID()");
            var dao = new ClienteDAO();
            Assert.True(dao.InserirCliente(Cliente(41, "Beta", vendedor, "804-1"), Conf()));
            // Seller -804 matches no funcionario row, which the CNPJ check at the end relies on.
            Assert.True(dao.InserirCliente(Cliente(42, "Alfa", -804, "804-2"), Conf()));

            List<ClienteDTO> todos = dao.RetornarTodosClientes(Params("@CodEmpr", 804, "@FlagAtivoCli", 1), Conf());
            Assert.Equal(new[] { "Alfa", "Beta" }, todos.Select(c => c.NReduzCli));
            ClienteDTO beta = todos[1];
            Assert.Equal((41, vendedor, 2, "J", "804-1", 410, "Beta Ltda"), (beta.NumCli, beta.CodVend1, beta.CondPgto, beta.TipoCli, beta.CgcCpfCli, beta.NumApp, beta.RazaoCli));

            // CodVendedor adds the seller filter.
            var porVendedor = Conf();
            porVendedor.CodVendedor = true;
            Assert.Equal(new[] { "Beta" }, dao.RetornarTodosClientes(Params("@CodEmpr", 804, "@FlagAtivoCli", 1, "@CodVend", vendedor), porVendedor).Select(c => c.NReduzCli));

            List<ParamDTO> edicao = Cliente(41, "Beta Nova", vendedor, "804-1");
            // EditarCliente takes the same parameters as an insert plus @CodCli, the key read back
            // from the listing.
            edicao.AddRange(Params("@CodCli", beta.CodCli));
            Assert.True(dao.EditarCliente(edicao, Conf()));
            ClienteDTO editado = dao.RetornarCliente(Params("@CodEmpr", 804, "@FlagAtivoCli", 1, "@CodCli", beta.CodCli), Conf());
            Assert.Equal(("Beta Nova", "J", "Santos", 2), (editado.NReduzCli, editado.TipoCli, editado.CidadeEnd, editado.CondPgto));
            // Asking for this active client with FlagAtivoCli 0 is expected to yield an empty DTO
            // with CodCli 0, not null.
            Assert.Equal(0, dao.RetornarCliente(Params("@CodEmpr", 804, "@FlagAtivoCli", 0, "@CodCli", beta.CodCli), Conf()).CodCli);

            // RetornarUltimoNum gives the highest NumCli of the company, 42 here, and 0 for a
            // company with no clients.
            Assert.Equal(42, dao.RetornarUltimoNum(804, Conf()));
            Assert.Equal(0, dao.RetornarUltimoNum(-804, Conf()));
            Assert.Equal(new[] { "Vendedor 804" }, dao.RetornarQtdCnpj(Params("@CgcCpfCli", "804-1", "@CodEmpr", 804), Conf()).Select(c => c.NomeFunc));
            // Client 804-2's seller does not exist, yet one entry still comes back, with an empty
            // seller name.
            Assert.Equal(new[] { "" }, dao.RetornarQtdCnpj(Params("@CgcCpfCli", "804-2", "@CodEmpr", 804), Conf()).Select(c => c.NomeFunc));
        }

        [Fact]
        public void CondicaoPagamentoDAO_ListaAsAtivasDaEmpresa()
        {
            Executar("DELETE FROM condicaopgto WHERE CodEmpr = 805");
            // Only two of the three conditions are active, and the cash one has a NULL
            // ValorMinimo.
            Executar("INSERT INTO condicaopgto(DescrCondPgto, CodEmpr, ValorMinimo, AcrescFinanc, DesFinanc, FlagAtivoCondPgto) VALUES"
                + " ('A vista', 805, NULL, 0, 5, 1), ('30 dias', 805, 100.50, 2.5, 0, 1), ('Antiga', 805, 1, 1, 1, 0)");

            List<CondicaoPagamentoDTO> condicoes = new CondicaoPagamentoDAO().RetornarCondicoesPagamento(Params("@CodEmpr", 805, "@FlagAtivoCondPgto", 1), Conf());

            Assert.Equal(2, condicoes.Count);
            CondicaoPagamentoDTO trinta = condicoes.Single(c => c.DescrCondPgto == "30 dias");
            // Decimal columns read back as doubles, so 100.50 compares equal to 100.5, and the
            // NULL minimum checked below reads as 0.
            Assert.Equal((805, 100.5, 2.5, 0.0), (trinta.CodEmpr, trinta.ValorMinimo, trinta.AcrescFinanc, trinta.DesFinanc));
            Assert.Equal(0, condicoes.Single(c => c.DescrCondPgto == "A vista").ValorMinimo);
        }
    }
}
