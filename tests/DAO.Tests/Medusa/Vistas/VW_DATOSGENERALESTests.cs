/*
 * Inserts three general-data rows, one for unit B+1 and two for B+2, checks them through the
 * view's list, by-unit list and single lookup, and deletes them by Idum range.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class VW_DATOSGENERALESTests
    {
        private const int B = 7300;
        private const string T = "[dbo].[VW_DATOSGENERALES]";

        /// <summary>
        /// Other ids are offsets of the unit: for 7301 the log is 7311, the meter 7321 and the use
        /// 7331. Only the meter end date, the state and the diameter vary between rows.
        /// </summary>
        private static object Fila(int idum, DateTime? ffMum, int? idedo, string diametro)
        {
            return new
            {
                Idum = idum, Id_Logs = idum + 10, Fi_Mum = new DateTime(2073, 1, 2), Ff_Mum = ffMum, Id_Medidor = idum + 20,
                Serie_Medidor = "S" + idum, Idaprovechamiento = idum + 30, Id_Aprovechamiento = "A" + idum, Lat = 20.25f, Long = -100.5f,
                Idedo = idedo, Clv_Edo = "11", Estado = "Gto", Idmpio = 7, Clv_Mpio = "007", Nombre_Mun = "Celaya", Idoc = 8, Clv_Oc = "VIII",
                Nom_Oc = "Lerma", Id_Oc = 8, Idacuifero = 1115, Clv_Acui = "1115", Nom_Acui = "Celaya", Iddl = 11, Nom_Dl = "Gto",
                Idanexo = 5, Det_Anexo = "D5", Usuario = "U", Volumen_Extraccion = 10.5f, Idtitulo = 6, Titulo = "T6", Titular = "Tr",
                Volumen_Titulo = 20f, Fi_Map = new DateTime(2073, 1, 1), Ff_Map = (DateTime?)null, Diametro = diametro
            };
        }

        [Fact]
        public void LeeDatosGeneralesPorUnidad()
        {
            var dao = new DAOJV_VW_DATOSGENERALES();
            Vista.Borrar(T, "Idum", B, B + 99);
            Vista.Insertar(T, Fila(B + 1, null, null, "4"), Fila(B + 2, new DateTime(2073, 5, 6), 11, "6"), Fila(B + 2, null, 11, "8"));

            Vista.PorClave(dao.lista, dao.listaPorIdUM, dao.listaPorIdUM, dao.obtenerPorIdUM, x => x.Idum, B + 1, B + 2);

            MJV_VW_DATOSGENERALES uno = dao.obtenerPorIdUM(B + 1);
            Assert.Equal((B + 11, B + 21, "S" + (B + 1), B + 31, "4"), (uno.Id_logs, uno.Id_medidor, uno.Serie_medidor, uno.Idaprovechamiento, uno.Diametro));
            Assert.Equal(new DateTime(2073, 1, 2), uno.Fi_mum);
            Assert.Null(uno.Ff_mum);
            Assert.Null(uno.Ff_map);
            Assert.Null(uno.Idedo);
            // The Long column is read through Lon.
            Assert.Equal(-100.5f, uno.Lon);
            Assert.Equal(("VIII", 8, "Gto"), (uno.Clv_oc, uno.Id_oc.Value, uno.Nom_dl));
            // Diameter is text and 6 sorts before 8, so the ended row comes first and the open one
            // second.
            Assert.Equal(new DateTime?[] { new DateTime(2073, 5, 6), null }, dao.listaPorIdUM(B + 2).OrderBy(x => x.Diametro).Select(x => x.Ff_mum));

            Vista.Borrar(T, "Idum", B, B + 99);
        }
    }
}
