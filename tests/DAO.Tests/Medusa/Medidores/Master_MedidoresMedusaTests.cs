/*
 * Runs the Medusa meter data access class through inserts, list queries, joins with other tables,
 * lookups, partial updates and deletes. The test seeds five meters, 6701 to 6705, with mixed
 * statuses and serials. It then writes linked rows into the measuring-unit table and two view
 * tables, so each filter has rows it should keep and rows it should drop. Every list result passes
 * through Ids, so other data in the database does not affect the assertions. Limpia runs before
 * the seeding and again in finally, so the database is left the same whether the test passes or
 * fails.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_MedidoresMedusaTests
    {
        /// <summary>
        /// E and P share the value 6701. That one number serves as the status, the ID_Oc, the IdDl
        /// and the provider id, so a single value links all the seeded rows.
        /// </summary>
        private const int B = 6700, E = 6701, P = 6701;
        private readonly DAOJ_Master_MedidoresMedusa dao = new DAOJ_Master_MedidoresMedusa();

        private static MJ_Master_MedidoresMedusa M(int id, int estatus, string serie)
        {
            return new MJ_Master_MedidoresMedusa { Id_medidor = id, Id_estatus = estatus, Serie_medidor = serie, Idprestadora = P, Idmarca = 11, Idmodelo = 12,
                Descripcion = "d" + id, Fechainstalacion = new DateTime(2061, 7, 1, 14, 30, 0), Fechainiciooperaciones = new DateTime(2061, 7, 1), Fecharegistro = new DateTime(2061, 7, 2) };
        }

        /// <summary>
        /// Keeps only ids strictly between B and B + 10, that is 6701 to 6709, in ascending order.
        /// For example, the list [6705, 12, 6701] becomes [6701, 6705].
        /// </summary>
        private static int[] Ids<T>(IEnumerable<T> l, Func<T, int> id)
        {
            return l.Select(id).Where(x => x > B && x < B + 10).OrderBy(x => x).ToArray();
        }

        /// <summary>
        /// Removes all five meters, the unit rows for 6703 and 6705, and the view rows keyed by E.
        /// The two view tables are written directly by this test, so they need their own deletes.
        /// </summary>
        private void Limpia()
        {
            for (int i = 1; i <= 5; i++) dao.eliminarPorID_Medidor(B + i);
            Sql.Ejecuta("delete from Master_UnidadMedicion where ID_Medidor in (@p0, @p1)", B + 3, B + 5);
            Sql.Ejecuta("delete from VW_DATOSGENERALES_ACTIVOSconPrestadora where ID_Oc = @p0", E);
            Sql.Ejecuta("delete from VW_Master_Medidores where ID_Estatus = @p0", E);
        }

        [Fact]
        public void AltaListasVistasVerificacionActualizacionesYBaja()
        {
            Limpia();
            dao.agregar(M(B + 1, 1, "MM6701"));
            dao.agregar(M(B + 2, E, "MM6702"));
            dao.agregar(M(B + 3, E, "MM6703"));
            dao.agregar(M(B + 4, 3, "MM6704"));
            dao.agregar(M(B + 5, E, "MM6701"));
            // Only 6703 and 6705 get a measuring unit. Those two rows are what separate the "con"
            // and "sin" unidad queries below.
            Sql.Ejecuta("insert into Master_UnidadMedicion (Id_UM, ID_Medidor, Id_Logs, FechaRegistro, FechaInicio, IdPrestadora) values (@p0, @p0, @p0, '2061-01-01', '2061-01-01', @p0), (@p1, @p1, @p1, '2061-01-01', '2061-01-01', @p1)", B + 3, B + 5);
            // Both rows have ID_Oc = E, but only the row for 6701 has IdDl = E. That is why
            // listaPorIdOc returns two meters and listaPorIddl returns one.
            Sql.Ejecuta("insert into VW_DATOSGENERALES_ACTIVOSconPrestadora (IdUM, ID_Medidor, Serie_Medidor, IdPrestadora, ID_Oc, IdDl) values (@p1, @p1, 'MM6701', @p2, @p0, @p0), (@p3, @p3, 'MM6703', @p2, @p0, 1)", E, B + 1, P, B + 3);
            // The row for 6704 uses provider P + 1 (6702). The per-provider view query must
            // therefore return 6702 and 6705 only.
            Sql.Ejecuta("insert into VW_Master_Medidores (ID_Medidor, Serie_Medidor, FechaInstalacion, Marca, Modelo, Estatus, RazonSocial, IdPrestadora, ID_Estatus) values "
                + "(@p1, 'MM6702', '2061-07-01', 'Sensus', 'iPERL', 'Activo', 'Prestadora', @p2, @p0), (@p3, 'MM6701', '2061-07-02', 'Itron', 'Delta', 'Activo', 'Otra', @p2 + 1, @p0), "
                + "(@p4, 'MM6701', '2061-07-03', 'Itron', 'Woltex', 'Activo', 'Prestadora', @p2, @p0)", E, B + 2, P, B + 4, B + 5);
            try
            {
                Assert.Equal(new[] { B + 1, B + 2, B + 3, B + 4, B + 5 }, Ids(dao.lista(), x => x.Id_medidor));
                // Only 6701 has status 1, and it is the only meter returned as active.
                Assert.Equal(new[] { B + 1 }, Ids(dao.listaActivos(), x => x.Id_medidor));
                Assert.Equal(new[] { B + 2, B + 3, B + 5 }, Ids(dao.listaPorID_Estatus(E), x => x.Id_medidor));
                // Meters 6703 and 6705 both have status E and a unit row, yet only 6703 comes back
                // from this query.
                Assert.Equal(new[] { B + 3 }, Ids(dao.listaPorID_EstatusConUnidadMedicion(E), x => x.Id_medidor));
                Assert.Equal(new[] { B + 2, B + 3, B + 5 }, Ids(dao.listaPorIdPrestadoraYEstatus(P, E), x => x.Id_medidor));
                // Of the three meters with status E and provider P, only 6702 has no unit row.
                Assert.Equal(new[] { B + 2 }, Ids(dao.listaPorIdPrestadoraYEstatusSinUnidadMedicion(P, E), x => x.Id_medidor));
                Assert.Equal("d6702", dao.listaPorIdPrestadoraYEstatusSinUnidadMediciones(P, E).Single(x => x.Id_medidor == B + 2).Descripcion);
                Assert.Equal(new[] { B + 1, B + 3 }, Ids(dao.listaPorIdOc(E), x => x.Id_medidor));
                Assert.Equal("MM6701", dao.listaPorIddl(E).Single().Serie_medidor);
                Assert.Equal(11, dao.listaPorID_Medidor(B + 4).Single().Idmarca);
                Assert.Equal(2, dao.listaPorID_Medidor(1, 2).Count);
                // The two string arguments do not matter to this check. The result only has to be
                // at least the highest seeded id, 6705.
                Assert.True(dao.obtieneMaximo_IDMedidor("ignorado", "ignorada") >= B + 5);

                MJV_VW_Master_Medidores vista = dao.listaVW_Master_Medidores(E).Single(x => x.Id_medidor == B + 2);
                // FechaAlta reads back the FechaInstalacion date that was seeded for 6702.
                Assert.Equal((new DateTime(2061, 7, 1), "Activo"), (vista.FechaAlta, vista.Estatus));
                var propias = dao.listaVW_Master_MedidoresXIdPrestadora(P, E).Where(x => x.Id_medidor > B && x.Id_medidor < B + 10).OrderBy(x => x.Id_medidor);
                Assert.Equal(new[] { (B + 2, "Prestadora", "Sensus", "iPERL", "Activo"), (B + 5, "Prestadora", "Itron", "Woltex", "Activo") },
                    propias.Select(x => (x.Id_medidor, x.RazonSocial, x.Marca, x.Modelo, x.Estatus)));

                // Meter 6705 shares the serial MM6701 but has status E, and the lookup still
                // returns 6701, the status-1 row.
                Assert.Equal(B + 1, dao.obtenerPorSerie_Medidor("MM6701").Id_medidor);
                Assert.Equal(B + 4, dao.obtenerPorSerie_MedidorEstatus3("MM6704").Id_medidor);
                Assert.Null(dao.obtenerPorSerie_MedidorEstatus3("MM6701"));
                Assert.Null(dao.obtenerPorSerie_Medidor(null));
                Assert.Equal(B + 3, dao.VerificarMedidorExistente(M(0, 0, "MM6703")).Id_medidor);
                // MM6701 is held by two stored meters, and the check returns null for it.
                Assert.Null(dao.VerificarMedidorExistente(M(0, 0, "MM6701")));
                MJ_Master_MedidoresMedusa otro = M(0, 0, "MM6703");
                otro.Idmodelo = 99;
                // Changing only Idmodelo to 99 makes an otherwise matching probe return null, so
                // the model is part of the match.
                Assert.Null(dao.VerificarMedidorExistente(otro));

                dao.actualizarEstatus(B + 2, 3);
                Assert.Equal(3, dao.obtenerPorID_Medidor(B + 2).Id_estatus);
                MJ_Master_MedidoresMedusa cuatro = dao.obtenerPorID_Medidor(B + 4);
                cuatro.Descripcion = "nueva";
                cuatro.Idprestadora = null;
                dao.actualizar(cuatro);
                cuatro = dao.obtenerPorID_Medidor(B + 4);
                Assert.Equal("nueva", cuatro.Descripcion);
                // Setting Idprestadora to null in the object writes NULL to the column, rather
                // than leaving the old value.
                Assert.Null(cuatro.Idprestadora);
                dao.actualizarSustituciones(new MJ_Master_MedidoresMedusa { Id_medidor = B + 1, Id_estatus = 1, Fecharetiro = new DateTime(2061, 9, 1) });
                Assert.Equal(new DateTime(2061, 9, 1), dao.obtenerPorID_Medidor(B + 1).Fecharetiro);
                // The object passed in had status 1. Even so, once a retirement date is written,
                // 6701 no longer appears among the active meters.
                Assert.Empty(Ids(dao.listaActivos(), x => x.Id_medidor));

                dao.eliminarPorID_Medidor(B + 3);
                Assert.Null(dao.obtenerPorID_Medidor(B + 3));
                Assert.Empty(dao.listaPorID_Medidor(B + 3));
            }
            finally
            {
                Limpia();
            }
        }
    }
}
