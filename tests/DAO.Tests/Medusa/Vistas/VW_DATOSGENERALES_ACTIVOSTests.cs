/*
 * Inserts three active units into the active general-data view and matching rows into the provider
 * view, then checks the readers of the active data-access class. Some readers filter by title,
 * office, Iddl, provider, unit or meter, and others group the provider view. With base 7400, unit
 * B+1 is titled in office B+50, B+2 is untitled in the same office, and B+3 is titled in office
 * B+51, so each filter has rows to keep and rows to drop.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class VW_DATOSGENERALES_ACTIVOSTests
    {
        private const int B = 7400;
        private const string T = "[dbo].[VW_DATOSGENERALES_ACTIVOS]";
        private const string P = "[dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora]";

        /// <summary>
        /// Iddl is the office plus 10 and the provider is the office plus 20, so office B+50 gives
        /// Iddl B+60 and provider B+70. Meter and use ids are offsets of the unit.
        /// </summary>
        private static object Fila(int idum, int? idTitulo, int idOc, string titulo)
        {
            return new
            {
                Idum = idum, Id_Logs = idum + 10, Fi_Mum = new DateTime(2074, 1, 2), Ff_Mum = (DateTime?)null, Id_Medidor = idum + 20,
                Serie_Medidor = "S" + idum, Medidor = "S" + idum, Idaprovechamiento = idum + 30, Id_Aprovechamiento = "A" + idum,
                Lat = 21f, Long = -101f, Idedo = 14, Clv_Edo = "14", Estado = "Jal", Idmpio = 39, Clv_Mpio = "039", Nombre_Mun = "Gdl",
                Idoc = idOc, Clv_Oc = "VIII", Nom_Oc = "Lerma", Id_Oc = idOc, Idacuifero = 1401, Clv_Acui = "1401", Nom_Acui = "Atemajac",
                Iddl = idOc + 10, Idanexo = 3, Det_Anexo = "D3", Usuario = "U", Volumen_Extraccion = 1f, Idtitulo = idTitulo,
                Titulo = titulo, Titular = "Tr", Volumen_Titulo = 2f, Nombre = "Pozo", Diametro = "4", IdTipoUso = 2, Uso = "Agricola",
                Fechainstalacion = new DateTime(2074, 3, 4), Idprestadora = idOc + 20
            };
        }

        /// <summary>
        /// Passes the list through Vista.Mios with the Idum selector and base B, then sorts
        /// ascending, so expected arrays are written in unit order.
        /// </summary>
        private static int[] Ums(List<MJV_VW_DATOSGENERALES_ACTIVOS> l) => Vista.Mios(l, x => x.Idum, B).OrderBy(x => x).ToArray();

        [Fact]
        public void LeeActivosPorTituloOficinaDireccionPrestadoraYConcesionario()
        {
            var dao = new DAOJV_VW_DATOSGENERALES_ACTIVOS();
            Vista.Borrar(T, "Idum", B, B + 99);
            // The provider view is cleared by office id, a range that covers B+50 and B+51.
            Vista.Borrar(P, "Id_Oc", B, B + 99);
            Vista.Insertar(T, Fila(B + 1, B, B + 50, "T7400-A"), Fila(B + 2, null, B + 50, "T7400-B"), Fila(B + 3, B, B + 51, "T7400-C"));
            Vista.Insertar(P,
                new { IdUM = B + 1, ID_Medidor = B + 21, IdOC = B + 50, IdEdo = 14, Estado = "Jal", IdAcuifero = 1401, Nom_Acui = "Atemajac", Id_Oc = B + 50, IdPrestadora = B + 90 },
                new { IdUM = B + 2, ID_Medidor = B + 22, IdOC = B + 50, IdEdo = 14, Estado = "Jal", IdAcuifero = 1402, Nom_Acui = "Toluquilla", Id_Oc = B + 50, IdPrestadora = B + 90 },
                new { IdUM = B + 3, ID_Medidor = B + 23, IdOC = B + 51, IdEdo = 16, Estado = "Mich", IdAcuifero = 1601, Nom_Acui = "Morelia", Id_Oc = B + 51, IdPrestadora = B + 90 });

            // Without a title the row is left out of lista and listaporIdOc, which lists the titled rows of one office.
            Assert.Equal(new[] { B + 1, B + 3 }, Ums(dao.lista()));
            Assert.Equal(new[] { B + 1 }, Ums(dao.listaporIdOc(B + 50)));
            Assert.Equal(new[] { B + 3 }, Ums(dao.listaporIdOc(B + 51)));
            // listaPorIdOc, with a capital P, also keeps the untitled B+2.
            Assert.Equal(new[] { B + 1, B + 2 }, Ums(dao.listaPorIdOc(B + 50)));
            // Iddl B+61 is office B+51 plus 10, so only B+3 matches.
            Assert.Equal(new[] { B + 3 }, Ums(dao.listaPorIddl(B + 61)));
            // Provider B+70 belongs to office B+50, which gives B+1 and B+2.
            Assert.Equal(new[] { B + 1, B + 2 }, Ums(dao.listaPorIdPrestadora(B + 70)));
            Assert.Equal(new[] { B + 2 }, Ums(dao.listaPorIdUM(B + 2)));
            // The concession search matches part of the title text. 7400- occurs in all three
            // titles, including that of B+2, which has no title id; T7400-C matches one and 7400-Z
            // none.
            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Ums(dao.listaPorConcesionario("7400-")));
            Assert.Equal(new[] { B + 3 }, Ums(dao.listaPorConcesionario("T7400-C")));
            Assert.Empty(Ums(dao.listaPorConcesionario("7400-Z")));

            MJV_VW_DATOSGENERALES_ACTIVOS uno = dao.obtenerPorIdUM(B + 1);
            // DescripcionUso is filled from the Uso column.
            Assert.Equal((B + 11, B + 21, "S" + (B + 1), B + 50, "Agricola", 2), (uno.Id_logs, uno.Id_medidor, uno.Serie_medidor, uno.Id_oc, uno.DescripcionUso, uno.IdTipoUso));
            Assert.Null(uno.Ff_mum);
            Assert.Equal("S" + (B + 1), dao.lista().Single(x => x.Idum == B + 1).Serie_medidor);
            MJV_VW_DATOSGENERALES_ACTIVOS porMedidor = dao.obtenerPorIdMedidor(B + 23);
            // Meter B+23 is unit B+3 plus 20.
            Assert.Equal((B + 3, new DateTime(2074, 3, 4)), (porMedidor.Idum, porMedidor.Fechainstalacion.Value));
            Assert.Null(dao.obtenerPorIdMedidor(B + 99));
            Assert.Null(dao.obtenerPorIdUM(B + 99));
            // k is the 1-based position of B+2 in the full listing, which is not sorted. The
            // one-row page k..k must return the same unit, so both calls need the same row order.
            var pagina = dao.listaPorIdUM(1, int.MaxValue).Select(x => x.Idum).ToList();
            int k = pagina.IndexOf(B + 2) + 1;
            Assert.Equal(new[] { B + 2 }, dao.listaPorIdUM(k, k).Select(x => x.Idum));

            // The provider view gives each office, state and aquifer once.
            Assert.Equal(new int?[] { B + 50, B + 51 }, dao.listaOCsPorIdPrestadora(B + 90).Select(x => x.Idoc).OrderBy(x => x));
            var estado = dao.listaPorIdOcparaEstado(B + 50).Single();
            Assert.Equal((14, "Jal"), (estado.Idedo.Value, estado.Estado));
            // Office B+50 has two distinct aquifers, and each is returned once.
            Assert.Equal(new[] { "Atemajac", "Toluquilla" }, dao.listaPorIdOcparaAcuifero(B + 50).Select(x => x.Nom_acui).OrderBy(x => x));
            Assert.Empty(dao.listaOCsPorIdPrestadora(B + 99));

            Vista.Borrar(T, "Idum", B, B + 99);
            Vista.Borrar(P, "Id_Oc", B, B + 99);
        }
    }
}
