/*
 * Checks the monthly missing-readings report. For a cut date, it counts per meter the days from
 * the first of that month up to the cut date that have no reading. It lists the meters whose count
 * is at least the given limit, optionally narrowed to one provider.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class IncidenciasMensualesTests : IDisposable
    {
        const int B = 881900;

        public IncidenciasMensualesTests()
        {
            Dispose();
            // B+2 gets no readings at all, so all 10 days from the 1st to the 10th count as
            // missing.
            Bd.Activo(B + 1, "RPINC-1", "T", "A", 881901);
            Bd.Activo(B + 2, "RPINC-2", "T", "A", 881902);
            // B+1: readings on 7 of the 10 days (the 4th twice, the 5th missing, one in February, one after the 10th)
            Bd.Lecturas(B + 1, ("2031-03-01 01:00", 1), ("2031-03-02 01:00", 2), ("2031-03-04 01:00", 3), ("2031-03-04 02:00", 4),
                ("2031-03-05 01:00", null), ("2031-03-06 01:00", 5), ("2031-03-07 01:00", 6), ("2031-03-09 01:00", 7),
                ("2031-03-10 23:00", 8), ("2031-02-28 01:00", 9), ("2031-03-11 01:00", 10));
        }

        public void Dispose()
        {
            Bd.Borra("[dbo].[VW_DATOSGENERALES_ACTIVOS]", "Id_Logs", B, B + 99);
            Bd.Borra("[dbo].[Master_Lecturas]", "Id_Logs", B, B + 99);
        }

        static (string, int, DateTime, DateTime, int)[] Mias(List<MJ_IncidenciasMensual> l) => l.Where(x => x.Id_logs > B && x.Id_logs < B + 99)
            .OrderBy(x => x.Id_logs).Select(x => (x.Serie_medidor, x.Id_logs, x.FechaInicial, x.FechaFinal, x.LecturasFaltantes)).ToArray();

        [Fact]
        public void CountsTheMonthsDaysWithoutReadingsFromTheLimitUp()
        {
            DAOJ_IncidenciasMensuales dao = new DAOJ_IncidenciasMensuales();
            DateTime fi = new DateTime(2031, 3, 1), ff = new DateTime(2031, 3, 10);
            // With limit 3, B+1 is listed: it misses the 3rd, 5th and 8th, so 3 meets the limit
            // and the limit is inclusive. FechaInicial is the 1st of the month and FechaFinal is
            // the cut date. The padded date string is accepted.
            Assert.Equal(new[] { ("RPINC-1", B + 1, fi, ff, 3), ("RPINC-2", B + 2, fi, ff, 10) }, Mias(dao.lista(" 2031-03-10 ", 3)));
            // Raising the limit to 4 drops B+1 and keeps B+2 with its 10 missing days.
            Assert.Equal(new[] { ("RPINC-2", B + 2, fi, ff, 10) }, Mias(dao.lista("2031-03-10", 4)));
            // The provider filter with limit 0 keeps only the meter seeded under provider 881901.
            Assert.Equal(new[] { ("RPINC-1", B + 1, fi, ff, 3) }, Mias(dao.listaxIdPrestadora("2031-03-10", 0, 881901)));
            // A provider with no seeded meters yields none of them.
            Assert.Empty(Mias(dao.listaxIdPrestadora("2031-03-10", 0, 881903)));
        }
    }
}
