/*
 * Adds maintenance history rows for two unit ids, checks the lists and lookups by unit and by unit
 * and date, then updates and deletes them. Each row's maintenance time is set to 13:00, yet it is
 * expected back as the date alone. Lookups by unit and date match only that date value.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_MantenimientoHistoricosTests
    {
        private const int U1 = 6401, U2 = 6402;
        private static readonly DateTime D1 = new DateTime(2061, 6, 1), D2 = new DateTime(2061, 6, 2);
        private readonly DAOJ_Master_MantenimientoHistoricos dao = new DAOJ_Master_MantenimientoHistoricos();

        /// <summary>
        /// Lectura_inicial copies the status, so a null status also leaves the initial reading
        /// null.
        /// </summary>
        private static MJ_Master_MantenimientoHistoricos H(int idum, DateTime fecha, string usuario, int? estatus)
        {
            return new MJ_Master_MantenimientoHistoricos { Idum = idum, Fechamantenimiento = fecha.AddHours(13), Tipo_evento = 1, Lectura_inicial = estatus,
                Lectura_final = 5, Fecharegistro = fecha, Usuariocambio = usuario, Id_estatus = estatus };
        }

        [Fact]
        public void AltaListasPorUnidadYFechaActualizacionYBaja()
        {
            dao.eliminarPorIdUM(U1);
            dao.eliminarPorIdUM(U2);
            dao.agregar(H(U1, D1, "a", 1));
            dao.agregar(H(U1, D2, "b", 1));
            dao.agregar(H(U2, D1, null, null));

            Assert.Equal(3, dao.lista().Count(x => x.Idum == U1 || x.Idum == U2));
            Assert.Equal(new[] { D1, D2 }, dao.listaPorIdUM(U1).Select(x => x.Fechamantenimiento).OrderBy(x => x));
            Assert.Equal(2, dao.listaPorIdUM(1, 2).Count);
            MJ_Master_MantenimientoHistoricos dos = dao.obtenerPorIdUM(U2);
            Assert.Equal(D1, dos.Fechamantenimiento);
            Assert.Null(dos.Usuariocambio);
            Assert.Null(dos.Lectura_inicial);
            Assert.Null(dos.Id_estatus);
            Assert.Null(dos.Fechacambio);
            // U1 has two rows, so the single-row lookup gives null, as it does for a unit with no
            // rows.
            Assert.Null(dao.obtenerPorIdUM(U1));
            Assert.Null(dao.obtenerPorIdUM(6499));
            // With the 13:00 time the lookup finds nothing, since the stored value is expected to
            // hold only the date.
            Assert.Null(dao.obtenrPorIdUmFecha(U1, D2.AddHours(13)));

            // This lookup returns the MJ_Master_Mantenimiento model, which actualizarPorIdumFecha
            // then takes.
            MJ_Master_Mantenimiento b = dao.obtenrPorIdUmFecha(U1, D2);
            Assert.Equal("b", b.Usuariocambio);
            b.Lectura_final = 77;
            // Only U1's D2 row changes; the D1 row keeps Lectura_final 5.
            dao.actualizarPorIdumFecha(b);
            Assert.Equal(77, dao.obtenrPorIdUmFecha(U1, D2).Lectura_final);
            Assert.Equal(5, dao.obtenrPorIdUmFecha(U1, D1).Lectura_final);
            dos.Usuariocambio = "c";
            dos.Fechacambio = D2;
            dao.actualizar(dos);
            Assert.Equal("c", dao.obtenerPorIdUM(U2).Usuariocambio);
            Assert.Equal(D2, dao.obtenerPorIdUM(U2).Fechacambio);

            // Deleting by unit and date leaves the D2 row as U1's only row.
            dao.eliminarPorIdUMFecha(U1, D1);
            Assert.Equal(D2, dao.listaPorIdUM(U1).Single().Fechamantenimiento);
            dao.eliminarPorIdUM(U1);
            dao.eliminarPorIdUM(U2);
            Assert.Empty(dao.listaPorIdUM(U2));
        }
    }
}
