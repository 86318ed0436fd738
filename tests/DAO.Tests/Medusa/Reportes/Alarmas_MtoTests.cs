/*
 * Runs the maintenance-alarm data access class through inserts, lookup and list by event id, the
 * maximum id, position paging, an update and a delete. Event ids 881100 to 881199 are cleared
 * before and after each test. The second test shows that the single lookup refuses an event id
 * that sits on two rows.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class Alarmas_MtoTests : IDisposable
    {
        const int B = 881100;
        readonly IDAOJ_Alarmas_Mto dao = new DAOJ_Alarmas_Mto();

        /// <summary>
        /// The constructor calls Dispose so each test starts with the range already clear.
        /// </summary>
        public Alarmas_MtoTests() => Dispose();

        public void Dispose() => Bd.Borra("[dbo].[Alarmas_Mto]", "Id_evento", B, B + 99);

        /// <summary>
        /// Gives every alarm logger B and failure 3. A null diagnosis also leaves Fecha_Diag null.
        /// </summary>
        static MJ_Alarmas_Mto Alarma(int id, char tipo, string diagnostico) => new MJ_Alarmas_Mto
        {
            Id_evento = id, Id_Logs = B, Fecha_Ap = new DateTime(2031, 1, 10, 15, 30, 0), Tipo = tipo, Id_Falla = 3,
            Fecha_Diag = diagnostico == null ? null : new DateTime(2031, 1, 12), Diagnostico = diagnostico, Total_Eventos = 2,
        };

        [Fact]
        public void AddsReadsPagesUpdatesAndDeletesAlarms()
        {
            dao.agregar(Alarma(B + 1, 'F', "Sin senal"));
            dao.agregar(Alarma(B + 2, 'N', null));

            MJ_Alarmas_Mto a = dao.obtenerPorIdEvento(B + 1);
            // Fecha_Ap was stored at 15:30 and reads back as 2031-01-10 at midnight.
            Assert.Equal(('F', B, new DateTime(2031, 1, 10), 3, "Sin senal"), (a.Tipo, a.Id_Logs, a.Fecha_Ap, a.Id_Falla.Value, a.Diagnostico));
            MJ_Alarmas_Mto b = Assert.Single(dao.listaPorIdEvento(B + 2));
            Assert.Equal('N', b.Tipo);
            Assert.Null(b.Fecha_Diag);
            Assert.Null(b.Atendida);
            Assert.True(dao.maximoIdEvento() >= B + 2);
            int antes = dao.lista().Count(x => x.Id_evento < B + 1);
            // The counted lower rows put 881101 and 881102 at 1-based positions antes + 1 and
            // antes + 2.
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPaginadaPorIdEvento(antes + 1, antes + 2).Select(x => x.Id_evento));

            b.Solucion = "Cambio de tarjeta";
            b.Atendida = true;
            dao.actualizar(b);
            b = dao.obtenerPorIdEvento(B + 2);
            Assert.Equal(("Cambio de tarjeta", true), (b.Solucion, b.Atendida.Value));

            dao.eliminarPorIdEvento(B + 1);
            Assert.Null(dao.obtenerPorIdEvento(B + 1));
            Assert.Empty(dao.listaPorIdEvento(B + 1));
        }

        [Fact]
        public void AnIdOnTwoRowsGivesNoSingleAlarm()
        {
            // Both rows keep the same id. Dispose removes them after the test.
            dao.agregar(Alarma(B + 50, 'F', null));
            dao.agregar(Alarma(B + 50, 'N', null));

            Assert.Null(dao.obtenerPorIdEvento(B + 50));
            Assert.Equal(2, dao.listaPorIdEvento(B + 50).Count);
        }
    }
}
