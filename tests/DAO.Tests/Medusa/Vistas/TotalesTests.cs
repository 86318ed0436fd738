/*
 * Checks the three totals views in the same way. Each test inserts one row for key B+1 and two
 * sharing key B+2 under its own base, checks them through the list, by-key and single readers, and
 * deletes them by key range. Totals are inserted as double and read as nullable float, and each
 * test leaves a different total null to show that null passes through.
 */
using DAO.DAOJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class TotalesTests
    {
        [Fact]
        public void TotalesPorAcuifero()
        {
            const int B = 7700;
            const string T = "[dbo].[VW_TOTALES_ACUIFEROS]";
            var dao = new DAOJV_VW_TOTALES_ACUIFEROS();
            Vista.Borrar(T, "Idacuifero", B, B + 99);
            Vista.Insertar(T,
                new { Idacuifero = B + 1, Id_Acuifero = "0771", Total_M3_Anio = 36500.5, Total_M3_Mes = (double?)null, Total_M3_Dia = 100.25 },
                new { Idacuifero = B + 2, Id_Acuifero = "0772", Total_M3_Anio = 1.0, Total_M3_Mes = (double?)2.0, Total_M3_Dia = 3.0 },
                new { Idacuifero = B + 2, Id_Acuifero = "0772", Total_M3_Anio = 4.0, Total_M3_Mes = (double?)5.0, Total_M3_Dia = 6.0 });

            // Idacuifero is nullable in this model, so the key selector unwraps it. 36500.5 and
            // 100.25 are exact in float, so the comparison after narrowing holds exactly.
            Vista.PorClave(dao.lista, dao.listaPorIdAcuifero, dao.listaPorIdAcuifero, dao.obtenerPorIdAcuifero, x => x.Idacuifero.Value, B + 1, B + 2);
            var uno = dao.obtenerPorIdAcuifero(B + 1);
            Assert.Equal(("0771", 36500.5f, 100.25f), (uno.Id_acuifero, uno.Total_m3_anio.Value, uno.Total_m3_dia.Value));
            Assert.Null(uno.Total_m3_mes);
            Vista.Borrar(T, "Idacuifero", B, B + 99);
        }

        [Fact]
        public void TotalesPorEstado()
        {
            const int B = 7800;
            const string T = "[dbo].[VW_TOTALES_ESTADOS]";
            var dao = new DAOJV_VW_TOTALES_ESTADOS();
            Vista.Borrar(T, "Idedo", B, B + 99);
            Vista.Insertar(T,
                new { Idedo = B + 1, Clv_Edo = "78", Total_M3_Anio = 730.0, Total_M3_Mes = 60.5, Total_M3_Dia = (double?)null },
                new { Idedo = B + 2, Clv_Edo = "79", Total_M3_Anio = 1.0, Total_M3_Mes = 2.0, Total_M3_Dia = (double?)3.0 },
                new { Idedo = B + 2, Clv_Edo = "79", Total_M3_Anio = 4.0, Total_M3_Mes = 5.0, Total_M3_Dia = (double?)6.0 });

            // Idedo is not nullable here and is selected as it is.
            Vista.PorClave(dao.lista, dao.listaPorIdEdo, dao.listaPorIdEdo, dao.obtenerPorIdEdo, x => x.Idedo, B + 1, B + 2);
            var uno = dao.obtenerPorIdEdo(B + 1);
            Assert.Equal(("78", 730f, 60.5f), (uno.Clv_edo, uno.Total_m3_anio.Value, uno.Total_m3_mes.Value));
            Assert.Null(uno.Total_m3_dia);
            Vista.Borrar(T, "Idedo", B, B + 99);
        }

        [Fact]
        public void TotalesPorOrganismoDeCuenca()
        {
            const int B = 7900;
            const string T = "[dbo].[VW_TOTALES_RHA]";
            var dao = new DAOJV_VW_TOTALES_RHA();
            Vista.Borrar(T, "Idoc", B, B + 99);
            Vista.Insertar(T,
                new { Idoc = B + 1, Id_Oc = 13, Total_M3_Anio = (double?)null, Total_M3_Mes = 31.0, Total_M3_Dia = 1.5 },
                new { Idoc = B + 2, Id_Oc = 12, Total_M3_Anio = (double?)1.0, Total_M3_Mes = 2.0, Total_M3_Dia = 3.0 },
                new { Idoc = B + 2, Id_Oc = 12, Total_M3_Anio = (double?)4.0, Total_M3_Mes = 5.0, Total_M3_Dia = 6.0 });

            Vista.PorClave(dao.lista, dao.listaPorIdOC, dao.listaPorIdOC, dao.obtenerPorIdOC, x => x.Idoc.Value, B + 1, B + 2);
            var uno = dao.obtenerPorIdOC(B + 1);
            Assert.Equal((13, 31f, 1.5f), (uno.Id_oc, uno.Total_m3_mes.Value, uno.Total_m3_dia.Value));
            Assert.Null(uno.Total_m3_anio);
            // Both rows of key B+2 come back. Their monthly totals, 2 and 5 sorted, show the
            // by-key list does not merge or sum rows that share a key, which would give 7.
            Assert.Equal(new float?[] { 2f, 5f }, dao.listaPorIdOC(B + 2).Select(x => x.Total_m3_mes).OrderBy(x => x));
            Vista.Borrar(T, "Idoc", B, B + 99);
        }
    }
}
