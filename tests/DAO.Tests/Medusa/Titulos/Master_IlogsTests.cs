/*
 * Covers the DAO for Master_Ilogs, whose Id_Logs is supplied by the caller. The test inserts three
 * rows with chosen ids, lists them, filters by status, looks one up and pages. It then runs a full
 * update, inserts a duplicate id and deletes. The range 5501 to 5509 is deleted before the test
 * and in finally, so an aborted run leaves nothing behind.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Titulos
{
    public class Master_IlogsTests
    {
        private const int Base = 5500; // Id_Logs 5501-5503

        [Fact]
        public void Ilogs_AgregaListaFiltraPaginaActualizaYElimina()
        {
            DAOJ_Master_Ilogs dao = new DAOJ_Master_Ilogs();
            Sql.Ejecuta("delete from Master_Ilogs where Id_Logs between @p0 and @p1", Base + 1, Base + 9);
            try
            {
                // Estatus is a char here, while listaporEstatus below takes the status as a
                // string.
                dao.agregar(new MJ_Master_Ilogs { Id_logs = Base + 1, Fecharegistro = new DateTime(2024, 3, 1), Estatus = 'q' });
                dao.agregar(new MJ_Master_Ilogs { Id_logs = Base + 2, Fecharegistro = new DateTime(2024, 3, 2), Estatus = 'r' });
                dao.agregar(new MJ_Master_Ilogs { Id_logs = Base + 3, Fecharegistro = new DateTime(2024, 3, 3), Estatus = 'q' });

                List<MJ_Master_Ilogs> mios = dao.lista().Where(l => l.Id_logs > Base && l.Id_logs < Base + 10).OrderBy(l => l.Id_logs).ToList();
                Assert.Equal(new[] { 'q', 'r', 'q' }, mios.Select(l => l.Estatus));
                Assert.Equal(new DateTime(2024, 3, 2), mios[1].Fecharegistro);
                // Rows outside the test range are dropped, since other rows may also have status
                // q.
                Assert.Equal(new[] { Base + 1, Base + 3 }, dao.listaporEstatus("q").Select(l => l.Id_logs).Where(i => i > Base && i < Base + 10).OrderBy(i => i));
                Assert.Equal('r', dao.obtenerPorId_Logs(Base + 2).Estatus);
                Assert.Null(dao.obtenerPorId_Logs(Base + 9));
                Assert.Single(dao.listaPorId_Logs(Base + 3));
                Assert.True(dao.ObtenerMaximoIdlogs() >= Base + 3);

                // Paging counts rows in Id_Logs order over the whole table.
                List<int> orden = dao.listaPorId_Logs(1, int.MaxValue).Select(l => l.Id_logs).OrderBy(i => i).ToList();
                int fila = orden.IndexOf(Base + 2) + 1;
                // With Base+2 at 1-based row fila, the inclusive rows fila to fila+1 hold Base+2
                // and Base+3. For example, at index 4, fila is 5 and rows 5 and 6 are read.
                Assert.Equal(new[] { Base + 2, Base + 3 }, dao.listaPorId_Logs(fila, fila + 1).Select(l => l.Id_logs).OrderBy(i => i));

                // The update is keyed by Id_Logs and replaces both the date and the status.
                dao.actualizar(new MJ_Master_Ilogs { Id_logs = Base + 2, Fecharegistro = new DateTime(2024, 4, 5), Estatus = 'q' });
                MJ_Master_Ilogs cambiado = dao.obtenerPorId_Logs(Base + 2);
                Assert.Equal(new DateTime(2024, 4, 5), cambiado.Fecharegistro);
                Assert.Equal('q', cambiado.Estatus);

                // Two rows with one Id_Logs: obtenerPorId_Logs gives null, the list gives both.
                dao.agregar(new MJ_Master_Ilogs { Id_logs = Base + 1, Fecharegistro = new DateTime(2024, 3, 9), Estatus = 'r' });
                Assert.Null(dao.obtenerPorId_Logs(Base + 1));
                Assert.Equal(2, dao.listaPorId_Logs(Base + 1).Count);

                dao.eliminarPorId_Logs(Base + 1);
                Assert.Empty(dao.listaPorId_Logs(Base + 1));
                // The delete goes by Id_Logs, so both duplicate rows go while Base+3 remains.
                Assert.NotNull(dao.obtenerPorId_Logs(Base + 3));
            }
            finally
            {
                Sql.Ejecuta("delete from Master_Ilogs where Id_Logs between @p0 and @p1", Base + 1, Base + 9);
            }
        }
    }
}
