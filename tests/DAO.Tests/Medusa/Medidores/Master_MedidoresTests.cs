/*
 * Runs the core meter data access class through inserts, filtered lists, view joins, serial
 * lookups, updates and deletes, using meters 6501 to 6506. The first test seeds five meters, plus
 * unit rows and view rows linked by E, and cleans up in finally. The second test checks that
 * serial lookups need exactly one row with the matching status, using a serial that contains an
 * apostrophe.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_MedidoresTests
    {
        /// <summary>
        /// E and P share the value 6501. It is used as the status, the ID_Oc, the IdDl and the
        /// provider id, so one number links the seeded rows.
        /// </summary>
        private const int B = 6500, E = 6501, P = 6501;
        private readonly DAOJ_Master_Medidores dao = new DAOJ_Master_Medidores();

        private static MJ_Master_Medidores M(int id, int estatus, string serie, DateTime? retiro)
        {
            return new MJ_Master_Medidores { Id_medidor = id, Id_estatus = estatus, Serie_medidor = serie, Fecharetiro = retiro, Idprestadora = P,
                Fechainiciooperaciones = new DateTime(2061, 7, 1), Fecharegistro = new DateTime(2061, 7, 2, 8, 15, 0), Idtipomedidor = 1, Diametromedidor = "2in" };
        }

        private static int[] Ids<T>(IEnumerable<T> l, Func<T, int> id)
        {
            return l.Select(id).Where(x => x > B && x < B + 10).OrderBy(x => x).ToArray();
        }

        private void Limpia()
        {
            // Also clears 6506, which none of these tests insert. The unit and view deletes target
            // the same ids and keys that the seeding writes.
            for (int i = 1; i <= 6; i++) dao.eliminarPorID_Medidor(B + i);
            Sql.Ejecuta("delete from Master_UnidadMedicion where ID_Medidor in (@p0, @p1)", B + 3, B + 5);
            Sql.Ejecuta("delete from VW_DATOSGENERALES_ACTIVOSconPrestadora where ID_Oc = @p0", E);
        }

        [Fact]
        public void AltaListasPorEstatusPrestadoraUnidadYVistaActualizacionesYBaja()
        {
            Limpia();
            dao.agregar(M(B + 1, 1, "M6501", null));
            dao.agregar(M(B + 2, E, "M6502", new DateTime(2061, 8, 1)));
            dao.agregar(M(B + 3, E, "M6503", null));
            dao.agregar(M(B + 4, 3, "M6504", null));
            dao.agregar(M(B + 5, E, "M6501", null));
            Sql.Ejecuta("insert into Master_UnidadMedicion (Id_UM, ID_Medidor, Id_Logs, FechaRegistro, FechaInicio, IdPrestadora) values (@p0, @p0, @p0, '2061-01-01', '2061-01-01', @p0), (@p1, @p1, @p1, '2061-01-01', '2061-01-01', @p1)", B + 3, B + 5);
            Sql.Ejecuta("insert into VW_DATOSGENERALES_ACTIVOSconPrestadora (IdUM, ID_Medidor, Serie_Medidor, IdPrestadora, ID_Oc, IdDl) values (@p1, @p1, 'M6501', @p2, @p0, @p0), (@p3, @p3, 'M6503', null, @p0, 1)", E, B + 1, P, B + 3);
            try
            {
                // Meter 6502 is left out; it is the only seeded row with a Fecharetiro. Later in
                // the test, 6501 also drops out once it gets a retirement date.
                Assert.Equal(new[] { B + 1, B + 3, B + 4, B + 5 }, Ids(dao.lista(), x => x.Id_medidor));
                Assert.Equal(new[] { B + 2, B + 3, B + 5 }, Ids(dao.listaPorID_Estatus(E), x => x.Id_medidor));
                Assert.Equal(new[] { B + 3 }, Ids(dao.listaPorID_EstatusConUnidadMedicion(E), x => x.Id_medidor));
                Assert.Equal(new[] { B + 2, B + 3, B + 5 }, Ids(dao.listaPorIdPrestadoraYEstatus(P, E), x => x.Id_medidor));
                Assert.Equal(new[] { B + 2 }, Ids(dao.listaPorIdPrestadoraYEstatusSinUnidadMedicion(P, E), x => x.Id_medidor));
                Assert.Equal(new[] { B + 1, B + 3 }, Ids(dao.listaPorIdOc(E), x => x.Id_medidor));
                MJV_VW_DATOSGENERALES_ACTIVOS vista = dao.listaPorIddl(E).Single();
                Assert.Equal("M6501", vista.Serie_medidor);
                Assert.Equal(P, vista.Idprestadora);
                // The 6503 view row was seeded with a null provider, and the null reaches the
                // result unchanged.
                Assert.Null(dao.listaPorIdOc(E).Single(x => x.Id_medidor == B + 3).Idprestadora);
                Assert.Equal("M6503", dao.listaPorID_Medidor(B + 3).Single().Serie_medidor);
                Assert.Equal(2, dao.listaPorID_Medidor(1, 2).Count);
                Assert.True(dao.obtieneMaximo_IDMedidor("ignorado", "ignorada") >= B + 5);

                MJ_Master_Medidores dos = dao.obtenerPorID_Medidor(B + 2);
                Assert.Equal(new DateTime(2061, 8, 1), dos.Fecharetiro);
                // Fecharegistro keeps its 08:15 time of day. Fecharetiro (here) and
                // Fechainstalacion (in the other meter tests) read back as plain dates.
                Assert.Equal(new DateTime(2061, 7, 2, 8, 15, 0), dos.Fecharegistro);
                Assert.Null(dos.Fechainstalacion);
                Assert.Equal(B + 1, dao.obtenerPorSerie_Medidor("M6501").Id_medidor);
                Assert.Equal(B + 4, dao.obtenerPorSerie_MedidorEstatus3("M6504").Id_medidor);

                dao.actualizarEstatus(B + 2, 3);
                Assert.Equal(3, dao.obtenerPorID_Medidor(B + 2).Id_estatus);
                dos.Diametromedidor = "4in";
                dos.Idprestadora = null;
                dos.Fechainstalacion = new DateTime(2061, 7, 5);
                dao.actualizar(dos);
                dos = dao.obtenerPorID_Medidor(B + 2);
                Assert.Equal("4in", dos.Diametromedidor);
                Assert.Null(dos.Idprestadora);
                // The object dos was read before actualizarEstatus changed the status to 3. It
                // still carried E, and actualizar wrote E back, so actualizar overwrites the
                // status along with the other fields.
                Assert.Equal(E, dos.Id_estatus);
                dao.actualizarSustituciones(new MJ_Master_Medidores { Id_medidor = B + 1, Id_estatus = 2, Fecharetiro = new DateTime(2061, 9, 1, 17, 0, 0) });
                MJ_Master_Medidores uno = dao.obtenerPorID_Medidor(B + 1);
                Assert.Equal(new DateTime(2061, 9, 1), uno.Fecharetiro);
                Assert.Null(uno.Fechaterminooperaciones);
                // The object passed in had no serial, yet M6501 is still stored. This partial
                // update leaves the serial untouched, and the 17:00 retirement time is stored as
                // the date only.
                Assert.Equal("M6501", uno.Serie_medidor);
                Assert.DoesNotContain(dao.lista(), x => x.Id_medidor == B + 1);

                dao.eliminarPorID_Medidor(B + 3);
                Assert.Null(dao.obtenerPorID_Medidor(B + 3));
                Assert.Empty(dao.listaPorID_Medidor(B + 3));
            }
            finally
            {
                Limpia();
            }
        }

        [Fact]
        public void SerieSoloConUnaFilaDelEstatusPedido()
        {
            const int C = 6590;
            dao.eliminarPorID_Medidor(C + 1);
            dao.eliminarPorID_Medidor(C + 2);
            // The apostrophe in the serial checks that the value reaches the database intact.
            dao.agregar(M(C + 1, 3, "O'6590", null));
            try
            {
                // The only row with this serial has status 3, and the general serial lookup does
                // not return it.
                Assert.Null(dao.obtenerPorSerie_Medidor("O'6590"));
                Assert.Equal(C + 1, dao.obtenerPorSerie_MedidorEstatus3("O'6590").Id_medidor);
                dao.agregar(M(C + 2, 3, "O'6590", null));
                // Two rows now have status 3 and this serial, so the status-3 lookup returns null
                // instead of picking one.
                Assert.Null(dao.obtenerPorSerie_MedidorEstatus3("O'6590"));
                Assert.Null(dao.obtenerPorSerie_Medidor(null));
            }
            finally
            {
                dao.eliminarPorID_Medidor(C + 1);
                dao.eliminarPorID_Medidor(C + 2);
            }
        }
    }
}
