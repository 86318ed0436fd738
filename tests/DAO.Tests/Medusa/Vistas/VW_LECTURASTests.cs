/*
 * Inserts rows into the readings view, where each row carries the previous and next readings and
 * the consumption. The test checks them through the list, by-log and single readers, and after the
 * final delete confirms that the log no longer returns rows.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class VW_LECTURASTests
    {
        private const int B = 7100;
        private const string T = "[dbo].[VW_LECTURAS]";

        [Fact]
        public void LeeLecturasConAnteriorPosteriorYConsumo()
        {
            var dao = new DAOJV_VW_LECTURAS();
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            // Consumption is the reading minus the previous one: 120 - 100 = 20 for B+1, and 9 - 7
            // = 2 for the second row of B+2. The first row of B+2 has no previous reading and so
            // no consumption.
            Vista.Insertar(T,
                new { Id_Logs = B + 1, Fecha_Hora = new DateTime(2071, 1, 5, 10, 30, 0), Lectura = 120, Fecha_Ant = new DateTime(2071, 1, 4), Lectura_Ant = 100, Consumo = 20, Fecha_Pos = (DateTime?)null, Lectura_Pos = (int?)null },
                new { Id_Logs = B + 2, Fecha_Hora = new DateTime(2071, 1, 5), Lectura = 7, Fecha_Ant = (DateTime?)null, Lectura_Ant = (int?)null, Consumo = (int?)null, Fecha_Pos = new DateTime(2071, 1, 6), Lectura_Pos = 9 },
                new { Id_Logs = B + 2, Fecha_Hora = new DateTime(2071, 1, 6), Lectura = 9, Fecha_Ant = new DateTime(2071, 1, 5), Lectura_Ant = 7, Consumo = 2, Fecha_Pos = (DateTime?)null, Lectura_Pos = (int?)null });

            Vista.PorClave(dao.lista, dao.listaPorId_Logs, dao.listaPorId_Logs, dao.obtenerPorId_Logs, x => x.Id_logs, B + 1, B + 2);

            MJV_VW_LECTURAS uno = dao.obtenerPorId_Logs(B + 1);
            // The time of day survives the round trip.
            Assert.Equal(new DateTime(2071, 1, 5, 10, 30, 0), uno.Fecha_hora);
            Assert.Equal(new int?[] { 120, 100, 20 }, new[] { uno.Lectura, uno.Lectura_ant, uno.Consumo });
            Assert.Equal(new DateTime(2071, 1, 4), uno.Fecha_ant);
            Assert.Null(uno.Fecha_pos);
            Assert.Null(uno.Lectura_pos);
            // Ordering by time puts the reading with no predecessor first.
            Assert.Equal(new int?[] { null, 2 }, dao.listaPorId_Logs(B + 2).OrderBy(x => x.Fecha_hora).Select(x => x.Consumo));

            Vista.Borrar(T, "Id_Logs", B, B + 99);
            Assert.Empty(dao.listaPorId_Logs(B + 1));
        }
    }
}
