/*
 * Checks the volume report. For a cut date, a meter's consumption is its last reading minus its
 * first reading from 1 January up to that date. The report turns this into a percent of the
 * title's volume and grades it ROJO or AMARILLO at or above two thresholds, else VERDE. The last
 * number is the minimum percent for a meter to be listed, and an extra argument narrows the report
 * to a provider.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class ReporteVolumenesTests : IDisposable
    {
        const int B = 882800;

        public ReporteVolumenesTests()
        {
            Dispose();
            // A title volume of 1000 makes each percent consumption divided by ten.
            Bd.Activo(B + 1, "RPVOL-1", "RPVOL-T1", "Ana", 882801, volumenTitulo: 1000);
            Bd.Activo(B + 2, "RPVOL-2", "RPVOL-T2", "Luis", 882802, volumenTitulo: 1000);
            Bd.Activo(B + 3, "RPVOL-3", "RPVOL-T3", "Eva", 882802, volumenTitulo: 1000);
            // The reading from the previous year and the one after the cut date are ignored. For
            // B+1 that leaves 905 minus 100 = 805, 80.5% shown as 80, which is ROJO against 70.
            Bd.Lecturas(B + 1, ("2030-12-31 10:00", 0), ("2031-01-02 10:00", 100), ("2031-05-01 10:00", 500), ("2031-06-30 10:00", 905), ("2031-07-01 10:00", 990));
            // The null reading is skipped, so B+2 gives 600 minus 100 = 500, 50%, which is
            // AMARILLO against 40.
            Bd.Lecturas(B + 2, ("2031-01-02 10:00", 100), ("2031-03-01 10:00", 600), ("2031-04-01 10:00", null));
            // B+3 gives 150 minus 100 = 50, 5%, which is below the minimum of 10 in the first
            // call.
            Bd.Lecturas(B + 3, ("2031-01-02 10:00", 100), ("2031-03-01 10:00", 150));
        }

        public void Dispose()
        {
            Bd.Borra("[dbo].[VW_DATOSGENERALES_ACTIVOS]", "Id_Logs", B, B + 99);
            Bd.Borra("[dbo].[Master_Lecturas]", "Id_Logs", B, B + 99);
        }

        static (int, string, int, string, string, decimal, decimal, int, string)[] Mias(List<MJ_VolumenConsumido> l) => l.Where(x => x.Id_logs > B && x.Id_logs < B + 99)
            .OrderBy(x => x.Id_logs).Select(x => (x.Id_logs, x.Serie_medidor, x.IdTitulo, x.Titular, x.Titulo, x.VolumenConcesionado, x.VolumenConsumido, x.Porcentaje, x.Color)).ToArray();

        [Fact]
        public void GradesTheYearsVolumeAgainstTheTitlesVolume()
        {
            DAOJ_ReporteVolumenes dao = new DAOJ_ReporteVolumenes();
            Assert.Equal(new[] { (B + 1, "RPVOL-1", B + 1, "Ana", "RPVOL-T1", 1000m, 805m, 80, "ROJO"), (B + 2, "RPVOL-2", B + 2, "Luis", "RPVOL-T2", 1000m, 500m, 50, "AMARILLO") },
                Mias(dao.lista(" 2031-06-30 ", 70, 40, 10)));
            // With minimum 5, B+3 at exactly 5% is listed, and it is VERDE because it is below the
            // second threshold of 60.
            Assert.Equal("VERDE", Mias(dao.lista("2031-06-30", 70, 60, 5)).Last().Item9);
            // Within provider 882802, B+2 at 50% meets 40 and is AMARILLO, while B+3 at 5% is
            // VERDE.
            Assert.Equal(new[] { (B + 2, "AMARILLO"), (B + 3, "VERDE") }, Mias(dao.listaXPrestadora("2031-06-30", 70, 40, 5, 882802)).Select(x => (x.Item1, x.Item9)));
        }
    }
}
