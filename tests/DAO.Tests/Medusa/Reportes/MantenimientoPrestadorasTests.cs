/*
 * Round-trips the provider-maintenance DAO, keyed by measuring-unit id. It adds records for units
 * B+1 and B+2, the first with every optional field set and the second with none. It reads them by
 * unit, from the full list and through a page, then updates the second and deletes the first. Rows
 * for units B to B+99 are removed before and after.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class MantenimientoPrestadorasTests : IDisposable
    {
        const int B = 882200;
        readonly IDAOJ_MantenimientoPrestadoras dao = new DAOJ_MantenimientoPrestadoras();

        public MantenimientoPrestadorasTests() => Dispose();

        public void Dispose() => Bd.Borra("[dbo].[MantenimientoPrestadoras]", "IdUM", B, B + 99);

        [Fact]
        public void AddsReadsPagesUpdatesAndDeletesMaintenance()
        {
            dao.agregar(new MJ_MantenimientoPrestadoras { Idum = B + 1, Fechamantenimiento = new DateTime(2031, 7, 1), Tpo_evento = 2, Lectura_inicial = 10, Lectura_final = 20, Fecharegistro = new DateTime(2031, 7, 2), Idestatus = 1, Idprestadora = 5, Idvalidador = 6 });
            // The fields left unset here are expected back as null in the checks below.
            dao.agregar(new MJ_MantenimientoPrestadoras { Idum = B + 2, Fechamantenimiento = new DateTime(2031, 7, 3), Tpo_evento = 1, Fecharegistro = new DateTime(2031, 7, 3) });

            MJ_MantenimientoPrestadoras a = dao.obtenerPorIdUM(B + 1);
            Assert.Equal((new DateTime(2031, 7, 1), 2, 10, 20, new DateTime(2031, 7, 2), 1, 5, 6),
                (a.Fechamantenimiento, a.Tpo_evento, a.Lectura_inicial.Value, a.Lectura_final.Value, a.Fecharegistro, a.Idestatus.Value, a.Idprestadora.Value, a.Idvalidador.Value));
            MJ_MantenimientoPrestadoras b = Assert.Single(dao.listaPorIdUM(B + 2));
            Assert.True(b.Lectura_inicial == null && b.Lectura_final == null && b.Idestatus == null && b.Idprestadora == null && b.Idvalidador == null);
            Assert.Equal(2, dao.lista().Count(x => x.Idum > B && x.Idum < B + 99));
            // antes counts records with a unit id below B+1, so rows antes+1 and antes+2 of the
            // 1-based page are the two seeded ones. For example, 12 earlier records give rows 13
            // to 14. This relies on paging ordered by unit id.
            int antes = dao.lista().Count(x => x.Idum < B + 1);
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorIdUM(antes + 1, antes + 2).Select(x => x.Idum));

            b.Lectura_final = 99;
            b.Idestatus = 3;
            dao.actualizar(b);
            Assert.Equal((99, 3), (dao.obtenerPorIdUM(B + 2).Lectura_final.Value, dao.obtenerPorIdUM(B + 2).Idestatus.Value));

            dao.eliminarPorIdUM(B + 1);
            // A lookup after the delete returns null.
            Assert.Null(dao.obtenerPorIdUM(B + 1));
        }
    }
}
