/*
 * Runs the historical-meter data access class through a full cycle against the database. It adds
 * rows for meter ids 6601 and 6602, checks the list, lookup and paging calls, updates one row, and
 * then deletes both ids. Counts and single-row lookups assume these are the only rows under those
 * two ids.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_MedidoresHistoricosTests
    {
        private const int M1 = 6601, M2 = 6602;
        private readonly DAOJ_Master_MedidoresHistoricos dao = new DAOJ_Master_MedidoresHistoricos();

        /// <summary>
        /// Builds one history row. When tipo is null, Fechainstalacion is also left null, which
        /// gives the 6602 row its all-null optional fields.
        /// </summary>
        private static MJ_Master_MedidoresHistoricos H(int id, int estatus, string serie, int? tipo)
        {
            return new MJ_Master_MedidoresHistoricos { Id_medidor = id, Id_estatus = estatus, Serie_medidor = serie, Idtipomedidor = tipo,
                Fechainstalacion = tipo == null ? (DateTime?)null : new DateTime(2061, 1, 5, 16, 0, 0),
                Fechainiciooperaciones = new DateTime(2061, 1, 6), Fecharegistro = new DateTime(2061, 1, 7) };
        }

        [Fact]
        public void AltaListasPorMedidorActualizacionYBaja()
        {
            // Deleting first clears rows left behind by an earlier run that failed before reaching
            // its own deletes.
            dao.eliminarPorID_Medidor(M1);
            dao.eliminarPorID_Medidor(M2);
            dao.agregar(H(M1, 1, "H1", 1));
            dao.agregar(H(M1, 2, "H1", 1));
            dao.agregar(H(M2, 1, null, null));

            Assert.Equal(3, dao.lista().Count(x => x.Id_medidor == M1 || x.Id_medidor == M2));
            Assert.Equal(new[] { 1, 2 }, dao.listaPorID_Medidor(M1).Select(x => x.Id_estatus).OrderBy(x => x));
            // The row is stored at 16:00 but reads back as 2061-01-05 at midnight, so the install
            // date keeps only its date part.
            Assert.Equal(new DateTime(2061, 1, 5), dao.listaPorID_Medidor(M1)[0].Fechainstalacion);
            Assert.Equal(2, dao.listaPorID_Medidor(1, 2).Count);
            MJ_Master_MedidoresHistoricos dos = dao.obtenerPorID_Medidor(M2);
            Assert.Null(dos.Serie_medidor);
            Assert.Null(dos.Idtipomedidor);
            Assert.Null(dos.Fechainstalacion);
            Assert.Null(dos.Diametromedidor);
            // Meter 6601 holds two rows (status 1 and 2), so the single-row lookup returns null
            // rather than choosing one. The absent id 6699 also gives null.
            Assert.Null(dao.obtenerPorID_Medidor(M1));
            Assert.Null(dao.obtenerPorID_Medidor(6699));

            dos.Serie_medidor = "H2";
            dos.Fecharetiro = new DateTime(2061, 2, 1);
            dao.actualizar(dos);
            dos = dao.obtenerPorID_Medidor(M2);
            Assert.Equal("H2", dos.Serie_medidor);
            Assert.Equal(new DateTime(2061, 2, 1), dos.Fecharetiro);

            dao.eliminarPorID_Medidor(M1);
            Assert.Empty(dao.listaPorID_Medidor(M1));
            dao.eliminarPorID_Medidor(M2);
            Assert.Null(dao.obtenerPorID_Medidor(M2));
        }
    }
}
