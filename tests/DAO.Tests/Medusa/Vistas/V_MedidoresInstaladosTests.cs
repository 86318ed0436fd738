/*
 * Checks the installed-meter DAO over v_medidoresInstalados with three rows of provider B+70. Row
 * 2 has IDCambio 7, and the rows differ by Id_OC and IdDL. The plain and NMX lists return all
 * three rows, while the lists of active meters leave out row 2. The lists by Id_OC and by IdDL
 * return the NMX model.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class V_MedidoresInstaladosTests
    {
        private const int B = 8300;
        private const string T = "[dbo].[v_medidoresInstalados]";

        /// <summary>
        /// latitud and longitud are strings, Lat is a decimal, and Long and Modelo are null.
        /// </summary>
        private static object Fila(int n, int? cambio, int oc, int? dl)
        {
            return new
            {
                Id_Logs = B + n, Medidor = "M" + (B + n), Serie_Medidor = "M" + (B + n), Diametro = "4", DiametroMedidor = "4",
                Marca = "Marca", Modelo = (string)null, FechaInstalacion = new DateTime(2083, 1, n), latitud = "27.1", longitud = "-106.2",
                Nombre = "Pozo " + n, IDCambio = cambio, IdPrestadora = B + 70, IdAprovechamiento = B + 20 + n, Id_Aprovechamiento = "A" + n,
                Estado = "Son", Nombre_Mun = "Hermosillo", Volumen_Titulo = 1234.56m, Titulo = "T83", Lat = 27.123456m, Long = (decimal?)null,
                Uso = "Publico", Id_OC = oc, IdDL = dl
            };
        }

        /// <summary>
        /// Generic so one helper reads the keys of both the plain model and the NMX model.
        /// </summary>
        private static int[] Logs<M>(IEnumerable<M> l, Func<M, int> id) => Vista.Mios(l, id, B).OrderBy(x => x).ToArray();

        [Fact]
        public void ListasDeMedidoresInstaladosActivosPorPrestadoraOficinaYDireccion()
        {
            var dao = new DAOJV_V_MedidoresInstalados();
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            // Row 1: Id_OC B+50, IdDL B+60. Row 2: IDCambio 7, Id_OC B+50, no IdDL. Row 3: Id_OC
            // B+51, IdDL B+60.
            Vista.Insertar(T, Fila(1, null, B + 50, B + 60), Fila(2, 7, B + 50, null), Fila(3, null, B + 51, B + 60));

            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Logs(dao.lista(), x => x.Id_Logs));
            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Logs(dao.listaNMX(), x => x.Id_Logs));
            // Only rows whose IDCambio is null count as active.
            Assert.Equal(new[] { B + 1, B + 3 }, Logs(dao.listaActivos(), x => x.Id_Logs));
            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Logs(dao.listaPorPrestadoraNMX(B + 70), x => x.Id_Logs));
            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Logs(dao.listaPorPrestadora(B + 70), x => x.Id_Logs));
            Assert.Equal(new[] { B + 1, B + 3 }, Logs(dao.listaPorPrestadoraActivos(B + 70), x => x.Id_Logs));
            Assert.Equal(new[] { B + 1, B + 2 }, Logs(dao.listaPorIdOC(B + 50), x => x.Id_Logs));
            Assert.Equal(new[] { B + 1, B + 3 }, Logs(dao.listaPorIdDL(B + 60), x => x.Id_Logs));
            // An unused provider key gives an empty list.
            Assert.Empty(dao.listaPorPrestadoraActivos(B + 99));

            MJV_V_MedidoresInstalados uno = dao.lista().Single(x => x.Id_Logs == B + 1);
            // Serie_Medidor, the string latitud and Volumen_Titulo are read into SerieMedidor,
            // Latitud and VolumenTitulo; Lat keeps its six decimals.
            Assert.Equal(("M8301", "27.1", 1234.56m, 27.123456m, B + 21), (uno.SerieMedidor, uno.Latitud, uno.VolumenTitulo.Value, uno.Lat.Value, uno.IdAprovechamiento));
            // The null Long column comes back as a null Lng.
            Assert.Null(uno.Lng);
            Assert.Null(uno.Idcambio);
            MJV_V_MedidoresInstalados activo = dao.listaActivos().Single(x => x.Id_Logs == B + 3);
            Assert.Equal(("Marca", new DateTime(2083, 1, 3), B + 70, "Pozo 3"), (activo.Marca, activo.FechaInstalacion, activo.IdPrestadora.Value, activo.Nombre));
            Assert.Null(activo.Modelo);
            MJV_V_MedidoresInstaladosNMX nmx = dao.listaPorPrestadoraNMX(B + 70).Single(x => x.Id_Logs == B + 2);
            // The NMX model reads Estado into NombreEstado and keeps IDCambio as Idcambio.
            Assert.Equal(("M8302", 7, "Publico", "Son"), (nmx.Medidor, nmx.Idcambio.Value, nmx.Uso, nmx.NombreEstado));
            MJV_V_MedidoresInstaladosNMX oc = dao.listaPorIdOC(B + 50).Single(x => x.Id_Logs == B + 2);
            Assert.Equal(B + 50, oc.IdOC);
            Assert.Null(oc.IdDL);
            // Row 3 is the only row with Id_OC B+51 and a set IdDL.
            Assert.Equal((B + 51, B + 60), (dao.listaPorIdDL(B + 60).Single(x => x.Id_Logs == B + 3).IdOC, dao.listaPorIdDL(B + 60).Single(x => x.Id_Logs == B + 3).IdDL.Value));
            Vista.Borrar(T, "Id_Logs", B, B + 99);
        }
    }
}
