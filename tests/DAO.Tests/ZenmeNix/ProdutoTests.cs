/*
 * Tests the warehouse, category, stock and product DAOs on MariaDB, each test in its own company.
 * Limpar clears a company's rows, and Produto inserts a product with its stock balances through
 * raw SQL. The DAOs are then called with Params and a ConfiguracaoDTO whose fields, such as
 * TemParametroCliente, FlagEstoqueStatus, CodEmpr and Produto, change which rows come back.
 */
using ZenmeNix.DAO;
using ZenmeNix.DTO;
using Xunit;
using static DAO.Tests.ZenmeNix.MariaDb;

namespace DAO.Tests.ZenmeNix
{
    /// <summary>
    /// AlmoxarifadoDAO, CategoriaProdutoDAO, EstoqueDAO, ProdutoDAO (companies 806-809).
    /// </summary>
    public class ProdutoTests
    {
        /// <summary>
        /// Inserts a product with fixed price, unit, ICMS and weights, a NULL IPI and minimum
        /// stock, and a barcode of "789" plus its number. saldos holds semicolon-separated triples
        /// of physical, available and reserved balance, each becoming an estoquesaldo row in the
        /// product's output warehouse: "1, 1, 0;2, 2, 0" gives two rows and "" gives none.
        /// </summary>
        private static int Produto(int empresa, int num, string nome, int categoria, int ativo, int almox, string saldos)
        {
            int cod = Executar("INSERT INTO produto(NumProd, NomProd, PrecoPadrao, UnidMedida, PercIcms, PercIpi, PesoLiqProd, PesoBrutoProd, CodAlmSaida, CodCatProd, CodBarProd, QtdMinEstoque, CodEmpr, FlagAtivoProd)"
                + $" VALUES({num}, '{nome}', 9.90, 'UN', 18, NULL, 1.5, 2, {almox}, {categoria}, '789{num}', NULL, {empresa}, {ativo}); SELECT LAST_INSERT_ID()");
            foreach (string saldo in saldos.Split(';', StringSplitOptions.RemoveEmptyEntries))
                Executar($"INSERT INTO estoquesaldo(CodProd, CodAlm, saldoFisico, saldoDisp, saldoReserv) VALUES({cod}, {almox}, {saldo})");
            return cod;
        }

        /// <summary>
        /// Child rows go first: balances before products and order items before orders, each found
        /// through the parent's company.
        /// </summary>
        private static void Limpar(int empresa)
        {
            Executar($"DELETE FROM estoquesaldo WHERE CodProd IN (SELECT CodProd FROM produto WHERE CodEmpr = {empresa}); DELETE FROM produto WHERE CodEmpr = {empresa};"
                + $" DELETE FROM almoxarifado WHERE CodEmpr = {empresa}; DELETE FROM catproduto WHERE CodEmpr = {empresa};"
                + $" DELETE FROM pedidovendaitem WHERE CodPed IN (SELECT CodPed FROM pedidovenda WHERE CodEmpr = {empresa}); DELETE FROM pedidovenda WHERE CodEmpr = {empresa}");
        }

        [Fact]
        public void AlmoxarifadoDAO_ListaOsAtivosDaEmpresa()
        {
            Limpar(806);
            // Fechado is inactive and Outra belongs to company 8060, so only Central and Loja
            // should be listed.
            Executar("INSERT INTO almoxarifado(NomeAlm, CodEmpr, FlagAtivoAlm) VALUES('Central', 806, 1), ('Loja', 806, 1), ('Fechado', 806, 0), ('Outra', 8060, 1)");

            List<AlmoxarifadoDTO> almox = new AlmoxarifadoDAO().RetornarAlmoxarifados(Params("@CodEmpr", 806), Conf());

            Assert.Equal(new[] { "Central", "Loja" }, almox.Select(a => a.NomeAlm).OrderBy(n => n));
            Assert.All(almox, a => Assert.True(a.CodAlm > 0));
        }

        [Fact]
        public void CategoriaProdutoDAO_OrdenaPelosItensVendidos()
        {
            Limpar(807);
            int bebidas = Executar("INSERT INTO catproduto(NomeCatProd, CodEmpr, FlagAtivoCat) VALUES('Bebidas', 807, 1); SELECT LAST_INSERT_ID()");
            int doces = Executar("INSERT INTO catproduto(NomeCatProd, CodEmpr, FlagAtivoCat) VALUES('Doces', 807, 1); SELECT LAST_INSERT_ID()");
            Executar("INSERT INTO catproduto(NomeCatProd, CodEmpr, FlagAtivoCat) VALUES('Inativa', 807, 0)");
            int suco = Produto(807, 1, "Suco", bebidas, 1, 1, "");
            int bala = Produto(807, 2, "Bala", doces, 1, 1, "");
            // Client 1 buys two juices and a candy in a closed order (status 2); client 2 buys two candies; an open order (status 1) is not counted.
            foreach (var (cliente, status, produtos) in new[] { (1, 2, new[] { suco, suco, bala }), (2, 2, new[] { bala, bala }), (2, 1, new[] { bala, bala, bala }) })
            {
                // Client codes 1 and 2 are written straight into the orders, with no cliente rows
                // behind them.
                int ped = Executar($"INSERT INTO pedidovenda(CodCli, CodStatus, CodEmpr) VALUES({cliente}, {status}, 807); SELECT LAST_INSERT_ID()");
                foreach (int prod in produtos)
                    Executar($"INSERT INTO pedidovendaitem(CodProd, CodPed) VALUES({prod}, {ped})");
            }

            var dao = new CategoriaProdutoDAO();
            List<CategoriaProdutoDTO> todas = dao.RetornarCategoriaProduto(Params("@CodEmpr", 807), Conf());
            // The closed orders hold 3 candies and 2 juices, so Doces comes first with 3 and
            // Bebidas second with 2; the open order's 3 candies and the inactive category are left
            // out.
            Assert.Equal(new[] { ("Doces", 3), ("Bebidas", 2) }, todas.Select(c => (c.NomeCatProd, c.TotalCategoriaProduto)));
            Assert.Equal(doces, todas[0].CodCatProd);

            var doCliente = Conf();
            // TemParametroCliente makes the query use @CodCli; client 1's closed order alone gives
            // Bebidas 2 ahead of Doces 1.
            doCliente.TemParametroCliente = true;
            List<CategoriaProdutoDTO> cliente1 = dao.RetornarCategoriaProduto(Params("@CodEmpr", 807, "@CodCli", 1), doCliente);
            Assert.Equal(new[] { ("Bebidas", 2), ("Doces", 1) }, cliente1.Select(c => (c.NomeCatProd, c.TotalCategoriaProduto)));
        }

        [Fact]
        public void EstoqueDAO_FiltraSaldosEAtualiza()
        {
            Limpar(808);
            int alm = Executar("INSERT INTO almoxarifado(NomeAlm, CodEmpr, FlagAtivoAlm) VALUES('Deposito 808', 808, 1); SELECT LAST_INSERT_ID()");
            // Three products in the one warehouse give four balance rows: com with 10, 8, 2, sem
            // with zeros, and dois with two rows.
            int com = Produto(808, 1, "Com saldo", 1, 1, alm, "10, 8, 2");
            int sem = Produto(808, 2, "Sem saldo", 1, 1, alm, "0, 0, 0");
            int dois = Produto(808, 3, "Dois saldos", 1, 1, alm, "1, 1, 0;2, 2, 0");

            var dao = new EstoqueDAO();
            var conf = Conf();
            // The configuration carries a company and a product besides the parameters; with
            // CodEmpr 808 and status 0, all four rows come back.
            conf.Produto = new ProdutoDTO();
            conf.CodEmpr = 808;
            Assert.Equal(4, dao.RetornarDadosEstoqueProduto(Params("@CodEmpr", 808), conf).Count);
            // Status 1 keeps the three rows with balances above zero, dropping sem; status 2 keeps
            // only sem.
            conf.FlagEstoqueStatus = 1;
            EstoqueDTO positivo = Assert.Single(dao.RetornarDadosEstoqueProduto(Params("@CodEmpr", 808), conf), e => e.Produto.CodProd == com);
            // Physical maps to SaldoAtual, available to SaldoDisponivel and reserved to
            // SaldoReservado, and the warehouse name is joined in.
            Assert.Equal((10.0, 8.0, 2.0, alm, "Deposito 808"), (positivo.SaldoAtual, positivo.SaldoDisponivel, positivo.SaldoReservado, positivo.Almoxarifado.CodAlm, positivo.Almoxarifado.NomeAlm));
            Assert.Equal(3, dao.RetornarDadosEstoqueProduto(Params("@CodEmpr", 808), conf).Count);
            conf.FlagEstoqueStatus = 2;
            Assert.Equal(new[] { sem }, dao.RetornarDadosEstoqueProduto(Params("@CodEmpr", 808), conf).Select(e => e.Produto.CodProd));
            conf.FlagEstoqueStatus = 0;
            conf.CodEmpr = 0;
            // With CodEmpr 0 and status 0, the product code picks out dois, whose two balance rows
            // both come back.
            conf.Produto.CodProd = dois;
            Assert.Equal(2, dao.RetornarDadosEstoqueProduto(Params("@CodProd", dois), conf).Count);

            var atualizar = Conf();
            dao.AtualizarDadosEstoque(Params("@SaldoDisp", 5, "@SaldoReserv", 5, "@CodProd", com), atualizar);
            Assert.Null(atualizar.Erro);
            // com has a single balance row, so the update succeeds, leaves Erro null and sets
            // saldoDisp to 5.
            Assert.Equal(5, Executar($"SELECT saldoDisp FROM estoquesaldo WHERE CodProd = {com}"));
            // Not exactly one row: no balance changes, and the error is reported in Erro.
            dao.AtualizarDadosEstoque(Params("@SaldoDisp", 5, "@SaldoReserv", 5, "@CodProd", dois), atualizar);
            Assert.Equal("Ocorreu um erro ao atualizar o estoque.", atualizar.Erro);
            // dois keeps its available balances 1 and 2, summing to 3.
            Assert.Equal(3, Executar($"SELECT SUM(saldoDisp) FROM estoquesaldo WHERE CodProd = {dois}"));
        }

        [Fact]
        public void ProdutoDAO_RetornaProdutosEProduto()
        {
            // Categories 91 and 92 and warehouse 3 exist here only as codes, with no rows behind
            // them.
            Limpar(809);
            int cafe = Produto(809, 11, "Cafe", 91, 1, 3, "7, 6, 1");
            int cha = Produto(809, 12, "Cha", 92, 1, 3, "4, 4, 0");
            int velho = Produto(809, 13, "Velho", 91, 0, 3, "1, 1, 0");
            Produto(809, 14, "Sem estoque", 91, 1, 3, "");

            var dao = new ProdutoDAO();
            List<ProdutoDTO> produtos = dao.RetornarProdutos(Params("@CodEmpr", 809), Conf());
            // Velho is inactive and Sem estoque has no balance row, so only Cafe and Cha are
            // listed.
            Assert.Equal(new[] { cafe, cha }, produtos.Select(p => p.CodProd).OrderBy(c => c));
            ProdutoDTO p1 = produtos.Single(p => p.CodProd == cafe);
            // The NULL IPI and minimum stock read as 0, and Estoque.SaldoDisponivel is the 6
            // available from the "7, 6, 1" balance.
            Assert.Equal((11, "Cafe", "UN", 18.0, 0.0, 1.5, 2.0, 9.9, 3, 91, "78911", 6.0, 0.0),
                (p1.NumProd, p1.NomProd, p1.UnidadeMedida, p1.PercIcms, p1.PercIpi, p1.PesoLiquido, p1.PesoBruto, p1.PrecoPadrao, p1.CodAlmSaida, p1.CodCatProd, p1.CodBarProd, p1.Estoque.SaldoDisponivel, p1.QtdMinEstoque));
            Assert.Equal(new[] { cha }, dao.RetornarProdutos(Params("@CodEmpr", 809, "@CodCatProd", 92), Conf()).Select(p => p.CodProd));

            // The single-product lookup still returns the inactive Velho, with its available
            // balance of 1.
            ProdutoDTO inativo = dao.RetornarProduto(Params("@CodEmpr", 809, "@CodProd", velho), Conf());
            Assert.Equal(("Velho", 1.0), (inativo.NomProd, inativo.Estoque.SaldoDisponivel));
            // The same product code under another company returns an empty DTO with CodProd 0.
            Assert.Equal(0, dao.RetornarProduto(Params("@CodEmpr", 8090, "@CodProd", velho), Conf()).CodProd);
        }
    }
}
