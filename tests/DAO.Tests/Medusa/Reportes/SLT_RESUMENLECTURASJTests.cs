/*
 * Checks one meter's daily reading summary. The constructor seeds two meters and readings on both
 * sides of the requested span. The test expects one row per day from 1 May up to the given 3 May,
 * and nothing for an unknown meter. The key B and its range B to B+99 keep these rows apart from
 * other data.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class SLT_RESUMENLECTURASJTests : IDisposable
    {
        const int B = 883100;

        public SLT_RESUMENLECTURASJTests()
        {
            // Dispose runs before seeding, so the inserts start from the same cleanup that follows
            // each test.
            Dispose();
            Bd.Run("insert into [dbo].[MedidoresNMX] (Id_Log, Medidor) values (@p0, 'RPSLT-1')", B + 1);
            Bd.Run("insert into [dbo].[MedidoresNMX] (Id_Log, Medidor) values (@p0, 'RPSLT-2')", B + 2);
            // The 30 April and 4 May readings fall outside the span and must not appear. 2 May has
            // two readings, 12 and 15, and the summary gives 15. 3 May has only a null reading, so
            // its row carries null.
            Bd.Lecturas(B + 1, ("2031-05-01 08:00", 10), ("2031-05-02 08:00", 12), ("2031-05-02 20:00", 15), ("2031-05-03 08:00", null),
                ("2031-04-30 08:00", 9), ("2031-05-04 08:00", 20));
            Bd.Lecturas(B + 2, ("2031-05-01 08:00", 99));
        }

        public void Dispose()
        {
            Bd.Borra("[dbo].[MedidoresNMX]", "Id_Log", B, B + 99);
            Bd.Borra("[dbo].[Master_Lecturas]", "Id_Logs", B, B + 99);
        }

        [Fact]
        public void SumsUpTheMetersReadingsDayByDayUpToTheDate()
        {
            List<MJS_SP_RESUMEN_LECTURAS> l = new DAO_SLT_RESUMENLECTURASJ().ListaResumenLecturas("RPSLT-1", new DateTime(2031, 5, 3));

            Assert.Equal(new[] { (new DateTime(2031, 5, 1), (int?)10), (new DateTime(2031, 5, 2), 15), (new DateTime(2031, 5, 3), null) }, l.Select(x => (x.Periodo, x.Lectura)));
            // Origen is the meter's Id_Log as text. Meter B+2's reading of 99 on 1 May must not
            // leak into these rows.
            Assert.All(l, x => Assert.Equal((B + 1).ToString(), x.Origen));
            Assert.Empty(new DAO_SLT_RESUMENLECTURASJ().ListaResumenLecturas("RPSLT-0", new DateTime(2031, 5, 3)));
        }
    }
}
