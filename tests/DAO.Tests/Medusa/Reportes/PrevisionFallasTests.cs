/*
 * Checks the failure-forecast report. For a cut date it takes each meter's last non-null reading
 * up to that date and counts the calendar days to the cut date. A count at or above the first
 * threshold is ROJO, at or above the second AMARILLO, and lower is VERDE. The third number is the
 * minimum count for a meter to be listed, and an extra argument narrows the report to a provider.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class PrevisionFallasTests : IDisposable
    {
        const int B = 882000;

        public PrevisionFallasTests()
        {
            Dispose();
            Bd.Activo(B + 1, "RPPF-1", "T", "A", 882001);
            Bd.Activo(B + 2, "RPPF-2", "T", "A", 882002);
            Bd.Activo(B + 3, "RPPF-3", "T", "A", 882002);
            // The null reading on the 8th is ignored, so B+1's last reading is on the 5th. That
            // gives 10 days to the 15th, which meets the first threshold of 10 and makes it ROJO.
            Bd.Lecturas(B + 1, ("2031-04-01 09:00", 1), ("2031-04-05 09:00", 2), ("2031-04-08 09:00", null));
            // The reading on the 20th is after the cut date and is ignored. The last reading on
            // the 9th gives 6 days, which meets the second threshold of 6 and makes it AMARILLO.
            Bd.Lecturas(B + 2, ("2031-04-09 09:00", 1), ("2031-04-20 09:00", 2));
            // B+3 is 1 day old, below the minimum of 2, so it is missing from the first list.
            Bd.Lecturas(B + 3, ("2031-04-14 09:00", 1));
        }

        public void Dispose()
        {
            Bd.Borra("[dbo].[VW_DATOSGENERALES_ACTIVOS]", "Id_Logs", B, B + 99);
            Bd.Borra("[dbo].[Master_Lecturas]", "Id_Logs", B, B + 99);
        }

        static (string, int, DateTime, int, string)[] Mias(List<MJ_PrevisionFallas> l) => l.Where(x => x.Id_logs > B && x.Id_logs < B + 99)
            .OrderBy(x => x.Id_logs).Select(x => (x.Serie_medidor, x.Id_logs, x.FechaInicial, x.LecturasFaltantes, x.NoLecturas)).ToArray();

        [Fact]
        public void GradesTheDaysSinceEachMetersLastReading()
        {
            DAOJ_PrevisionFallas dao = new DAOJ_PrevisionFallas();
            List<MJ_PrevisionFallas> l = dao.lista(" 2031-04-15 ", 10, 6, 2);
            Assert.Equal(new[] { ("RPPF-1", B + 1, new DateTime(2031, 4, 5, 9, 0, 0), 10, "ROJO"), ("RPPF-2", B + 2, new DateTime(2031, 4, 9, 9, 0, 0), 6, "AMARILLO") }, Mias(l));
            // FechaFinal is the cut date itself, at midnight.
            Assert.Equal(new DateTime(2031, 4, 15), l.First(x => x.Id_logs == B + 1).FechaFinal);
            // With minimum 1, B+3 is listed as VERDE, and Skip(2) drops B+1 and B+2 to reach it.
            Assert.Equal(new[] { ("RPPF-3", B + 3, new DateTime(2031, 4, 14, 9, 0, 0), 1, "VERDE") }, Mias(dao.lista("2031-04-15", 10, 6, 1)).Skip(2));
            // With thresholds 5 and 3, B+2's 6 days become ROJO. B+3 still falls below the
            // minimum, and B+1 belongs to another provider.
            Assert.Equal(new[] { ("RPPF-2", B + 2, new DateTime(2031, 4, 9, 9, 0, 0), 6, "ROJO") }, Mias(dao.listaXIdPrestadora("2031-04-15", 5, 3, 2, 882002)));
        }
    }
}
