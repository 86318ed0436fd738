/*
 * Drives one installation DAO through insert, the validation filters, paging, update and delete.
 * It uses four rows whose ids sit just above B and whose provider is B. Ids keeps only ids between
 * B and B + 10, so other rows in the table don't change the filter results. The four rows differ
 * in status, supervisor, Validada and IdUVA, and each filter is checked for which of them it
 * returns.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_InstalacionesTests
    {
        /// <summary>
        /// Serves as the provider id, a status, a supervisor id and a UVA id, and is the base of
        /// the row ids.
        /// </summary>
        private const int B = 6100;
        private readonly DAOJ_Master_Instalaciones dao = new DAOJ_Master_Instalaciones();

        private static MJ_MASTER_INSTALACIONES Nueva(int id, int estatus, int? supervisor, bool? validada, int? uva)
        {
            return new MJ_MASTER_INSTALACIONES { Id = id, Idum = id, Idaprovechamiento = id, Idps = B, Estatus = estatus,
                Fecha_registro = new DateTime(2061, 1, 2, 14, 30, 0), Idsupervisor = supervisor, Validada = validada, IdUVA = uva };
        }

        private static int[] Ids(IEnumerable<MJ_MASTER_INSTALACIONES> l)
        {
            return l.Select(x => x.Id).Where(x => x > B && x < B + 10).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void AltaFiltrosDeValidacionPaginadoActualizacionYBaja()
        {
            // Deletes the four ids first, since a run that failed before its last step would leave
            // them in the table.
            for (int i = 1; i <= 4; i++) dao.eliminarPorId(B + i);
            dao.agregar(Nueva(B + 1, B, null, null, null));
            // B + 2 differs from B + 1 only in having supervisor 0 and Validada false. The filter
            // without a supervisor returns both rows; the plain not-validated filter returns only
            // B + 1.
            dao.agregar(Nueva(B + 2, B, 0, false, null));
            dao.agregar(Nueva(B + 3, B + 1, B, false, null));
            dao.agregar(Nueva(B + 4, B + 1, B, true, B));

            Assert.Equal(new[] { B + 1, B + 2, B + 3, B + 4 }, Ids(dao.listaporIdPrestadora(B)));
            Assert.Equal(new[] { B + 1, B + 2, B + 3, B + 4 }, Ids(dao.lista()));
            Assert.Equal(new[] { B + 1, B + 2 }, Ids(dao.listaNosValidadasSinSupervisor(B)));
            Assert.Equal(new[] { B + 1 }, Ids(dao.listaInstalacionesNoValidadas(B)));
            Assert.Equal(new[] { B + 3 }, Ids(dao.listaInstalacionesNoValidadasPorSupervisor(B)));
            Assert.Equal(new[] { B + 4 }, Ids(dao.listaInstalacionesNoValidadaPorIdUVA(B)));
            Assert.Equal(new[] { B + 3, B + 4 }, Ids(dao.listaNoValidadaPorUVA()));

            MJ_MASTER_INSTALACIONES uno = dao.obtenerPorId(B + 1);
            // The registration time 14:30 is expected back as the date alone.
            Assert.Equal(new DateTime(2061, 1, 2), uno.Fecha_registro);
            Assert.Null(uno.Idsupervisor);
            Assert.Null(uno.Validada);
            Assert.Null(uno.Rutadocumentos);
            Assert.Equal(B + 1, dao.listaPorId(B + 1).Single().Idaprovechamiento);
            // Positions 2 to 3 of the paged list give two rows in rising Id order.
            var pagina = dao.listaPorId(2, 3);
            Assert.Equal(2, pagina.Count);
            Assert.True(pagina[0].Id < pagina[1].Id);

            // Giving B + 3 the UVA id B adds it to the per-UVA list; setting ValidacionUVA on B +
            // 4 below removes that row from the list.
            dao.actualizaridUVA(new MJ_MASTER_INSTALACIONES { Id = B + 3, IdUVA = B });
            Assert.Equal(new[] { B + 3, B + 4 }, Ids(dao.listaInstalacionesNoValidadaPorIdUVA(B)));
            MJ_MASTER_INSTALACIONES cuatro = dao.obtenerPorId(B + 4);
            cuatro.ValidacionUVA = 1;
            cuatro.Rutadocumentos = "docs/6104";
            cuatro.Fecha_aprobacion = new DateTime(2061, 2, 3, 8, 0, 0);
            dao.actualizar(cuatro);
            cuatro = dao.obtenerPorId(B + 4);
            Assert.Equal("docs/6104", cuatro.Rutadocumentos);
            // As with the registration date, the approval time is expected back without its hours.
            Assert.Equal(new DateTime(2061, 2, 3), cuatro.Fecha_aprobacion);
            Assert.True(cuatro.Validada);
            Assert.Equal(new[] { B + 3 }, Ids(dao.listaInstalacionesNoValidadaPorIdUVA(B)));

            for (int i = 1; i <= 4; i++) dao.eliminarPorId(B + i);
            Assert.Null(dao.obtenerPorId(B + 1));
            Assert.Empty(dao.listaPorId(B + 4));
            Assert.Empty(Ids(dao.listaporIdPrestadora(B)));
        }
    }
}
