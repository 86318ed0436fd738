/*
 * Runs the calculated-volume DAO end to end. It inserts a full row and a row with only key fields,
 * reads them by key, lists and pages them, updates one and deletes the other. xUnit builds a new
 * instance for each test and disposes it afterwards. So the B to B+99 range is cleared both before
 * and after every test.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class VolumenCalculadoTests : IDisposable
    {
        const int B = 883000;
        readonly IDAOJ_VolumenCalculado dao = new DAOJ_VolumenCalculado();

        public VolumenCalculadoTests() => Dispose();

        public void Dispose() => Bd.Borra("[dbo].[VolumenCalculado]", "ID_LOGS", B, B + 99);

        [Fact]
        public void AddsReadsPagesUpdatesAndDeletesVolumes()
        {
            // The float values 1.5, 2.25 and 3 are exact in binary, so the exact equality checks
            // after the round trip hold.
            dao.agregar(new MJ_VolumenCalculado { Id_logs = B + 1, Serie_medidor = "RPVC-1", Mes = 3, Anio = 2031, Consumo = 120, Id_aprovechamiento = "AP1", Nom_acui = "Costa", Id_oc = 2, Nom_oc = "Noroeste",
                Clave = "NO", Id_dl = 4, Id_acuifero = "2605", Clv_edo = "26", Estado = "Sonora", Nocalcular = 0, Concesionado_men_rha = 1.5f, Concesionado_men_acui = 2.25f, Concesionado_men_nal = 3f, Idprestadora = 9 });
            dao.agregar(new MJ_VolumenCalculado { Id_logs = B + 2, Mes = 4, Anio = 2031 });

            MJ_VolumenCalculado a = dao.obtenerPorID_LOGS(B + 1);
            Assert.Equal(("RPVC-1", 3, 2031, 120, "AP1", "Costa", 2, "Noroeste", "NO", 4, "2605", "26", "Sonora", 0, 9),
                (a.Serie_medidor, a.Mes, a.Anio, a.Consumo.Value, a.Id_aprovechamiento, a.Nom_acui, a.Id_oc.Value, a.Nom_oc, a.Clave, a.Id_dl.Value, a.Id_acuifero, a.Clv_edo, a.Estado, a.Nocalcular.Value, a.Idprestadora.Value));
            Assert.Equal((1.5f, 2.25f, 3f), (a.Concesionado_men_rha.Value, a.Concesionado_men_acui.Value, a.Concesionado_men_nal.Value));
            MJ_VolumenCalculado b = Assert.Single(dao.listaPorID_LOGS(B + 2));
            // Fields left unset on insert read back as null, not as zero or empty.
            Assert.True(b.Serie_medidor == null && b.Consumo == null && b.Id_oc == null && b.Concesionado_men_nal == null && b.Idprestadora == null);
            Assert.Equal(2, dao.lista().Count(x => x.Id_logs > B && x.Id_logs < B + 99));
            // Paging counts rows in ID_LOGS order over the whole table. For example, if 40 rows
            // sort before B+1, rows 41 and 42 must be B+1 and B+2.
            int antes = dao.lista().Count(x => x.Id_logs < B + 1);
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorID_LOGS(antes + 1, antes + 2).Select(x => x.Id_logs));

            b.Consumo = 77;
            b.Concesionado_men_rha = 0.5f;
            // The update is keyed by ID_LOGS. The values 77 and 0.5 replace the null Consumo and
            // Concesionado_men_rha of the key-only row.
            dao.actualizar(b);
            Assert.Equal((77, 0.5f), (dao.obtenerPorID_LOGS(B + 2).Consumo.Value, dao.obtenerPorID_LOGS(B + 2).Concesionado_men_rha.Value));

            dao.eliminarPorID_LOGS(B + 1);
            Assert.Null(dao.obtenerPorID_LOGS(B + 1));
        }
    }
}
