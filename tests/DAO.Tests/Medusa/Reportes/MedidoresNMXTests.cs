/*
 * Checks the NMX meter DAO. It adds two meters, finds them by serial, log id and id, and lists all
 * meters and those without a measuring unit. It then updates a whole record and, separately, just
 * a meter's provider. Cleanup clears both the meter and measuring-unit tables in the B range.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class MedidoresNMXTests : IDisposable
    {
        const int B = 882300;

        public MedidoresNMXTests() => Dispose();

        public void Dispose()
        {
            Bd.Borra("[dbo].[MedidoresNMX]", "Id_Log", B, B + 99);
            Bd.Borra("[dbo].[Master_UnidadMedicion]", "Id_Logs", B, B + 99);
        }

        [Fact]
        public void AddsFindsUpdatesAndListsMetersWithoutMeasuringUnit()
        {
            DAOJ_MedidoresNMX dao = new DAOJ_MedidoresNMX();
            dao.agregar(new MJ_MedidoresNMX { Id = 7, Id_log = B + 1, Referencia = "R1", Medidor = "RPNMX-1", IdPrestadora = 4, UnidadTransmision = "UT1" });
            // Both meters are given Id 7, yet their ids differ afterwards, so the id is assigned
            // on insert.
            dao.agregar(new MJ_MedidoresNMX { Id = 7, Id_log = B + 2, Referencia = "R2", Medidor = "RPNMX-2" });

            MJ_MedidoresNMX a = dao.obtenerPorNoSerieMedidor("RPNMX-1");
            Assert.Equal((B + 1, "R1", 4, "UT1"), (a.Id_log, a.Referencia, a.IdPrestadora.Value, a.UnidadTransmision));
            MJ_MedidoresNMX b = dao.obtenerPorIdLog(B + 2);
            Assert.True(b.IdPrestadora == null && b.UnidadTransmision == null && b.Id != a.Id);
            Assert.Equal("RPNMX-2", dao.obtenePorId(b.Id).Medidor);
            Assert.Equal(2, dao.lista().Count(x => x.Id_log > B && x.Id_log < B + 99));
            // Other meters may have higher log ids, so the test checks only that the maximum is at
            // least the highest seeded one.
            Assert.True(dao.obtieneMaximo_IDLog() >= B + 2);

            // Giving B+1 a measuring unit on its log id leaves only B+2 in the list of meters
            // without one.
            Bd.Run("insert into [dbo].[Master_UnidadMedicion] (Id_UM, ID_Medidor, Id_Logs, FechaRegistro, FechaInicio, IdPrestadora) values (1, 1, @p0, '2031-01-01', '2031-01-01', 1)", B + 1);
            Assert.Equal(new[] { B + 2 }, dao.listaSinUnidaddeMedicion().Select(x => x.Id_log).Where(x => x > B && x < B + 99));

            b.Referencia = "R2b";
            b.IdPrestadora = 8;
            dao.actualizar(b);
            a.IdPrestadora = 9;
            // Only the provider of meter a is changed through this call.
            dao.actualizarIdPrestadora(a);
            Assert.Equal(("R2b", 8), (dao.obtenePorId(b.Id).Referencia, dao.obtenePorId(b.Id).IdPrestadora.Value));
            Assert.Equal(9, dao.obtenerPorIdLog(B + 1).IdPrestadora);
            // An unknown serial returns null.
            Assert.Null(dao.obtenerPorNoSerieMedidor("RPNMX-0"));
        }
    }
}
