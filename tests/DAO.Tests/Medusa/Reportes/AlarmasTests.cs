/*
 * Runs the alarm data access class through inserts, filters by day, type and logger, position
 * paging, an update and a delete. Every row uses an Id_Logs value from 881300 to 881399. That
 * range is cleared before and after each test, so assertions filter on x > B to ignore other data.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class AlarmasTests : IDisposable
    {
        const int B = 881300;
        static readonly DateTime Dia = new DateTime(2031, 1, 15);
        readonly DAOJ_Alarmas dao = new DAOJ_Alarmas();

        /// <summary>
        /// The constructor calls Dispose so each test starts with the range already empty. xUnit
        /// creates a new instance for each test and disposes it afterwards.
        /// </summary>
        public AlarmasTests() => Dispose();

        /// <summary>
        /// The range starts at B itself, so no row can sit between the counted rows and B + 1.
        /// </summary>
        public void Dispose() => Bd.Borra("[dbo].[Alarmas]", "Id_Logs", B, B + 99);

        [Fact]
        public void AddsReadsFiltersByDayAndTypeUpdatesAndDeletesAlarms()
        {
            dao.agregar(new MJ_Alarmas { Id_Logs = B + 1, Fecha_Hora = Dia, Tipo = "NL", Fecha_Ap = Dia, Id_Falla = 4, Id_Evento = 9, Estatus = false });
            dao.agregar(new MJ_Alarmas { Id_Logs = B + 2, Fecha_Hora = Dia, Tipo = "N", Fecha_Ap = Dia });

            MJ_Alarmas a = dao.obtenerPorID_LOGS(B + 1);
            // The second tuple item is Dia itself; the alarm type must also read back as a short.
            Assert.Equal(("NL", Dia, (short)4, 9, false), (a.Tipo, a.Fecha_Ap.Value, a.Id_Falla.Value, a.Id_Evento.Value, a.Estatus.Value));
            MJ_Alarmas b = Assert.Single(dao.listaPorID_LOGS(B + 2));
            Assert.True(b.Tipo == "N" && b.Id_Falla == null && b.Id_Evento == null && b.Estatus == null);
            Assert.Equal("N", dao.lista().Single(x => x.Id_Logs == B + 2).Tipo);
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorFecha(Dia).Select(x => x.Id_Logs).Where(x => x > B).OrderBy(x => x));
            Assert.Equal(B + 1, Assert.Single(dao.listaPorTipoFecha("NL", Dia), x => x.Id_Logs > B).Id_Logs);
            Assert.Equal(B + 2, Assert.Single(dao.listaPorTipoFecha("N", Dia), x => x.Id_Logs > B).Id_Logs);
            Assert.Single(dao.listaPorId_logsFecha(B + 2, Dia));
            Assert.Empty(dao.listaPorId_logsFecha(B + 2, Dia.AddDays(1)));
            int antes = dao.lista().Count(x => x.Id_Logs < B + 1);
            // Paging uses 1-based, inclusive row positions in Id_Logs order. With 40 lower rows,
            // positions 41 and 42 hold 881301 and 881302.
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorID_LOGS(antes + 1, antes + 2).Select(x => x.Id_Logs));

            a.Estatus = true;
            // The apostrophe checks that the updated type is stored and read back unchanged.
            a.Tipo = "NL'X";
            dao.actualizar(a);
            Assert.Equal(("NL'X", true), (dao.obtenerPorID_LOGS(B + 1).Tipo, dao.obtenerPorID_LOGS(B + 1).Estatus.Value));

            dao.eliminarPorID_LOGS(B + 1);
            Assert.Null(dao.obtenerPorID_LOGS(B + 1));
        }
    }
}
