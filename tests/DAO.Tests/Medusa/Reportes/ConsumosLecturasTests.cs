/*
 * Checks that the consumption DAO and the readings DAO both return a meter's readings in date
 * order, looked up by the meter's serial. B+1 has a measuring unit and an NMX meter. B+2 has only
 * an NMX meter and comes back empty, so both lookups need the unit row.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class ConsumosLecturasTests : IDisposable
    {
        const int B = 881700;

        public ConsumosLecturasTests()
        {
            Dispose();
            // @p0 fills the unit id, the meter id and the log id at once.
            string um = "insert into [dbo].[Master_UnidadMedicion] (Id_UM, ID_Medidor, Id_Logs, FechaRegistro, FechaInicio, IdPrestadora) values (@p0, @p0, @p0, '2031-01-01', '2031-01-01', 1)";
            string nmx = "insert into [dbo].[MedidoresNMX] (Id_Log, Referencia, Medidor) values (@p0, 'REF', @p1)";
            Bd.Run(um, B + 1);
            Bd.Run(nmx, B + 1, "RPCON-1");
            Bd.Run(nmx, B + 2, "RPCON-2");
            // Readings are inserted out of order, so the expected order must come from the query.
            // The null reading on the 3rd is left out of the expected result.
            Bd.Lecturas(B + 1, ("2031-05-02 08:00", 130), ("2031-05-01 08:00", 100), ("2031-05-03 08:00", null));
            Bd.Lecturas(B + 2, ("2031-05-01 08:00", 5));
        }

        public void Dispose()
        {
            Bd.Borra("[dbo].[Master_UnidadMedicion]", "Id_Logs", B, B + 99);
            Bd.Borra("[dbo].[MedidoresNMX]", "Id_Log", B, B + 99);
            Bd.Borra("[dbo].[Master_Lecturas]", "Id_Logs", B, B + 99);
        }

        static (int, DateTime, int)[] Valores(List<Lectura> l) => l.Select(x => (x.Id_Logs, x.Fecha_Hora, x.Valor)).ToArray();

        [Fact]
        public void ConsumosListsTheMetersReadingsInDateOrder()
        {
            DAOJ_Consumos dao = new DAOJ_Consumos();
            Assert.Equal(new[] { (B + 1, new DateTime(2031, 5, 1, 8, 0, 0), 100), (B + 1, new DateTime(2031, 5, 2, 8, 0, 0), 130) }, Valores(dao.ObtenerConsumos("RPCON-1")));
            Assert.Empty(dao.ObtenerConsumos("RPCON-2"));
            // A null serial gives an empty list, not an exception.
            Assert.Empty(dao.ObtenerConsumos(null));
        }

        [Fact]
        public void LecturasListsTheMetersReadingsInDateOrder()
        {
            DAOJ_Lecturas dao = new DAOJ_Lecturas();
            Assert.Equal(new[] { (B + 1, new DateTime(2031, 5, 1, 8, 0, 0), 100), (B + 1, new DateTime(2031, 5, 2, 8, 0, 0), 130) }, Valores(dao.ObtenerLecturas("RPCON-1")));
            Assert.Empty(dao.ObtenerLecturas("RPCON-2"));
            Assert.Empty(dao.ObtenerLecturas(null));
        }
    }
}
