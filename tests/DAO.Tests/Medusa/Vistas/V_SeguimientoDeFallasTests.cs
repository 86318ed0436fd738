/*
 * Tests the failure-tracking DAO over v_SeguimientoDeFallasConPrestadora with four rows. Log B+2
 * appears twice, on 5 and 20 March 2084, log B+1 once on 5 March and log B+3 once on 1 April. The
 * checks cover reads by log, by Id_Oc and by Iddl, paging, and queries by date for one day or for
 * the month, each with its own order. Rows are inserted out of order so that the DAO's own
 * ordering is what gets checked.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class V_SeguimientoDeFallasTests
    {
        private const int B = 8400;
        private const string T = "[dbo].[v_SeguimientoDeFallasConPrestadora]";

        /// <summary>
        /// IdPrestadora is B+69+n, so B+70, B+71 and B+72 for logs 1, 2 and 3. Atendida is true
        /// only for n == 1, and Fecha_Ult_Evento repeats the given date.
        /// </summary>
        private static object Fila(int n, DateTime? ap, string serie, int oc, int? dl, int? falla)
        {
            return new
            {
                Id_Logs = B + n, Tipo = "L", Fecha_Ap = ap, Id_Falla = falla, Descripcion = "Falla", Id_Evento = n, Fecha_Diag = (DateTime?)null,
                Diagnostico = "Revisar", Dias_T_Diag = 1, Fecha_Solucion = (DateTime?)null, Solucion = (string)null, Dias_T_Sol = (int?)null,
                Total_Eventos = n, Atendida = (bool?)(n == 1), Fecha_Ult_Evento = ap, Dias_T_T = 2, Serie_Medidor = serie,
                Id_Aprovechamiento = "A" + n, Titulo = "T84", Id_Oc = oc, Iddl = dl, IdPrestadora = B + 69 + n
            };
        }

        /// <summary>
        /// Keeps the returned order, so the date queries can check ordering.
        /// </summary>
        private static int[] Logs(List<MJV_V_SeguimientoDeFallas> l) => Vista.Mios(l, x => x.Id_logs, B);

        [Fact]
        public void SeguimientoPorLogOficinaDireccionYFecha()
        {
            var dao = new DAOJV_V_SeguimientoDeFallas();
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            Vista.Insertar(T,
                Fila(2, new DateTime(2084, 3, 5, 9, 0, 0), "S-A", B + 50, null, null),
                Fila(2, new DateTime(2084, 3, 20), "S-C", B + 51, B + 60, 4),
                Fila(1, new DateTime(2084, 3, 5, 14, 0, 0), "S-B", B + 50, B + 60, 3),
                Fila(3, new DateTime(2084, 4, 1), "S-D", B + 51, B + 61, 4));

            Assert.Equal(new[] { B + 1, B + 2, B + 2, B + 3 }, Logs(dao.lista()).OrderBy(x => x));
            MJV_V_SeguimientoDeFallas uno = dao.obtenerPorid_Logs(B + 1);
            // Tipo is compared with the char 'L', so the model holds it as a char.
            Assert.Equal(('L', 3, true, "S-B", B + 50, B + 60, B + 70), (uno.Tipo, uno.Id_falla.Value, uno.Atendida.Value, uno.Serie_medidor, uno.Id_oc.Value, uno.Iddl.Value, uno.IdPrestadora.Value));
            Assert.Null(uno.Fecha_solucion);
            // Log B+2 has two rows, so the single read gives null.
            Assert.Null(dao.obtenerPorid_Logs(B + 2));
            Assert.Null(dao.obtenerPorid_Logs(B + 99));
            Assert.Equal(2, dao.listaPorid_Logs(B + 2).Count);
            Assert.Equal(new[] { B + 1, B + 2 }, Logs(dao.listaPorid_OC(B + 50)).OrderBy(x => x));
            Assert.Equal(new[] { B + 1, B + 2 }, Logs(dao.listaPoridDL(B + 60)).OrderBy(x => x));
            // The paged call returns log ids in ascending order; k is the 1-based position of B+3.
            var ids = dao.listaPorid_Logs(1, int.MaxValue).Select(x => x.Id_logs).ToList();
            Assert.Equal(ids.OrderBy(x => x), ids);
            int k = ids.IndexOf(B + 3) + 1;
            MJV_V_SeguimientoDeFallas pagina = dao.listaPorid_Logs(k, k).Single();
            Assert.Equal((B + 3, 4, "S-D"), (pagina.Id_logs, pagina.Id_falla.Value, pagina.Serie_medidor));

            // One day, ordered by meter serial; then the month of the date, ordered by provider, or with a direction or office.
            var dia = dao.listaPorFechaOrdenadaPorSerieMedidor(new DateTime(2084, 3, 5, 23, 0, 0));
            // The date's time is ignored: both 5 March rows (09:00 and 14:00) come back, sorted by
            // serial, S-A before S-B.
            Assert.Equal(new[] { "S-A", "S-B" }, dia.Where(x => x.Id_logs > B && x.Id_logs < B + 100).Select(x => x.Serie_medidor));
            // The first B+2 row was inserted with a null Id_Falla.
            Assert.Null(dia.Single(x => x.Id_logs == B + 2).Id_falla);
            // Any day in March selects the whole month, ordered by provider: B+1 (B+70) first,
            // then both B+2 rows (B+71).
            Assert.Equal(new[] { B + 1, B + 2, B + 2 }, Logs(dao.listaPorFechaOrdenadaPorPrestadora(new DateTime(2084, 3, 28))));
            // Iddl B+60 in March matches B+1 and the 20 March row of B+2.
            Assert.Equal(new[] { B + 1, B + 2 }, Logs(dao.listaPorFechaOrdenadaPorIdDL(new DateTime(2084, 3, 1), B + 60)).OrderBy(x => x));
            Assert.Equal(new[] { B + 3 }, Logs(dao.listaPorFechaOrdenadaPorIdDL(new DateTime(2084, 4, 1), B + 61)));
            // A null Iddl selects the rows without one, here the 5 March row of B+2.
            Assert.Equal(new[] { B + 2 }, Logs(dao.listaPorFechaOrdenadaPorIdDL(new DateTime(2084, 3, 1), null)));
            // Id_Oc B+51 in March gives only the second B+2 row; B+3 falls in April.
            Assert.Equal(new[] { B + 2 }, Logs(dao.listaPorFechaOrdenadaPorIdOC(new DateTime(2084, 3, 1), B + 51)));
            // The same month in 2085 has no rows.
            Assert.Empty(Logs(dao.listaPorFechaOrdenadaPorIdOC(new DateTime(2085, 3, 1), B + 51)));
            Vista.Borrar(T, "Id_Logs", B, B + 99);
        }
    }
}
