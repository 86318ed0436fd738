/*
 * Checks the DAO over the meter-register view. The test writes rows straight into the view's table
 * through Vista, then reads them back through DAOJV_Vw_Padron_Medidores_Anexo by Idum, by
 * Idprestadora and as a full list, and checks that the columns land in the model's properties.
 * Every key is built from B, so the test only touches Idum values from B to B+99, and it removes
 * them again at the end.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class Vw_Padron_Medidores_AnexoTests
    {
        /// <summary>
        /// Base for every key the test writes. The rows use B+1 and B+2 as Idum and B and B+1 as
        /// Idprestadora, all inside the B..B+99 range that Borrar clears.
        /// </summary>
        private const int B = 7200;
        private const string T = "[dbo].[Vw_Padron_Medidores_Anexo]";

        /// <summary>
        /// Builds one row with a property per view column. The log, aprovechamiento and anexo ids
        /// are offsets of idum: for idum 7201, Id_Logs is 7211 and Idaprovechamiento is 7221, which
        /// the tuple assertion below relies on.
        /// </summary>
        private static object Fila(int idum, int prestadora, DateTime inicio, DateTime? fin)
        {
            return new
            {
                Idum = idum, Id_Logs = idum + 10, FI_MUM = inicio, FF_MUM = fin, Fechainicio = inicio, Fechafin = fin,
                Medidor = "M" + idum, Idaprovechamiento = idum + 20, Id_Aprovechamiento = "A" + idum, Lat = 19.5f, Lat_Grd = 19,
                Lat_Min = 30f, Lat_Seg = 1.5f, Long = -99.25f, Long_Grd = -99, Long_Min = 15f, Long_Seg = 2.5f, Idedo = 9,
                Clv_Edo = "09", Estado = "CDMX", Idmpio = 3, Clv_Mpio = "003", Nombre_Mun = "Coyoacan", Idoc = 13, Clv_Oc = "XIII",
                Clave_Oc = "XIII", Nom_Oc = "Valle", Id_Oc = 13, Idacuifero = 901, Clv_Acui = "0901", Nom_Acui = "Zona", Iddl = 4,
                Nom_Dl = "DL", Idanexo = idum + 30, Det_Anexo = "D" + idum, Usuario = "U", Volumen_Extraccion = 1500.5f,
                Idtitulo = 40, Titulo = "T" + B, Titular = "Titular", Volumen_Titulo = 3000f, Nombre = "Pozo", No_Anexo = "1",
                Idprestadora = prestadora, Uso = (string)null
            };
        }

        [Fact]
        public void LeePadronPorUnidadYPorPrestadora()
        {
            var dao = new DAOJV_Vw_Padron_Medidores_Anexo();
            // Clears rows left behind by an earlier run before inserting, so the counts below see
            // only these three rows.
            Vista.Borrar(T, "Idum", B, B + 99);
            // Idum B+2 appears twice, under two Idprestadora values. A lookup by Idum can
            // therefore return two rows, while prestadora B yields B+1 and B+2 once each.
            Vista.Insertar(T, Fila(B + 1, B, new DateTime(2072, 2, 1), null),
                Fila(B + 2, B, new DateTime(2072, 3, 1), new DateTime(2072, 4, 1)),
                Fila(B + 2, B + 1, new DateTime(2072, 4, 2), null));

            Vista.PorClave(dao.lista, dao.listaPorIdUM, dao.listaPorIdUM, dao.obtenerPorIdUM, x => x.Idum.Value, B + 1, B + 2);
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorIdPrestadora(B).Select(x => x.Idum.Value).OrderBy(x => x));

            MJV_Vw_Padron_Medidores_Anexo uno = dao.obtenerPorIdUM(B + 1);
            MJV_Vw_Padron_Medidores_Anexo enLista = dao.lista().Single(x => x.Idum == B + 1);
            // The same row, fetched three ways, must map the same way each time: the open end date
            // stays null, Long lands in Lon, and the null Uso stays null.
            foreach (MJV_Vw_Padron_Medidores_Anexo m in new[] { uno, enLista, dao.listaPorIdPrestadora(B).Single(x => x.Idum == B + 1) })
            {
                Assert.Equal(new DateTime(2072, 2, 1), m.Fechainicio);
                Assert.Null(m.Fechafin);
                Assert.Equal("XIII", m.Clave_oc);
                Assert.Equal(-99.25f, m.Lon);
                Assert.Equal(-99, m.Long_grd);
                Assert.Equal(1500.5f, m.Volumen_extraccion);
                Assert.Null(m.Uso);
            }
            Assert.Equal((B + 11, "M" + (B + 1), "A" + (B + 1), B + 21), (uno.Id_logs.Value, uno.Medidor, uno.Id_aprovechamiento, uno.Idaprovechamiento.Value));
            // Of the two B+2 rows, only the one under prestadora B carries an end date.
            Assert.Equal(new DateTime(2072, 4, 1), dao.listaPorIdUM(B + 2).Single(x => x.Idprestadora == B).Fechafin);

            // Removes the test rows, then confirms that the prestadora lookup finds nothing.
            Vista.Borrar(T, "Idum", B, B + 99);
            Assert.Empty(dao.listaPorIdPrestadora(B));
        }
    }
}
