/*
 * Tests the readings DAO over v_LecturasPorAprovechamiento and its variant with provider. The
 * variant gets the same rows without Medidor and IdAprovechamiento, plus Clv_OC, Clv_Acui and
 * Clv_Edo. Log B+1 is read on 5 and 6 March 2082, the second reading without a value, and log B+2
 * on 5 March. The checks cover the shared key checks, one day, date ranges, months, single reads,
 * paging and log ids grouped by key. A fourth reading with no title is added last.
 */
using DAO.DAOJ;
using DAO.DTOs;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class V_LecturasPorAprovechamientoTests
    {
        private const int B = 8200;
        private const string T = "[dbo].[v_LecturasPorAprovechamiento]";
        private const string P = "[dbo].[v_LecturasPorAprovechamientoConPrestadora]";

        /// <summary>
        /// Returns a dictionary so ConPrestadora can add and drop columns. Id_Logs, ID_Medidor and
        /// IdAprovechamiento are all B+n, and titulo may be null.
        /// </summary>
        private static Dictionary<string, object> Fila(int n, DateTime fecha, int? lectura, int? titulo)
        {
            return Vista.Columnas(new
            {
                Id_Logs = B + n, Serie_Medidor = "S" + (B + n), Medidor = "S" + (B + n), IdAprovechamiento = B + n,
                Id_Aprovechamiento = "A" + (B + n), Det_Anexo = "D", IdTitulo = titulo, Titulo = "T82", Titular = "Tr", Lectura = lectura,
                Fecha_Hora = fecha, Lat = 26.5f, Long = -105.5f, Estado = "Chih", Nombre_Mun = "Delicias", Nom_Oc = "Bravo", IdUM = B + 10 + n,
                IdOC = B + 50, Nom_Acui = (string)null, ID_Medidor = B + n, Usuario = "U", IdGiroIndustrial = B + 60, IdGrupoEmpresa = B + 70,
                IdTipoUso = B + 80, IdDL = B + 90, Diametro = "4", Nombre = "Pozo", IdPrestadora = B + 95
            });
        }

        /// <summary>
        /// Copies the row, adds the three keys and removes Medidor and IdAprovechamiento. The copy
        /// leaves the row for T unchanged.
        /// </summary>
        private static Dictionary<string, object> ConPrestadora(Dictionary<string, object> fila)
        {
            var d = new Dictionary<string, object>(fila) { ["Clv_OC"] = "C82", ["Clv_Acui"] = B + 40, ["Clv_Edo"] = B + 45 };
            d.Remove("Medidor");
            d.Remove("IdAprovechamiento");
            return d;
        }

        /// <summary>
        /// A day of March 2082 at the given hour, for example D(5, 8) is 5 March 08:00.
        /// </summary>
        private static DateTime D(int dia, int hora = 0) => new DateTime(2082, 3, dia, hora, 0, 0);

        /// <summary>
        /// Keeps only this class's keys in the returned order, without sorting.
        /// </summary>
        private static int[] Logs(IEnumerable<MJV_V_LecturasPorAprovechamiento> l) => Vista.Mios(l, x => x.Idlog, B);

        [Fact]
        public void LecturasPorLogMedidorTituloFechaYAgrupadas()
        {
            var dao = new DAOJV_V_LecturasPorAprovechamiento();
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            Vista.Borrar(P, "Id_Logs", B, B + 99);
            // Example: log B+1 at 5 March 08:00 with 10 and at 6 March 08:00 with no reading, and
            // log B+2 at 5 March 09:00 with 30.
            var filas = new[] { Fila(1, D(5, 8), 10, B), Fila(1, D(6, 8), null, B), Fila(2, D(5, 9), 30, B + 1) };
            Vista.Insertar(T, filas);
            Vista.Insertar(P, filas.Select(ConPrestadora).ToArray());

            // B+2 is the unique key and B+1 the repeated one, since it has two readings. The
            // one-argument and two-argument overloads of listaPorIdLog serve as the list by key
            // and the paged call.
            Vista.PorClave(dao.lista, dao.listaPorIdLog, dao.listaPorIdLog, dao.obtenerPorIdLog, x => x.Idlog, B + 2, B + 1);
            MJV_V_LecturasPorAprovechamiento dos = dao.obtenerPorIdLog(B + 2);
            // IdGiro and IdGrupo are read from IdGiroIndustrial and IdGrupoEmpresa.
            Assert.Equal(("S8202", B + 1, 30, B + 12, B + 50, B + 2, B + 60, B + 70, B + 80), (dos.Serie_medidor, dos.IdTitulo, dos.Lectura.Value, dos.Idum, dos.IdOC, dos.Id_Medidor, dos.IdGiro.Value, dos.IdGrupo.Value, dos.IdTipoUso.Value));
            Assert.Equal((26.5f, -105.5f, "Delicias", D(5, 9)), (dos.Latitud, dos.Longitud, dos.Nom_mun, dos.Fecha_hora));
            Assert.Null(dos.Nom_acui);

            // One day by meter, title or use; Falla marks the day without a reading.
            var sinLectura = dao.listaPorFecha_IDMedidor(D(6), B + 1).Single();
            // The 6 March reading has a null Lectura, so Falla is "F" and Cuantos is empty.
            Assert.Equal(("F", "", B + 90, "Pozo"), (sinLectura.Falla, sinLectura.Cuantos, sinLectura.IdDL.Value, sinLectura.Nombre));
            // A day with a reading gives an empty Falla.
            Assert.Equal("", dao.listaPorFecha_IDMedidor(D(5), B + 1).Single().Falla);
            Assert.Equal(B + 1, dao.listaPorFecha_IDTitulo(D(5), B).Single().Id_Medidor);
            Assert.Equal(B + 95, dao.listaPorFecha_IDAprovechamiento(D(5), B + 2).Single().IdPrestadora);
            Assert.Equal(new[] { B + 1, B + 2 }, Logs(dao.listaPorFecha(D(5))).OrderBy(x => x));
            Assert.Equal("S8201", dao.listaPorFecha(D(5)).Single(x => x.IdTitulo == B).Serie_medidor);

            // Date ranges keep the day only, the last day whole; rows come by Fecha_Hora.
            Assert.Equal(new[] { B + 1, B + 2, B + 1 }, dao.listaPorFecha_IDGiro(D(1), D(6), B + 60).Select(x => x.Id_Medidor));
            // Ending at D(5) keeps both 5 March readings and leaves out the 6th.
            Assert.Equal(new[] { B + 1, B + 2 }, dao.listaPorFecha_IDGrupo(D(1), D(5), B + 70).Select(x => x.Id_Medidor));
            Assert.Equal(new int?[] { B + 95, B + 95, B + 95 }, dao.listaPorFecha_IDTipoUso(D(1), D(6), B + 80).Select(x => x.IdPrestadora));
            // Log B+1 up to D(5) has only its 5 March reading; up to D(6) it has both.
            Assert.Single(dao.listaPorIdlogEntreFechas(B + 1, D(1), D(5)));
            Assert.Equal(2, dao.listaPorIdlogEntreFechas(B + 1, D(1), D(6)).Count);
            Assert.Single(dao.listaPorIdMedidorEntreFechas(B + 1, D(1), D(5)));
            Assert.Equal(new[] { "S8201", "S8201" }, dao.listaPorIdTituloEntreFechas(B, D(1), D(7)).Select(x => x.Serie_medidor));

            // By use and by month.
            Assert.Equal(new[] { B + 95, B + 95 }, dao.listaPorIdAprovechamiento("A8201").Select(x => x.IdPrestadora.Value));
            // A null key matches nothing and gives an empty list, not null.
            Assert.Empty(dao.listaPorIdAprovechamiento(null));
            Assert.Equal(new[] { "S8201", "S8201" }, dao.listaLecturasDelMesPorAprovechamiento("A8201", 2082, 3).Select(x => x.Serie_medidor));
            // No reading falls in April.
            Assert.Empty(dao.listaLecturasDelMesPorAprovechamiento("A8201", 2082, 4));
            Assert.Equal(2, dao.listaLecturasDelMesPorID_Medidor(B + 1, 2082, 3).Count);
            Assert.Empty(dao.listaLecturasDelMesPorID_Medidor(B + 1, 2082, 2));

            // Single reads: null unless exactly one row matches.
            Assert.Equal(("S8201", B), (dao.obtenerPorIdLogFecha(B + 1, D(5)).Serie_medidor, dao.obtenerPorIdLogFecha(B + 1, D(5)).IdTitulo));
            Assert.Null(dao.obtenerPorIdLogFecha(B + 1, D(7)));
            Assert.Equal(B + 1, dao.obtenerPorIdLogYFecha(B + 2, D(5)).IdTitulo);
            Assert.Null(dao.obtenerPorIdLogYFecha(B + 2, D(6)));
            Assert.Equal("S8202", dao.obtenerPorIdMedidorFecha(B + 2, D(5)).Serie_medidor);
            Assert.Null(dao.obtenerPorIdMedidorFecha(B + 2, D(6)));
            Assert.Equal(("S8202", B + 95), (dao.obtenerPorIdMedidor(B + 2).Serie_medidor, dao.obtenerPorIdMedidor(B + 2).IdPrestadora.Value));
            // Meter B+1 has two rows, so the single read gives null.
            Assert.Null(dao.obtenerPorIdMedidor(B + 1));
            Assert.Equal(new[] { B + 1, B + 1 }, dao.listaPorIdMedidor(B + 1).Select(x => x.Id_Medidor));
            // The paged call by meter returns ids in ascending order; k is the 1-based position of
            // meter B+2.
            var medidores = dao.listaPorIdMedidor(1, int.MaxValue).Select(x => x.Id_Medidor).ToList();
            Assert.Equal(medidores.OrderBy(x => x), medidores);
            int k = medidores.IndexOf(B + 2) + 1;
            Assert.Equal(new[] { B + 2 }, dao.listaPorIdMedidor(k, k).Select(x => x.Id_Medidor));

            // Log ids grouped by office, aquifer and state: the two readings of one log give one pair.
            Assert.Equal(new[] { ("C82", B + 1), ("C82", B + 2) }, dao.listaIdLogsAgrupadaPorOC().Where(x => x.Idlog > B && x.Idlog < B + 100).Select(x => (x.ClaveOC, x.Idlog)).OrderBy(x => x.Item2));
            Assert.Equal(new[] { new DTO_CveAcuiferoIdLog(B + 40, B + 1), new DTO_CveAcuiferoIdLog(B + 40, B + 2) }, dao.listaIdLogsAgrupadaPorAcuifero().Where(x => x.IdLog > B && x.IdLog < B + 100).OrderBy(x => x.IdLog));
            Assert.Equal(new[] { new DTO_CveEstadoIdLog(B + 45, B + 1), new DTO_CveEstadoIdLog(B + 45, B + 2) }, dao.listaIdLogsAgrupadaPorEstado().Where(x => x.Idlog > B && x.Idlog < B + 100).OrderBy(x => x.Idlog));

            // A reading without a title is left out of the day list and of the day lookup by log.
            Vista.Insertar(T, Fila(3, D(5, 10), 5, null));
            // Still two logs for 5 March: B+3 is not listed.
            Assert.Equal(2, Logs(dao.listaPorFecha(D(5))).Length);
            Assert.Null(dao.obtenerPorIdLogFecha(B + 3, D(5)));

            // Clears both views, since each received its own copy of the rows.
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            Vista.Borrar(P, "Id_Logs", B, B + 99);
        }
    }
}
