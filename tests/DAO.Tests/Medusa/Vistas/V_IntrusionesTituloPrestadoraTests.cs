/*
 * Runs the intrusions DAO through a full cycle. It adds three rows with agregar and reads them
 * back by id, by page, and by provider or by title within a date range. It then updates one row
 * with actualizar and deletes all three with eliminarPorid. Row 2 has no provider, row 3 another
 * title, and the dates run from March to April 2087.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class V_IntrusionesTituloPrestadoraTests
    {
        private const int B = 8700;

        /// <summary>
        /// Estatus is true for odd n, so rows 1 and 3 are true and row 2 is false. Idanexo is
        /// B+30+n.
        /// </summary>
        private static MJV_V_IntrusionesTituloPrestadora Nueva(int n, int? prestadora, int titulo, DateTime fecha)
        {
            return new MJV_V_IntrusionesTituloPrestadora { Id = B + n, Idprestadora = prestadora, Idaprovechamiento = B + 20 + n,
                Estatus = n % 2 == 1, Idanexo = B + 30 + n, Idtitulo = titulo, Fechahora = fecha };
        }

        private static int[] Ids(List<MJV_V_IntrusionesTituloPrestadora> l) => Vista.Mios(l, x => x.Id, B).OrderBy(x => x).ToArray();

        [Fact]
        public void AltaConsultasPorPrestadoraYTituloEntreFechasActualizacionYBaja()
        {
            var dao = new DAOJV_v_IntrusionesTituloPrestadora();
            Vista.Borrar("[dbo].[v_IntrusionesTituloPrestadora]", "Id", B, B + 99);
            dao.agregar(Nueva(1, B + 70, B + 50, new DateTime(2087, 3, 5, 16, 45, 0)));
            dao.agregar(Nueva(2, null, B + 50, new DateTime(2087, 3, 9)));
            dao.agregar(Nueva(3, B + 70, B + 51, new DateTime(2087, 4, 1)));

            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Ids(dao.lista()));
            MJV_V_IntrusionesTituloPrestadora uno = dao.obtenerPorid(B + 1);
            // Row 1 was stored at 16:45, yet Fechahora comes back as midnight of 5 March, so only
            // the date is kept.
            Assert.Equal((B + 70, B + 21, true, B + 31, B + 50, new DateTime(2087, 3, 5)), (uno.Idprestadora.Value, uno.Idaprovechamiento, uno.Estatus, uno.Idanexo, uno.Idtitulo, uno.Fechahora));
            Assert.Null(dao.obtenerPorid(B + 2).Idprestadora);
            Assert.False(dao.listaPorid(B + 2).Single().Estatus);
            Assert.Null(dao.obtenerPorid(B + 99));
            // Page 1..int.MaxValue gives every row in page order; k is the 1-based position of
            // B+2, and the window k..k must hold just that row.
            var ids = dao.listaPorid(1, int.MaxValue).Select(x => x.Id).ToList();
            int k = ids.IndexOf(B + 2) + 1;
            Assert.Equal(new[] { B + 2 }, dao.listaPorid(k, k).Select(x => x.Id));

            // A null provider asks for the rows without one; both date bounds count.
            Assert.Equal(new[] { B + 1, B + 3 }, Ids(dao.listaPorPrestadoraEntreFechas(B + 70, new DateTime(2087, 3, 5), new DateTime(2087, 4, 1))));
            // The March window drops row 3, dated 1 April.
            Assert.Equal(new[] { B + 1 }, Ids(dao.listaPorPrestadoraEntreFechas(B + 70, new DateTime(2087, 3, 1), new DateTime(2087, 3, 31))));
            Assert.Equal(new[] { B + 2 }, Ids(dao.listaPorPrestadoraEntreFechas(null, new DateTime(2087, 3, 1), new DateTime(2087, 3, 31))));
            // Row 2, at midnight on 9 March, falls on the upper bound and is kept.
            Assert.Equal(new[] { B + 1, B + 2 }, Ids(dao.listaPorTituloEntreFechas(B + 50, new DateTime(2087, 3, 1), new DateTime(2087, 3, 9))));
            // Title B+51 has only row 3, which is dated April.
            Assert.Empty(dao.listaPorTituloEntreFechas(B + 51, new DateTime(2087, 3, 1), new DateTime(2087, 3, 31)));

            // Same id B+2 with a new provider, title, date and status; actualizar replaces these
            // values on row 2.
            MJV_V_IntrusionesTituloPrestadora dos = Nueva(2, B + 71, B + 51, new DateTime(2087, 5, 6));
            dos.Estatus = true;
            dao.actualizar(dos);
            dos = dao.obtenerPorid(B + 2);
            Assert.Equal((B + 71, B + 51, true, new DateTime(2087, 5, 6)), (dos.Idprestadora.Value, dos.Idtitulo, dos.Estatus, dos.Fechahora));
            // After the update, row 2 also carries title B+51 and joins row 3.
            Assert.Equal(new[] { B + 2, B + 3 }, Ids(dao.listaPorTituloEntreFechas(B + 51, new DateTime(2087, 1, 1), new DateTime(2087, 12, 31))));

            dao.eliminarPorid(B + 1);
            Assert.Null(dao.obtenerPorid(B + 1));
            Assert.Equal(new[] { B + 2, B + 3 }, Ids(dao.lista()));
            dao.eliminarPorid(B + 2);
            dao.eliminarPorid(B + 3);
            // The last deletes also clear the range, so no separate Borrar is needed at the end.
            Assert.Empty(dao.listaPorid(B + 3));
        }
    }
}
