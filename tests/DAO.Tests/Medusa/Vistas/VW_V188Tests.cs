/*
 * Tests two DAOs, one over v_VistaV188 and one over v_VistaV188Detalle, each against three rows
 * keyed by Id_Logs. Each row sets Id_Oc and may leave IdDL or IdPrestadora null. The rows are laid
 * out so that the filters by IdPrestadora, by Id_Oc and by IdDL each return a different pair.
 * Every test clears its key range before inserting and again at the end.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class VW_V188Tests
    {
        /// <summary>
        /// Two separate ranges, so each test clears and filters only its own rows.
        /// </summary>
        private const int B = 8900;
        private const int BD = 9000;

        [Fact]
        public void FallasPorPrestadoraOficinaYDireccion()
        {
            const string T = "[dbo].[v_VistaV188]";
            var dao = new DAOJ_VW_V188();
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            // Row 1 leaves Diagnostico and Dias_T_T null; rows 2 and 3 get "Bateria" and 4.
            Func<int, int?, int, int?, object> fila = (n, dl, oc, prestadora) => new
            {
                Serie_Medidor = "S" + n, Id_Logs = B + n, Fecha_Ap = new DateTime(2089, 1, n), Tipo = "NL", Tipo_Falla = "Sin lectura",
                Diagnostico = n == 1 ? null : "Bateria", Fecha_Solucion = (DateTime?)null, Dias_T_T = n == 1 ? (int?)null : 4,
                Id_Oc = oc, IdDL = dl, IdPrestadora = prestadora
            };
            // Row 1: Id_Oc B+50, provider B+70, no IdDL. Row 2: IdDL B+60, Id_Oc B+50, no
            // provider. Row 3: IdDL B+60, Id_Oc B+51, provider B+70.
            Vista.Insertar(T, fila(1, null, B + 50, B + 70), fila(2, B + 60, B + 50, null), fila(3, B + 60, B + 51, B + 70));

            // Keeps only this test's keys and sorts them, so the DAO's row order is not checked.
            Func<List<MJV_V188>, int[]> logs = l => Vista.Mios(l, x => x.Id_logs, B).OrderBy(x => x).ToArray();
            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, logs(dao.lista()));
            // The provider filter skips row 2, whose IdPrestadora is null.
            Assert.Equal(new[] { B + 1, B + 3 }, logs(dao.listaporIdPrestadora(B + 70)));
            Assert.Equal(new[] { B + 1, B + 2 }, logs(dao.listaporIdOC(B + 50)));
            Assert.Equal(new[] { B + 2, B + 3 }, logs(dao.listaporIdDL(B + 60)));
            Assert.Empty(dao.listaporIdDL(B + 99));
            MJV_V188 uno = dao.listaporIdOC(B + 50).Single(x => x.Id_logs == B + 1);
            // The columns Id_Oc and Fecha_Ap are read into IdOc and Fecha_ap.
            Assert.Equal(("S1", "NL", "Sin lectura", B + 50, B + 70, new DateTime(2089, 1, 1)), (uno.Serie_medidor, uno.Tipo, uno.Tipo_falla, uno.IdOc, uno.IdPrestadora.Value, uno.Fecha_ap.Value));
            Assert.Null(uno.Diagnostico);
            Assert.Null(uno.Dias_T_T);
            Assert.Null(uno.IdDL);
            // Row 2 is the one that carries a diagnosis and a day count.
            Assert.Equal(("Bateria", 4), (dao.lista().Single(x => x.Id_logs == B + 2).Diagnostico, dao.lista().Single(x => x.Id_logs == B + 2).Dias_T_T.Value));
            Vista.Borrar(T, "Id_Logs", B, B + 99);
        }

        [Fact]
        public void DetalleDeMedidorPorPrestadoraOficinaYDireccion()
        {
            const string T = "[dbo].[v_VistaV188Detalle]";
            var dao = new DAOJ_VW_V188_Detalle();
            Vista.Borrar(T, "Id_Logs", BD, BD + 99);
            // FechaInstalacion is null only for row 1; Medidor and Serie_Medidor both hold "S" +
            // n.
            Func<int, int?, int, int?, object> fila = (n, dl, oc, prestadora) => new
            {
                Id_Logs = BD + n, Medidor = "S" + n, Serie_Medidor = "S" + n, Marca = "Marca" + n, Modelo = "Modelo", Diametro = "4",
                FechaInstalacion = n == 1 ? (DateTime?)null : new DateTime(2090, 1, n), Id_Oc = oc, IdDL = dl, IdPrestadora = prestadora
            };
            // Same layout of Id_Oc, IdDL and IdPrestadora as the first test, offset from BD.
            Vista.Insertar(T, fila(1, null, BD + 50, BD + 70), fila(2, BD + 60, BD + 50, null), fila(3, BD + 60, BD + 51, BD + 70));

            Func<List<MJV_V188_Detalle>, int[]> logs = l => Vista.Mios(l, x => x.Id_logs, BD).OrderBy(x => x).ToArray();
            Assert.Equal(new[] { BD + 1, BD + 2, BD + 3 }, logs(dao.lista()));
            Assert.Equal(new[] { BD + 1, BD + 3 }, logs(dao.listaporIdPrestadora(BD + 70)));
            Assert.Equal(new[] { BD + 1, BD + 2 }, logs(dao.listaporIdOC(BD + 50)));
            Assert.Equal(new[] { BD + 2, BD + 3 }, logs(dao.listaporIdDL(BD + 60)));
            MJV_V188_Detalle tres = dao.listaporIdPrestadora(BD + 70).Single(x => x.Id_logs == BD + 3);
            // Row 3 is the only one with all three filter columns set, so every nullable value is
            // read here.
            Assert.Equal(("S3", "Marca3", "Modelo", "4", BD + 51, BD + 60, new DateTime(2090, 1, 3), BD + 70), (tres.Serie_medidor, tres.Marca, tres.Modelo, tres.Diametro, tres.IdOc, tres.IdDL.Value, tres.Fechainstalacion.Value, tres.IdPrestadora.Value));
            MJV_V188_Detalle uno = dao.listaporIdOC(BD + 50).Single(x => x.Id_logs == BD + 1);
            Assert.Null(uno.Fechainstalacion);
            Assert.Null(uno.IdDL);
            // Row 2 was inserted with no provider.
            Assert.Null(dao.listaporIdDL(BD + 60).Single(x => x.Id_logs == BD + 2).IdPrestadora);
            Assert.Equal("S1", dao.lista().Single(x => x.Id_logs == BD + 1).Serie_medidor);
            Vista.Borrar(T, "Id_Logs", BD, BD + 99);
        }
    }
}
