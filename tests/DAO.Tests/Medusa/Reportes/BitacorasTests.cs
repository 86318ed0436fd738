/*
 * Checks the two log DAOs against a live database: the access log, read back by a range of days,
 * and the file log, taken through add, lookup, paging, update and delete. Every seeded row has a
 * name starting with "rep8-". The constructor and Dispose both delete that prefix, so rows left by
 * an aborted run are cleared before seeding. Assertions filter results to the prefix because the
 * tables are shared with other data.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class BitacorasTests : IDisposable
    {
        /// <summary>
        /// Cleaning first means a failed earlier run cannot leave duplicate rows that break the
        /// counts below.
        /// </summary>
        public BitacorasTests() => Dispose();

        public void Dispose()
        {
            Bd.Run("delete from [dbo].[BitacoraArchivos] where NombreArchivo like 'rep8-%'");
            // The access log lives in the aspnetdb database, so the table is named with its
            // database.
            Bd.Run("delete from [aspnetdb].[dbo].[BitacoraAcceso] where UserName like 'rep8-%'");
        }

        [Fact]
        public void AccessLogListsTheSessionsStartedWithinTheDays()
        {
            string alta = "insert into [aspnetdb].[dbo].[BitacoraAcceso] (UserName, TipoCierreSesion, Fecha_Cierre, Fecha_Inicio) values (@p0, @p1, @p2, @p3)";
            // rep8-b starts at 23:59 on the last day and is still expected, so the end date covers
            // that whole day. rep8-c starts one second into the next day and is expected to be
            // left out.
            Bd.Run(alta, "rep8-b", null, null, new DateTime(2031, 2, 2, 23, 59, 0));
            Bd.Run(alta, "rep8-a", "Manual", new DateTime(2031, 2, 1, 11, 0, 0), new DateTime(2031, 2, 1, 10, 0, 0));
            Bd.Run(alta, "rep8-c", "Manual", null, new DateTime(2031, 2, 3, 0, 0, 1));

            List<MJ_BitacoraAccesos> l = new DAOJ_BitacoraAccesos().CargaGrid(new DateTime(2031, 2, 1), new DateTime(2031, 2, 2))
                .Where(x => x.UserName.StartsWith("rep8-")).ToList();

            Assert.Equal(new[] { "rep8-a", "rep8-b" }, l.Select(x => x.UserName));
            Assert.Equal(("Manual", new DateTime(2031, 2, 1, 11, 0, 0)), (l[0].Tipo, l[0].FechaCierre.Value));
            // rep8-b was stored with a null close type and close date, and the model keeps both
            // null instead of filling in defaults.
            Assert.True(l[1].Tipo == null && l[1].FechaCierre == null);
        }

        [Fact]
        public void FileLogAddsReadsPagesUpdatesAndDeletesByName()
        {
            IDAOJ_BitacoraArchivos dao = new DAOJ_BitacoraArchivos();
            dao.agregar(new MJ_BitacoraArchivos { Nombrearchivo = "rep8-a.csv", Fechaarchivo = new DateTime(2031, 3, 1), Origen = "FTP", Resultadoproceso = "OK", Fechaproceso = new DateTime(2031, 3, 2) });
            // The apostrophe in the name checks that a quote in a file name is stored and found
            // intact. Result and process date are left unset.
            dao.agregar(new MJ_BitacoraArchivos { Nombrearchivo = "rep8-b'c.csv", Fechaarchivo = new DateTime(2031, 3, 1), Origen = "Correo" });

            MJ_BitacoraArchivos a = dao.obtenerPorNombreArchivo("rep8-a.csv");
            Assert.Equal(("FTP", "OK", new DateTime(2031, 3, 2)), (a.Origen, a.Resultadoproceso, a.Fechaproceso.Value));
            MJ_BitacoraArchivos b = Assert.Single(dao.listaPorNombreArchivo("rep8-b'c.csv"));
            Assert.True(b.Resultadoproceso == null && b.Fechaproceso == null);
            Assert.Equal(2, dao.lista().Count(x => x.Nombrearchivo.StartsWith("rep8-")));
            // antes counts the files whose names sort before rep8-a.csv, so rows antes+1 and
            // antes+2 of the 1-based page are the two seeded files. For example, with 40 earlier
            // names the page is rows 41 to 42. This relies on the pager ordering by file name.
            int antes = dao.lista().Count(x => string.CompareOrdinal(x.Nombrearchivo, "rep8-a.csv") < 0);
            Assert.Equal(new[] { "rep8-a.csv", "rep8-b'c.csv" }, dao.listaPorNombreArchivo(antes + 1, antes + 2).Select(x => x.Nombrearchivo));

            b.Resultadoproceso = "Error";
            b.Fechaproceso = new DateTime(2031, 3, 5);
            dao.actualizar(b);
            Assert.Equal("Error", dao.obtenerPorNombreArchivo("rep8-b'c.csv").Resultadoproceso);

            dao.eliminarPorNombreArchivo("rep8-a.csv");
            // A lookup of a deleted name returns null rather than throwing.
            Assert.Null(dao.obtenerPorNombreArchivo("rep8-a.csv"));
        }
    }
}
