/*
 * Checks the maintenance DAO's filters by unit, provider, event type and date. It also checks a
 * list that joins each row with a general-data view and a status table. The test clears and then
 * inserts three maintenance rows, two status rows and two view rows, all keyed by ids near 6300.
 * Limpia removes them again in the finally block, so a failed assertion doesn't leave them behind.
 * Fechas keeps only the two test units and sorts by date, so the order in which the DAO returns
 * rows is not under test.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_MantenimientoTests
    {
        /// <summary>
        /// Units, providers and one event type share numbers: U1, P1 and T are all 6301, and P1 and
        /// P2 also serve as status ids.
        /// </summary>
        private const int U1 = 6301, U2 = 6302, P1 = 6301, P2 = 6302, T = 6301;
        /// <summary>
        /// A and C fall on the same day, ninety minutes apart, and Bf a month later, which lets the
        /// day, month and range filters tell them apart.
        /// </summary>
        private static readonly DateTime A = new DateTime(2061, 4, 10, 9, 30, 0), Bf = new DateTime(2061, 5, 11, 10, 0, 0), C = new DateTime(2061, 4, 10, 11, 0, 0);
        private readonly DAOJ_Master_Mantenimiento dao = new DAOJ_Master_Mantenimiento();

        private static MJ_Master_Mantenimiento M(int idum, DateTime fecha, int tipo, int prestadora, int? estatus, int? inicial)
        {
            return new MJ_Master_Mantenimiento { Idum = idum, Fechamantenimiento = fecha, Tipo_evento = tipo, Lectura_inicial = inicial, Lectura_final = 2,
                Fecharegistro = fecha, Usuariocambio = "u" + idum, Id_estatus = estatus, Idprestadora = prestadora };
        }

        private static DateTime[] Fechas(IEnumerable<MJ_Master_Mantenimiento> l)
        {
            return l.Where(x => x.Idum == U1 || x.Idum == U2).Select(x => x.Fechamantenimiento).OrderBy(x => x).ToArray();
        }

        private void Limpia()
        {
            dao.eliminarPorIdUM(U1);
            dao.eliminarPorIdUM(U2);
            // Rows in the view and the status table are removed by SQL text, while maintenance
            // rows go through the DAO.
            Sql.Ejecuta("delete from VW_DATOSGENERALES_ACTIVOSconPrestadora where IdUM in (@p0, @p1)", U1, U2);
            Sql.Ejecuta("delete from Cat_Estatus where ID_Estatus in (@p0, @p1)", P1, P2);
        }

        [Fact]
        public void AltaListasPorEventoFechaPrestadoraYUnidadActualizacionYBaja()
        {
            Limpia();
            // A is event 2 and C is event 3. The U1 rows belong to provider P1 and the U2 row to
            // P2. A has status P1; the other two rows have P2.
            dao.agregar(M(U1, A, 2, P1, P1, 1));
            dao.agregar(M(U1, Bf, T, P1, P2, 1));
            dao.agregar(M(U2, C, 3, P2, P2, null));
            Sql.Ejecuta("insert into Cat_Estatus (ID_Estatus, Descripcion) values (@p0, 'Activo'), (@p1, 'Baja')", P1, P2);
            Sql.Ejecuta("insert into VW_DATOSGENERALES_ACTIVOSconPrestadora (IdUM, ID_Medidor, Serie_Medidor, ID_Oc) values (@p0, @p0, 'S1', @p0), (@p1, @p1, 'S2', @p0)", U1, U2);
            try
            {
                Assert.Equal(new[] { A, C, Bf }, Fechas(dao.lista()));
                Assert.Equal(new[] { A, Bf }, Fechas(dao.listaPorIdUM(U1)));
                Assert.Equal(2, dao.listaPorIdUM(1, 2).Count);
                Assert.Equal(new[] { A, Bf }, Fechas(dao.listaPorIdPrestadora(P1)));
                Assert.Equal(new[] { Bf }, Fechas(dao.listaPorTipoEvento(T)));
                // A date without a time still finds the 9:30 row, so this filter compares whole
                // days.
                Assert.Equal(new[] { A }, Fechas(dao.listaPorTipoEventoyFechaMantenimiento(2, A.Date)));
                // A year-end date still finds A, which is in April, so this filter is not limited
                // to one day.
                Assert.Equal(new[] { A }, Fechas(dao.listaPorTipoEventoIdPrestadorayFechaMantenimiento(2, P1, new DateTime(2061, 12, 31))));
                Assert.Equal(new[] { A, C }, Fechas(dao.listaPorCambiodeTarjetayFechaMantenimiento(2, 3, A.Date)));
                // Passing A with its 9:30 time still finds C at 11:00 on the same day, while
                // provider P2 keeps A out.
                Assert.Equal(new[] { C }, Fechas(dao.listaPorCambiodeTarjetayFechaMantenimientoIdPrestadora(2, 3, A, P2)));
                Assert.Equal(new[] { A }, Fechas(dao.mantenimientosPorIdUmEntreFechas(U1, new DateTime(2061, 4, 1), new DateTime(2061, 4, 30))));
                Assert.Equal(new[] { A, C }, Fechas(dao.mantenimientosPorDia(A.Date)));
                Assert.Equal(new[] { Bf }, Fechas(dao.manteniminetosDelMesPorIdUM(U1, 2061, 5)));

                // The view rows give each unit its serial, and the status table gives the text of
                // its status.
                var grales = dao.listaPorCambiodeTarjetayFechaMantenimientoDatosGenerales(2, 3, A).Where(x => x.Idum == U1 || x.Idum == U2).OrderBy(x => x.Idum).ToList();
                Assert.Equal(new[] { "S1", "S2" }, grales.Select(x => x.NoSerie));
                // Event types 2 and 3 map to these two texts, and the status texts follow P1 for A
                // and P2 for C.
                Assert.Equal(new[] { "Cambio de Tarjeta", "Cambio de Tarjeta de Unidad de Transmisión" }, grales.Select(x => x.DescripcionEvento));
                Assert.Equal(new[] { "Activo", "Baja" }, grales.Select(x => x.DescripcionEstatus));
                // With both event arguments set to 6301, the Bf row is found, and its type reads
                // as a different description.
                Assert.Equal("Cambio de Medidor", dao.listaPorCambiodeTarjetayFechaMantenimientoDatosGenerales(T, T, Bf).Single(x => x.Idum == U1).DescripcionEvento);

                MJ_Master_Mantenimiento c = dao.obtenerPorIdUM(U2);
                Assert.Equal(C, c.Fechamantenimiento);
                Assert.Null(c.Lectura_inicial);
                Assert.Null(c.Fechacambio);
                // U1 has two rows, so the single-row lookup gives null; unit 6399 has none.
                Assert.Null(dao.obtenerPorIdUM(U1));
                Assert.Null(dao.obtenerPorIdUM(6399));
                // One minute off A finds nothing, so this lookup matches the exact time.
                Assert.Null(dao.obtenrPorIdUmFecha(U1, A.AddMinutes(1)));

                MJ_Master_Mantenimiento a = dao.obtenrPorIdUmFecha(U1, A);
                a.Lectura_final = 50;
                a.Fechacambio = new DateTime(2061, 6, 1);
                // Updates only the row at A; the Bf row keeps Lectura_final 2.
                dao.actualizarPorIdumFecha(a);
                Assert.Equal(50, dao.obtenrPorIdUmFecha(U1, A).Lectura_final);
                Assert.Equal(2, dao.obtenrPorIdUmFecha(U1, Bf).Lectura_final);
                c.Usuariocambio = "v";
                // actualizar writes a null status, which reads back as null.
                c.Id_estatus = null;
                dao.actualizar(c);
                Assert.Equal("v", dao.obtenerPorIdUM(U2).Usuariocambio);
                Assert.Null(dao.obtenerPorIdUM(U2).Id_estatus);

                dao.eliminarPorIdUMFecha(U1, A);
                Assert.Equal(new[] { Bf }, Fechas(dao.listaPorIdUM(U1)));
                dao.eliminarPorIdUM(U2);
                Assert.Empty(dao.listaPorIdUM(U2));
            }
            finally
            {
                Limpia();
            }
        }
    }
}
