/*
 * Checks monthly reading lists from v_lecturasOCAcuiEdo, filtered by Clv_OC, Clv_Acui or Clv_Edo
 * together with a year and month. Two rows fall at the very start and end of March 2081, one on 1
 * April 2081 and one in March 2080. This tests both month edges and the year. Row 2 has a null
 * Lectura.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class V_LecturasOCAcuiEdoTests
    {
        private const int B = 8100;
        private const string T = "[dbo].[v_lecturasOCAcuiEdo]";

        /// <summary>
        /// IdAcuifero is set to acui+1, apart from Clv_Acui, and IdUM is log+10.
        /// </summary>
        private static object Fila(int log, DateTime fecha, int? lectura, string oc, int acui, int edo)
        {
            return new
            {
                Id_Logs = log, Id_Aprovechamiento = "A" + log, Det_Anexo = "D" + log, Titulo = "T81", Titular = "Tr", Lectura = lectura,
                Fecha_Hora = fecha, IdAcuifero = acui + 1, Lat = 25.5f, Long = -103.5f, Nom_Oc = "Nazas", Clv_Acui = acui,
                Clv_OC = oc, Clv_Edo = edo, IdUM = log + 10
            };
        }

        [Fact]
        public void LecturasDelMesPorOficinaAcuiferoYEstado()
        {
            var dao = new DAOJV_V_LecturasOCAcuiEdo();
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            Vista.Insertar(T,
                Fila(B + 1, new DateTime(2081, 3, 1, 0, 5, 0), 10, "C81", B + 50, B + 60),
                Fila(B + 2, new DateTime(2081, 3, 31, 23, 0, 0), null, "C81", B + 51, B + 60),
                Fila(B + 3, new DateTime(2081, 4, 1), 30, "C81", B + 50, B + 61),
                Fila(B + 4, new DateTime(2080, 3, 15), 40, "C82", B + 50, B + 60));

            // No range filter here: every query filters on keys that only these rows use.
            Func<List<MJV_V_LecturasOCAcuiEdo>, int[]> logs = l => l.Select(x => x.Id_Logs).OrderBy(x => x).ToArray();
            Assert.Equal(new[] { B + 1, B + 2 }, logs(dao.listaPorOCMes("C81", 2081, 3)));
            Assert.Equal(new[] { B + 3 }, logs(dao.listaPorOCMes("C81", 2081, 4)));
            // Only row 1 has aquifer B+50 in March 2081; row 2 has B+51 and row 4 is in 2080.
            Assert.Equal(new[] { B + 1 }, logs(dao.listaPorAcuiferoMes(B + 50, 2081, 3)));
            Assert.Equal(new[] { B + 4 }, logs(dao.listaPorAcuiferoMes(B + 50, 2080, 3)));
            Assert.Equal(new[] { B + 1, B + 2 }, logs(dao.listaPorEstadoMes(B + 60, 2081, 3)));
            // Row 3, the only one with state B+61, is dated April.
            Assert.Empty(dao.listaPorEstadoMes(B + 61, 2081, 3));

            MJV_V_LecturasOCAcuiEdo uno = dao.listaPorAcuiferoMes(B + 51, 2081, 3).Single();
            Assert.Null(uno.Lectura);
            Assert.Equal(new DateTime(2081, 3, 31, 23, 0, 0), uno.Fecha_Hora);
            // The Long column is read into Lon.
            Assert.Equal(("A" + (B + 2), "T81", "C81", B + 51, B + 60, B + 12, -103.5f), (uno.Id_Aprovechamiento, uno.Titulo, uno.Clv_OC, uno.Clv_Acui, uno.Clv_Edo, uno.IdUM, uno.Lon));
            Vista.Borrar(T, "Id_Logs", B, B + 99);
        }
    }
}
