/*
 * Tests the operation, sales-order and order-item DAOs on MariaDB, each test using its own company
 * or order code. Orders are inserted through the DAO from a fixed parameter set, then read back by
 * number, by app number and by seller. Nullable columns are expected back as 0 or
 * DateTime.MinValue.
 */
using ZenmeNix.DAO;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using Xunit;
using static DAO.Tests.ZenmeNix.MariaDb;

namespace DAO.Tests.ZenmeNix
{
    /// <summary>
    /// OperacaoDAO, PedidoVendaDAO, PedidoVendaItemDAO (companies 810-812).
    /// </summary>
    public class PedidoVendaTests
    {
        [Fact]
        public void OperacaoDAO_RetornaATesDaEmpresa()
        {
            Executar("DELETE FROM tes WHERE CodEmpr = 810");
            int venda = Executar("INSERT INTO tes(CodEmpr, TipoTes, DescrFinTes) VALUES(810, 'S', 'Venda'); SELECT LAST_INSERT_ID()");
            // These two rows differ from the first only in type or description, so the lookup must
            // match all three fields to return venda.
            Executar("INSERT INTO tes(CodEmpr, TipoTes, DescrFinTes) VALUES(810, 'E', 'Venda'), (810, 'S', 'Bonificacao')");

            var dao = new OperacaoDAO();
            Assert.Equal(venda, dao.RetornarTes(Params("@CodEmpr", 810, "@TipoTes", "S", "@DescrFinTes", "Venda"), Conf()));
            // No matching operation gives 0.
            Assert.Equal(0, dao.RetornarTes(Params("@CodEmpr", 810, "@TipoTes", "S", "@DescrFinTes", "Troca"), Conf()));
        }

        /// <summary>
        /// One order of company 811 with fixed amounts and a fixed registration date; the delivery
        /// date, carrier and update date are sent as null.
        /// </summary>
        private static List<ParamDTO> Pedido(int numPed, int numPedApp, int vendedor, int cliente)
        {
            return Params("@NumPed", numPed, "@CodCli", cliente, "@CodStatus", 1, "@CodCondPgto", 3, "@DtHrEntregPed", null,
                "@DtHrCadPed", new DateTime(2024, 5, 6, 7, 8, 9), "@CodFuncCadPed", vendedor, "@CodVend1", vendedor, "@SubTotalPed", 90.5m,
                "@TotalPed", 100.25m, "@VFretPed", 9.75m, "@ValOutrasDesp", 0m, "@CodEmpr", 811, "@CodTransp", null, "@ObsInterna", "urgente",
                "@CodTes", 4, "@NumPedApp", numPedApp, "@Imei", "zen10-imei", "@DtHrAtualizaPed", null);
        }

        [Fact]
        public void PedidoVendaDAO_InsereNumeraEListaPedidos()
        {
            Executar("DELETE FROM pedidovenda WHERE CodEmpr = 811; DELETE FROM cliente WHERE CodEmpr = 811");
            int cliente = Executar("INSERT INTO cliente(RazaoCli, NReduzCli, CodEmpr) VALUES('Mercado Sol Ltda', 'Mercado Sol', 811); SELECT LAST_INSERT_ID()");

            var dao = new PedidoVendaDAO();
            int primeiro = dao.InserirPedidoVenda(Pedido(70, 1, 81101, cliente), Conf());
            int segundo = dao.InserirPedidoVenda(Pedido(71, 2, 81101, cliente), Conf());
            // Order 72 belongs to another seller and reuses app number 1, so it is left out of
            // both the app-number count and the seller listing.
            dao.InserirPedidoVenda(Pedido(72, 1, 81102, cliente), Conf());
            Assert.True(primeiro > 0 && segundo > primeiro);
            // The value InserirPedidoVenda returns is the new row's CodPed.
            Assert.Equal(segundo, Executar("SELECT MAX(CodPed) FROM pedidovenda WHERE NumPed = 71 AND CodEmpr = 811"));
            // A failed insert (a parameter missing) reads as 0.
            Assert.Equal(0, dao.InserirPedidoVenda(Params("@CodEmpr", 811), Conf()));

            // RetonarNumPed returns 72, the highest order number in company 811.
            Assert.Equal(72, dao.RetonarNumPed(Params("@CodEmpr", 811), Conf()));
            var app = Params("@NumPedApp", 2, "@CodVend1", 81101, "@Imei", "zen10-imei", "@CodEmpr", 811);
            // Counting by app number, seller, IMEI and company finds order 71 alone; app number 3
            // was never used.
            Assert.Equal(1, dao.RetornarQtdPedidoVendaPorNumApp(app, Conf()));
            Assert.Equal(0, dao.RetornarQtdPedidoVendaPorNumApp(Params("@NumPedApp", 3, "@CodVend1", 81101, "@Imei", "zen10-imei", "@CodEmpr", 811), Conf()));

            List<PedidoVendaDTO> pedidos = dao.ListarPedidosDeVendas(Params("@CodVend1", 81101, "@CodEmpr", 811), Conf());
            Assert.Equal(new[] { primeiro, segundo }, pedidos.Select(p => p.CodPed).OrderBy(c => c));
            PedidoVendaDTO p71 = pedidos.Single(p => p.NumPed == 71);
            // Money values come back as doubles, and the null carrier reads as 0.
            Assert.Equal((cliente, 1, 3, 81101, 100.25, 90.5, 9.75, 0.0, 811, 0, "urgente", 4, 2, "zen10-imei"),
                (p71.CodCli, p71.CodStatus, p71.CodCondPgto, p71.CodVend1, p71.TotalPed, p71.SubTotalPed, p71.ValorFrete, p71.ValOutrasDesp, p71.CodEmpr, p71.CodTransp, p71.ObsInterna, p71.CodTes, p71.NumPedApp, p71.Imei));
            // The null delivery date reads as DateTime.MinValue, and the client's names are filled
            // in from the cliente row.
            Assert.Equal((new DateTime(2024, 5, 6, 7, 8, 9), DateTime.MinValue, "Mercado Sol", "Mercado Sol Ltda"), (p71.DtHrCadPed, p71.DtHrEntregaPed, p71.Cliente.NReduzCli, p71.Cliente.RazaoCli));
        }

        [Fact]
        public void PedidoVendaItemDAO_InsereItens()
        {
            // Here 812 is an order code, not a company, and this test makes no pedidovenda row for
            // it.
            Executar("DELETE FROM pedidovendaitem WHERE CodPed = 812");
            var dao = new PedidoVendaItemDAO();
            foreach (int prod in new[] { 1, 2 })
                Assert.True(dao.InserirPedidoVendaItem(Params("@CodProd", prod, "@CodPed", 812, "@CodAlmSaida", 1, "@QtdItem", 2.5m, "@PrecoItem", 4m,
                    "@SubTotalItem", 10m, "@TotalItem", 10m, "@CodTes", 4, "@NumPedApp", 9, "@Imei", "zen11", "@CodVend1", 5, "@DtHrAtualizaItem", DateTime.Now), Conf()));

            // Both items must be stored with quantity 2.5 and total 10.
            Assert.Equal(2, Executar("SELECT COUNT(*) FROM pedidovendaitem WHERE CodPed = 812 AND Qtditem = 2.5 AND TotalItem = 10"));
        }
    }
}
