/*
 * Checks the DAO over the installations view against three rows written straight into it with keys
 * B+1..B+3, then deletes them. Row 1 has a UVA but no supervisor, row 2 a supervisor and a
 * validator but no UVA, and row 3 has none of the three. The test expects lista to keep the rows
 * without supervisor, listaUVASNoAsignadas the rows without UVA, and listaporIdPs every row of
 * provider B+70. ObtenerporId maps each column, and a key with no row gives a model with Id 0.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class VW_MASTER_INSTALACIONESTests
    {
        /// <summary>
        /// Base of this class's key range: rows use B+1..B+99, so Borrar and Ids touch only them.
        /// </summary>
        private const int B = 8800;
        private const string T = "[dbo].[VW_MASTER_INSTALACIONES]";

        /// <summary>
        /// Example: Fila(2, ...) gives Id 8802, Idum 8812 and Idaprovechamiento 8822. Validada is
        /// true only for n == 2.
        /// </summary>
        private static object Fila(int n, int? supervisor, int? uva, int? validador)
        {
            return new
            {
                Id = B + n, Idum = B + 10 + n, Idaprovechamiento = B + 20 + n, Id_aprovechamiento = "A" + n, Idps = B + 70,
                RazonSocial = "Prestadora 88", Estatus = 2, Descripcion = "Pendiente", Fecha_Registro = new DateTime(2088, 1, n),
                Fecha_Aprobacion = (DateTime?)null, Idsupervisor = supervisor, Fecha_Calendario = new DateTime(2088, 2, n),
                Rutadocumentos = (string)null, Validada = (bool?)(n == 2), ValidacionUVA = (int?)null, IdUVA = uva, IdValidador = validador
            };
        }

        /// <summary>
        /// Drops keys outside B+1..B+99 and sorts the rest, so other rows in the view and the DAO's
        /// own order do not matter.
        /// </summary>
        private static int[] Ids(List<MJ_VW_MASTER_INSTALACIONES> l) => Vista.Mios(l, x => x.Id, B).OrderBy(x => x).ToArray();

        [Fact]
        public void InstalacionesSinSupervisorSinUvaYPorPrestadora()
        {
            var dao = new DAOJ_VW_MASTER_INSTALACIONES();
            // Clears the range first, so rows left by an earlier failed run cannot duplicate keys.
            Vista.Borrar(T, "Id", B, B + 99);
            Vista.Insertar(T, Fila(1, null, B + 40, null), Fila(2, B + 30, null, B + 50), Fila(3, null, null, null));

            Assert.Equal(new[] { B + 1, B + 3 }, Ids(dao.lista()));
            Assert.Equal(new[] { B + 2, B + 3 }, Ids(dao.listaUVASNoAsignadas()));
            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Ids(dao.listaporIdPs(B + 70)));
            Assert.Empty(dao.listaporIdPs(B + 99));
            Assert.Equal(B + 50, dao.listaporIdPs(B + 70).Single(x => x.Id == B + 2).IdValidador);

            MJ_VW_MASTER_INSTALACIONES dos = dao.ObtenerporId(B + 2);
            // The column RazonSocial is read into Razon_Social, and Fecha_Registro into
            // Fecha_registro.
            Assert.Equal((B + 12, B + 22, "A2", "Prestadora 88", 2, "Pendiente", new DateTime(2088, 1, 2)), (dos.Idum, dos.Idaprovechamiento, dos.Id_aprovechamiento, dos.Razon_Social, dos.Estatus, dos.Descripcion, dos.Fecha_registro));
            Assert.Equal((B + 30, true, new DateTime(2088, 2, 2)), (dos.Idsupervisor.Value, dos.Validada.Value, dos.Fecha_calendario.Value));
            Assert.Null(dos.Fecha_aprobacion);
            Assert.Null(dos.Rutadocumentos);
            Assert.Null(dos.IdUVA);
            // Not found: an empty model, not null.
            Assert.Equal(0, dao.ObtenerporId(B + 99).Id);
            Vista.Borrar(T, "Id", B, B + 99);
        }
    }
}
