/*
 * Exercises the smart search over one day's readings. Three meters with ids just above B are
 * seeded into the general-data view and the readings table. Searches combine up to three terms
 * with AND/OR connectors, optionally narrowed to a provider, a basin office or a local office.
 * Logs keeps only the seeded ids, sorted, so other rows in the shared tables do not change the
 * expected arrays.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class BusquedaInteligenteTests : IDisposable
    {
        /// <summary>
        /// Seeded logs are B+1 to B+3, and cleanup deletes the whole range B to B+99.
        /// </summary>
        const int B = 881600;
        const string Dia = "2031-04-07";
        readonly DAOJ_BusquedaInteligente dao = new DAOJ_BusquedaInteligente();

        public BusquedaInteligenteTests()
        {
            Dispose();
            // After the holder come the provider, the state, and the values the basin-office
            // search (7 or 8) and the local-office search (70 or 71) match on, as the last test
            // shows.
            Bd.Activo(B + 1, "RPBQ-M1", "RPBQ-T1", "Ana RPBQ", 881601, "RPBQSON", 7, 70);
            Bd.Activo(B + 2, "RPBQ-M2", "RPBQ-T2", "Luis RPBQ", 881602, "RPBQSIN", 7, 71);
            Bd.Activo(B + 3, "RPBQ-M3", "RPBQ-T3", "Eva RPBQ", 881602, "RPBQSIN", 8, 71);
            // B+1 also has a reading on the next day, which a search for Dia must ignore. B+3's
            // only reading has a null value.
            Bd.Lecturas(B + 1, ("2031-04-07 10:00", 50), ("2031-04-08 10:00", 60));
            Bd.Lecturas(B + 2, ("2031-04-07 10:00", 70));
            Bd.Lecturas(B + 3, ("2031-04-07 11:00", null));
        }

        public void Dispose()
        {
            Bd.Borra("[dbo].[VW_DATOSGENERALES_ACTIVOS]", "Id_Logs", B, B + 99);
            Bd.Borra("[dbo].[Master_Lecturas]", "Id_Logs", B, B + 99);
        }

        static int[] Logs(List<MJ_BusquedaInteligente> l) => l.Select(x => x.Id_Logs).Where(x => x > B && x < B + 99).OrderBy(x => x).ToArray();

        [Fact]
        public void SearchesTheDaysReadingsByTermsJoinedWithAndOr()
        {
            // The padded term " RPBQ-T1 " still finds the meter, so terms are trimmed. Empty
            // strings are unused terms and connectors.
            MJ_BusquedaInteligente a = Assert.Single(dao.lista(Dia, " RPBQ-T1 ", "", "", "", "", "", ""));
            // Pozo, municipality, office and use key come from the seed helper, built from the log
            // id. Falla is a single space when the meter has a reading.
            Assert.Equal((1, B + 1, "RPBQ-T1", "Pozo " + (B + 1), "RPBQ-M1", "2", 50, " ", "AP-" + (B + 1)),
                (a.Consecutivo, a.IdTitulo, a.Titulo, a.Pozo, a.Serie_Medidor, a.Diametro, a.Lectura.Value, a.Falla, a.Id_Aprovechamiento));
            Assert.Equal(("Ana RPBQ", "RPBQSON", "Mun " + (B + 1), "OC " + (B + 1), new DateTime(2031, 4, 7, 10, 0, 0)),
                (a.Titular, a.Estado, a.Nomb_municipio, a.Nomb_Oc, a.Fecha_lectura));

            Assert.Equal(new[] { B + 1, B + 2, B + 3 }, Logs(dao.lista(Dia, "RPBQ", "", "", "", "", "", "")));
            Assert.Equal(new[] { B + 2, B + 3 }, Logs(dao.lista(Dia, "RPBQ", "RPBQSIN", "", "", "AND", "", "")));
            Assert.Equal(new[] { B + 1, B + 3 }, Logs(dao.lista(Dia, "RPBQ-T1", "Eva RPBQ", "", "", "OR", "", "")));
            // (RPBQ-T1 OR RPBQSIN) matches all three meters, and AND Luis then leaves only B+2, so
            // connectors apply left to right. Grouping the other way would also keep B+1.
            Assert.Equal(new[] { B + 2 }, Logs(dao.lista(Dia, "RPBQ-T1", "RPBQSIN", "Luis", "", "OR", "AND", "")));
            // On a day with no readings none of the seeded meters is found.
            Assert.Empty(Logs(dao.lista("2031-04-09", "RPBQ", "", "", "", "", "", "")));
            Assert.Null(Assert.Single(dao.lista(Dia, "RPBQ-T3", "", "", "", "", "", "")).Lectura);
        }

        [Fact]
        public void SearchesWithinAProviderABasinOfficeOrALocalOffice()
        {
            Assert.Equal(new[] { B + 2, B + 3 }, Logs(dao.listaxPrestadora(Dia, "RPBQ", "", "", "", "", "", "", 881602)));
            // Inside the provider search, B+3's null reading gives Falla "F", where a meter with a
            // reading gets " ".
            Assert.Equal("F", dao.listaxPrestadora(Dia, "RPBQ-T3", "", "", "", "", "", "", 881602).Single().Falla);
            // CargaDatos returns the same provider search as a DataTable. B+2 and B+3 make two
            // rows, provided no other rows belong to provider 881602.
            Assert.Equal(2, dao.CargaDatos(Dia, "RPBQ", "", "", "", "", "", "", 881602).Rows.Count);
            Assert.Equal(new[] { B + 1, B + 2 }, Logs(dao.listaIdoc(Dia, "RPBQ", "", "", "", "", "", "", 7)));
            Assert.Equal(new[] { B + 2, B + 3 }, Logs(dao.listaIdDL(Dia, "RPBQ", "", "", "", "", "", "", 71)));
        }
    }
}
