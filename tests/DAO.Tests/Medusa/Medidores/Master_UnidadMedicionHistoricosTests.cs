/*
 * Runs the historical measuring-unit data access class through inserts, lists by unit, paging,
 * single lookups, an update and deletes, using unit ids 6901 and 6902. Unit 6901 gets two rows and
 * unit 6902 gets one, so both the "several rows" and "exactly one row" lookup cases are covered.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_UnidadMedicionHistoricosTests
    {
        private const int U1 = 6901, U2 = 6902;
        private readonly DAOJ_Master_UnidadMedicionHistoricos dao = new DAOJ_Master_UnidadMedicionHistoricos();

        private static MJ_Master_UnidadMedicionHistoricos H(int idum, int medidor, string usuario, int? cambio)
        {
            // Uses the unit id for both Idum and Id_um, and the meter id for Id_logs as well.
            return new MJ_Master_UnidadMedicionHistoricos { Idum = idum, Id_um = idum, Id_medidor = medidor, Id_logs = medidor, Fecharegistro = new DateTime(2061, 1, 1),
                Fechainicio = new DateTime(2061, 1, 2, 18, 0, 0), Usuariocambio = usuario, Idcambio = cambio };
        }

        [Fact]
        public void AltaListasPorUnidadActualizacionYBaja()
        {
            // Deleting at the start clears rows from a failed earlier run, since this test has no
            // finally block.
            dao.eliminarPorIdUM(U1);
            dao.eliminarPorIdUM(U2);
            dao.agregar(H(U1, 1, "a", 1));
            dao.agregar(H(U1, 2, "b", 2));
            dao.agregar(H(U2, 3, null, null));

            Assert.Equal(3, dao.lista().Count(x => x.Idum == U1 || x.Idum == U2));
            Assert.Equal(new[] { 1, 2 }, dao.listaPorIdUM(U1).Select(x => x.Id_medidor).OrderBy(x => x));
            Assert.Equal(2, dao.listaPorIdUM(1, 2).Count);
            MJ_Master_UnidadMedicionHistoricos dos = dao.obtenerPorIdUM(U2);
            // The row was stored at 18:00 on 2061-01-02 and reads back as midnight, so Fechainicio
            // keeps only the date.
            Assert.Equal(new DateTime(2061, 1, 2), dos.Fechainicio);
            Assert.Null(dos.Usuariocambio);
            Assert.Null(dos.Idcambio);
            Assert.Null(dos.Fechafin);
            // Unit 6901 has two rows, so the single lookup returns null. The unknown unit 6999
            // also returns null.
            Assert.Null(dao.obtenerPorIdUM(U1));
            Assert.Null(dao.obtenerPorIdUM(6999));

            dos.Usuariocambio = "c";
            dos.Fechafin = new DateTime(2061, 2, 2);
            dos.Idcambio = 9;
            dao.actualizar(dos);
            dos = dao.obtenerPorIdUM(U2);
            Assert.Equal("c", dos.Usuariocambio);
            Assert.Equal(new DateTime(2061, 2, 2), dos.Fechafin);
            Assert.Equal(9, dos.Idcambio);

            dao.eliminarPorIdUM(U1);
            Assert.Empty(dao.listaPorIdUM(U1));
            dao.eliminarPorIdUM(U2);
            Assert.Null(dao.obtenerPorIdUM(U2));
        }
    }
}
