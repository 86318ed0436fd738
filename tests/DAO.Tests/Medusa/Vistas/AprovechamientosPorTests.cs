/*
 * Fills each of the three use views with the same three rows, reads them back through the matching
 * data-access class and deletes them again by IdUM range. Each test clears its range first, so
 * rows left by an earlier failed run cannot inflate the counts.
 */
using DAO.DAOJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    /// <summary>The three views of uses by aquifer, state and basin office: each row's unit, log, change and coordinates.</summary>
    public class AprovechamientosPorTests
    {
        /// <summary>
        /// Base for every id in these tests. Cleanup covers IdUM from B to B+99.
        /// </summary>
        private const int B = 8000;

        /// <summary>
        /// Group B+1 gets one row with no change and one with change 5, and group B+2 gets one row
        /// with no change. The builders add the change to IdUM, giving 8010, 8015 and 8010.
        /// </summary>
        private static object[] Filas(Func<int, int?, object> fila) => new[] { fila(B + 1, null), fila(B + 1, 5), fila(B + 2, null) };

        [Fact]
        public void PorAcuifero()
        {
            const string T = "[dbo].[v_aprovechamientosPorAcuifero]";
            var dao = new DAOJV_V_AprovechamientosPorAcuifero();
            Vista.Borrar(T, "IdUM", B, B + 99);
            Vista.Insertar(T, Filas((g, c) => new { IdAcuifero = g, IdUM = B + 10 + (c ?? 0), Id_Logs = B + 20, IDCambio = c, Lat = 22.5f, Long = -102.25f }));

            // Ordering by change puts null before 5, so both rows of group B+1 are shown to come
            // back with their change ids.
            Assert.Equal(new int?[] { null, 5 }, dao.listaPorAcuifero(B + 1).OrderBy(x => x.IDCambio).Select(x => x.IDCambio));
            var uno = dao.listaPorAcuifero(B + 2).Single();
            // The inserted Long column is read through the Lon property.
            Assert.Equal((B + 10, B + 20, 22.5f, -102.25f), (uno.IdUM, uno.Id_logs, uno.Lat.Value, uno.Lon.Value));
            // The count of 3 means every inserted row comes back, including the two that share
            // IdUM 8010. Rows outside the test range are ignored.
            Assert.Equal(3, dao.lista().Count(x => x.IdUM > B && x.IdUM < B + 100));
            Assert.Empty(dao.listaPorAcuifero(B + 99));
            Vista.Borrar(T, "IdUM", B, B + 99);
        }

        [Fact]
        public void PorEstado()
        {
            const string T = "[dbo].[v_aprovechamientosPorEstado]";
            var dao = new DAOJV_V_AprovechamientosPorEstado();
            Vista.Borrar(T, "IdUM", B, B + 99);
            Vista.Insertar(T, Filas((g, c) => new { IdEdo = g, IdUM = B + 10 + (c ?? 0), Id_Logs = B + 20, IDCambio = c, Lat = 23.5f, Long = (float?)null }));

            Assert.Equal(new int?[] { null, 5 }, dao.listaPorEstado(B + 1).OrderBy(x => x.IDCambio).Select(x => x.IDCambio));
            var uno = dao.listaPorEstado(B + 2).Single();
            Assert.Equal((B + 10, B + 20, 23.5f), (uno.IdUM, uno.Id_logs, uno.Lat.Value));
            // Long was inserted as null here and stays null.
            Assert.Null(uno.Lon);
            Assert.Equal(3, dao.lista().Count(x => x.IdUM > B && x.IdUM < B + 100));
            Assert.Empty(dao.listaPorEstado(B + 99));
            Vista.Borrar(T, "IdUM", B, B + 99);
        }

        [Fact]
        public void PorOrganismoDeCuenca()
        {
            const string T = "[dbo].[v_aprovechamientosPorOC]";
            var dao = new DAOJV_V_AprovechamientosPorOC();
            Vista.Borrar(T, "IdUM", B, B + 99);
            Vista.Insertar(T, Filas((g, c) => new { IdOc = g, IdUM = B + 10 + (c ?? 0), Id_Logs = B + 20, IDCambio = c, Lat = 24.5f, Long = -104.5f }));

            Assert.Equal(new int?[] { null, 5 }, dao.listaPorIdOc(B + 1).OrderBy(x => x.Idcambio).Select(x => x.Idcambio));
            var uno = dao.listaPorIdOc(B + 2).Single();
            // In this view the group key is read back as Id_Oc and the change through Idcambio.
            Assert.Equal((B + 2, B + 10, B + 20, -104.5f), (uno.Id_Oc, uno.IdUM, uno.Id_Logs, uno.Lon.Value));
            Assert.Equal(3, dao.lista().Count(x => x.IdUM > B && x.IdUM < B + 100));
            Assert.Empty(dao.listaPorIdOc(B + 99));
            Vista.Borrar(T, "IdUM", B, B + 99);
        }
    }
}
