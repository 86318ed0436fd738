/*
 * Runs the manager-flag data access class through inserts, lookup and list by id and by name, the
 * maximum id, position paging, an update and a delete. Flag ids 881200 to 881299 are cleared by
 * the constructor and again by Dispose, so each test has that range to itself.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class BanderaGestorTests : IDisposable
    {
        const int B = 881200;
        readonly IDAOJ_BanderaGestor dao = new DAOJ_BanderaGestor();

        public BanderaGestorTests() => Dispose();

        public void Dispose() => Bd.Borra("[dbo].[BanderasGestor]", "IdBandera", B, B + 99);

        [Fact]
        public void AddsReadsFindsByNamePagesUpdatesAndDeletesFlags()
        {
            dao.agregar(new MJ_BanderaGestor { Idbandera = B + 1, Fecha = new DateTime(2031, 2, 3, 8, 0, 0), Nombre = "RepCarga A" });
            dao.agregar(new MJ_BanderaGestor { Idbandera = B + 2, Fecha = new DateTime(2031, 2, 4), Nombre = "RepCarga B" });

            MJ_BanderaGestor a = dao.obtenerPorIdBandera(B + 1);
            // The flag was stored at 08:00 and reads back as midnight, so Fecha keeps only the
            // date.
            Assert.Equal((new DateTime(2031, 2, 3), "RepCarga A"), (a.Fecha, a.Nombre));
            Assert.Equal(B + 2, Assert.Single(dao.listaPorIdBandera(B + 2)).Idbandera);
            Assert.Equal(B + 2, Assert.Single(dao.listaPorNombre("RepCarga B")).Idbandera);
            // A null name matches no flag and gives an empty list, not an exception.
            Assert.Empty(dao.listaPorNombre(null));
            Assert.Contains(dao.lista(), x => x.Idbandera == B + 1);
            Assert.True(dao.maximoIdBandera() >= B + 2);
            int antes = dao.lista().Count(x => x.Idbandera < B + 1);
            // Rows below B + 1 come first, so the next two positions (1-based) hold 881201 and
            // 881202.
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorIdBandera(antes + 1, antes + 2).Select(x => x.Idbandera));

            a.Nombre = "RepCarga C";
            dao.actualizar(a);
            Assert.Equal("RepCarga C", dao.obtenerPorIdBandera(B + 1).Nombre);

            dao.eliminarPorIdBandera(B + 1);
            Assert.Null(dao.obtenerPorIdBandera(B + 1));
            Assert.Empty(dao.listaPorIdBandera(B + 1));
        }
    }
}
