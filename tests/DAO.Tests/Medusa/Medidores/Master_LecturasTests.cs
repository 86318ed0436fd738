/*
 * Stores readings for test log ids and checks the lists and lookups by log, by log and date, and
 * by date range, then updates and deletes by log and date. Dates are expected back without their
 * time of day. Both single-row lookups give null when they match no row or more than one.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_LecturasTests
    {
        private const int L1 = 6201, L2 = 6202;
        private readonly DAOJ_Master_Lecturas dao = new DAOJ_Master_Lecturas();

        private void Agrega(int log, int dia, int? lectura)
        {
            dao.agregar(new MJ_Master_Lecturas { Id_logs = log, Fecha_hora = new DateTime(2061, 3, dia, 10, 15, 0), Lectura = lectura });
        }

        [Fact]
        public void AltaListasPorLogYFechasActualizacionYBaja()
        {
            // Clears both logs first, so readings left by a failed run don't change the counts.
            dao.eliminarPorId_Logs(L1);
            dao.eliminarPorId_Logs(L2);
            Agrega(L1, 1, 10);
            Agrega(L1, 2, null);
            Agrega(L1, 5, 30);
            Agrega(L2, 1, 7);

            Assert.Equal(3, dao.listaPorId_Logs(L1).Count);
            Assert.Equal(4, dao.lista().Count(x => x.Id_logs == L1 || x.Id_logs == L2));
            // The two-number overload is a page window, here positions 1 to 2.
            Assert.Equal(2, dao.listaPorId_Logs(1, 2).Count);
            MJ_Master_Lecturas sola = dao.obtenerPorId_Logs(L2);
            Assert.Equal(7, sola.Lectura);
            // The reading was stored at 10:15 and is expected back as the date alone.
            Assert.Equal(new DateTime(2061, 3, 1), sola.Fecha_hora);
            // A lookup at 23:00 still finds the day's 10:15 reading, whose value is null.
            Assert.Null(dao.obtenerPorIdlogFecha(L1, new DateTime(2061, 3, 2, 23, 0, 0)).Lectura);
            Assert.Equal(new[] { 10, (int?)null },
                dao.listaDeLecturasPorIdLogEntreFechas(L1, new DateTime(2061, 3, 1), new DateTime(2061, 3, 2)).OrderBy(x => x.Fecha_hora).Select(x => x.Lectura));

            // Updates the day-2 reading by log and date; the day-5 reading keeps 30.
            dao.actualizarPorIdLogFecha(new MJ_Master_Lecturas { Id_logs = L1, Fecha_hora = new DateTime(2061, 3, 2), Lectura = 20 });
            Assert.Equal(20, dao.obtenerPorIdlogFecha(L1, new DateTime(2061, 3, 2)).Lectura);
            Assert.Equal(30, dao.obtenerPorIdlogFecha(L1, new DateTime(2061, 3, 5)).Lectura);
            // actualizar changes the single L2 reading to 99.
            dao.actualizar(new MJ_Master_Lecturas { Id_logs = L2, Fecha_hora = new DateTime(2061, 3, 1), Lectura = 99 });
            Assert.Equal(99, dao.obtenerPorId_Logs(L2).Lectura);

            dao.eliminarPorIdLogFecha(L1, new DateTime(2061, 3, 1));
            // After the day-1 reading is removed, only 20 and 30 remain; Lectura.Value relies on
            // neither being null.
            Assert.Equal(new[] { 20, 30 }, dao.listaPorId_Logs(L1).Select(x => x.Lectura.Value).OrderBy(x => x));
            dao.eliminarPorId_Logs(L1);
            dao.eliminarPorId_Logs(L2);
            Assert.Empty(dao.listaPorId_Logs(L1));
        }

        [Fact]
        public void ObtenerDaNuloSinLecturaOConVarias()
        {
            const int L3 = 6203;
            dao.eliminarPorId_Logs(L3);
            Assert.Null(dao.obtenerPorId_Logs(L3));
            Assert.Null(dao.obtenerPorIdlogFecha(L3, new DateTime(2061, 4, 1)));
            // Two readings on the same day for one log make both lookups ambiguous, and each gives
            // null.
            Agrega(L3, 1, 1);
            Agrega(L3, 1, 2);
            Assert.Null(dao.obtenerPorId_Logs(L3));
            Assert.Null(dao.obtenerPorIdlogFecha(L3, new DateTime(2061, 3, 1)));
            dao.eliminarPorId_Logs(L3);
        }
    }
}
