/*
 * Round-trips the REPDA DAO, keyed by UNICO. It adds two records, reads them by key, from the full
 * list and through a page, then updates one and deletes the other. Rows with UNICO from B to B+99
 * are cleared before and after.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class REPDATests : IDisposable
    {
        const int B = 882400;
        readonly IDAOJ_REPDA dao = new DAOJ_REPDA();

        public REPDATests() => Dispose();

        public void Dispose() => Bd.Borra("[dbo].[REPDA]", "UNICO", B, B + 99);

        [Fact]
        public void AddsReadsPagesUpdatesAndDeletesRecords()
        {
            dao.agregar(new MJ_REPDA { Unico = B + 1, Titulo = "RP-T1", Titular = "Ana", Rfc = "AAA010101AAA", Estado = "Sonora", Lat_g = "29", Long_s = "10.5", Serie = "S-1", Foto_med = "m.jpg", Cegado = "N", Fecha_ced = "2031-01-15" });
            // The apostrophe in the holder and the differently formatted date are both read back
            // exactly as given, so Fecha_ced is kept as text.
            dao.agregar(new MJ_REPDA { Unico = B + 2, Titulo = "RP-T2", Titular = "O'Neil", Fecha_ced = "1/2/2031" });

            MJ_REPDA a = dao.obtenerPorUNICO(B + 1);
            Assert.Equal(("RP-T1", "Ana", "AAA010101AAA", "Sonora", "29", "10.5", "S-1", "m.jpg"), (a.Titulo, a.Titular, a.Rfc, a.Estado, a.Lat_g, a.Long_s, a.Serie, a.Foto_med));
            Assert.Equal(("N", "2031-01-15"), (a.Cegado, a.Fecha_ced));
            MJ_REPDA b = Assert.Single(dao.listaPorUNICO(B + 2));
            Assert.Equal(("O'Neil", "1/2/2031"), (b.Titular, b.Fecha_ced));
            // Fields left unset on the second record come back null.
            Assert.True(b.Rfc == null && b.Foto_med == null);
            Assert.Equal(2, dao.lista().Count(x => x.Unico > B && x.Unico < B + 99));
            // Rows antes+1 and antes+2 of the 1-based page are the seeded records when the page is
            // ordered by UNICO.
            int antes = dao.lista().Count(x => x.Unico < B + 1);
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorUNICO(antes + 1, antes + 2).Select(x => x.Unico));

            b.Municipio = "Hermosillo";
            b.Foto_med = "n.jpg";
            dao.actualizar(b);
            Assert.Equal(("Hermosillo", "n.jpg"), (dao.obtenerPorUNICO(B + 2).Municipio, dao.obtenerPorUNICO(B + 2).Foto_med));

            dao.eliminarPorUNICO(B + 1);
            Assert.Null(dao.obtenerPorUNICO(B + 1));
        }
    }
}
