/*
 * Runs the measuring-unit data access class against the database. The first test covers inserts
 * whose Idum the database assigns, lookups, the two maximum queries and four kinds of update. The
 * second test seeds the provider view rows, along with aprovechamiento and instalacion rows, and
 * checks which units each view query keeps. Both tests delete their rows in finally. The ranges
 * they touch (meters 6801 to 6809, and provider 6801) are assumed to belong to these tests alone.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Medidores
{
    public class Master_UnidadMedicionTests
    {
        private const int B = 6800, P = 6801;
        private readonly DAOJ_Master_UnidadMedicion dao = new DAOJ_Master_UnidadMedicion();

        /// <summary>
        /// Uses the meter id for Id_um, Id_medidor and Id_logs, and leaves Idum unset; that value
        /// is read back after the insert.
        /// </summary>
        private static MJ_Master_UnidadMedicion U(int medidor, DateTime? fin)
        {
            return new MJ_Master_UnidadMedicion { Id_um = medidor, Id_medidor = medidor, Id_logs = medidor, Fecharegistro = new DateTime(2061, 1, 1),
                Fechainicio = new DateTime(2061, 1, 2, 9, 0, 0), Fechafin = fin, Usuariocambio = "u", IdPrestadora = P };
        }

        /// <summary>
        /// Keeps unit ids strictly between 6800 and 6820, sorted, so other rows in the view do not
        /// affect the assertions.
        /// </summary>
        private static int[] Ids(IEnumerable<MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA> l)
        {
            return l.Select(x => x.Idum).Where(x => x > B && x < B + 20).OrderBy(x => x).ToArray();
        }

        private static void LimpiaVista()
        {
            Sql.Ejecuta("delete from VW_MASTER_UNIDAD_MEDICION_PRESTADORA where IdPrestadora = @p0", P);
            Sql.Ejecuta("delete from Master_Aprovechamientos where IdPrestadora = @p0", P);
            Sql.Ejecuta("delete from Master_Instalaciones where IdPS = @p0", P);
        }

        [Fact]
        public void AltaConIdentidadListasMaximosActualizacionesYBaja()
        {
            // Clears meters 6801 to 6809 by their meter id, because the Idum of earlier rows is
            // not known in advance.
            Sql.Ejecuta("delete from Master_UnidadMedicion where ID_Medidor between @p0 and @p1", B + 1, B + 9);
            dao.agregar(U(B + 1, null));
            dao.agregar(U(B + 2, new DateTime(2061, 5, 5)));
            dao.agregar(U(B + 3, null));
            dao.agregar(U(B + 3, null));
            MJ_Master_UnidadMedicion uno = dao.obtenerPorIdMedidor(B + 1);
            // Meter 6802 was added after 6801, so its assigned Idum is the larger one.
            int idum1 = uno.Idum, idum2 = dao.obtenerPorIdMedidor(B + 2).Idum;
            try
            {
                Assert.True(idum2 > idum1);
                Assert.Equal(new DateTime(2061, 1, 2), uno.Fechainicio);
                Assert.Null(uno.Fechafin);
                Assert.Null(uno.Idcambio);
                // Meter 6803 was inserted twice, so the single lookup returns null. Meter 6809 and
                // Idum -1 have no rows and also give null.
                Assert.Null(dao.obtenerPorIdMedidor(B + 3));
                Assert.Null(dao.obtenerPorIdMedidor(B + 9));
                Assert.Null(dao.obtenerPorIdUM(-1));
                Assert.Equal(4, dao.lista().Count(x => x.Id_medidor > B && x.Id_medidor < B + 10 && x.IdPrestadora == P));
                Assert.Equal(new DateTime(2061, 5, 5), dao.obtenerPorIdUM(idum2).Fechafin);
                Assert.Equal(B + 2, dao.listaPorIdUM(idum2).Single().Id_medidor);
                Assert.Equal(2, dao.listaPorIdUM(1, 2).Count);
                // The two 6803 rows were inserted after 6802, so the largest Idum is strictly
                // greater than idum2. The second maximum is compared with Id_um, which U set to
                // the meter id.
                Assert.True(dao.ObtenerMaximoUnidaddeMedicion() > idum2);
                Assert.True(dao.ObtenerMaximoID_UM() >= B + 3);

                uno.Id_logs = B + 42;
                uno.Idcambio = 7;
                uno.Fechacambio = new DateTime(2061, 3, 3);
                dao.actualizar(uno);
                uno = dao.obtenerPorIdUM(idum1);
                Assert.Equal(B + 42, uno.Id_logs);
                Assert.Equal(7, uno.Idcambio);
                dao.actualizarSustitucion(new MJ_Master_UnidadMedicion { Idum = idum1, Fechafin = new DateTime(2061, 4, 4) });
                Assert.Equal(new DateTime(2061, 4, 4), dao.obtenerPorIdUM(idum1).Fechafin);
                dao.actualizarIdPrestadora(new MJ_Master_UnidadMedicion { Idum = idum1, IdPrestadora = P + 1, Id_logs = B + 43 });
                // The new provider is read back through lista, not through obtenerPorIdUM.
                Assert.Equal(P + 1, dao.lista().Single(x => x.Idum == idum1).IdPrestadora);
                dao.actualizarIdLogs(new MJ_Master_UnidadMedicion { Idum = idum1, Id_logs = B + 44 });
                Assert.Equal(B + 44, dao.obtenerPorIdUM(idum1).Id_logs);

                dao.eliminarPorIdUM(idum1);
                Assert.Null(dao.obtenerPorIdUM(idum1));
                Assert.Empty(dao.listaPorIdUM(idum1));
            }
            finally
            {
                Sql.Ejecuta("delete from Master_UnidadMedicion where ID_Medidor between @p0 and @p1", B + 1, B + 9);
            }
        }

        [Fact]
        public void VistaPorPrestadoraConYSinAprovechamientoEInstalacion()
        {
            // Clears earlier rows first so that the seeded aprovechamiento and instalacion links
            // are the only ones for provider 6801.
            LimpiaVista();
            for (int i = 11; i <= 13; i++)
            {
                Sql.Ejecuta("insert into VW_MASTER_UNIDAD_MEDICION_PRESTADORA (IdUM, Id_UM, ID_Medidor, Medidor, Id_Logs, FechaInicio, IdPrestadora) values (@p0, @p0, @p0, @p1, @p0, '2061-01-02', @p2)", B + i, "S" + i, P);
            }
            Sql.Ejecuta("insert into Master_Aprovechamientos (IdUM, FechaInicio, IdPrestadora) values (@p0, '2061-01-01', @p2), (@p1, '2061-01-01', @p2)", B + 11, B + 12, P);
            Sql.Ejecuta("insert into Master_Instalaciones (Id, IdUM, IdAprovechamiento, IdPS, Estatus, Fecha_Registro) values (@p0, @p0, @p0, @p1, 1, '2061-01-01')", B + 12, P);
            try
            {
                Assert.Equal(new[] { B + 11, B + 12, B + 13 }, Ids(dao.listaTodasMasterUnidaddeMedicionPorIdPrestadora(P)));
                Assert.Equal(new[] { B + 11, B + 12, B + 13 }, Ids(dao.CargarMasterUnidaddeMedicionEditarParaAprovechamientosPorIdPrestadora(P)));
                Assert.Equal(new[] { B + 11, B + 12, B + 13 }, Ids(dao.listaCargaGridVW_MasterUnidaddeMedicionPorIdPrestadora(P)));
                Assert.Equal(new[] { B + 11, B + 12, B + 13 }, Ids(dao.listaVW_MasterUnidaddeMedicion()));
                // Unit 6811 has an aprovechamiento, and unit 6812 has both an aprovechamiento and
                // an instalacion. Only 6813, which has neither, is returned.
                Assert.Equal(new[] { B + 13 }, Ids(dao.CargarMasterUnidaddeMedicionParaAprovechamientosPorIdPrestadora(P)));
                // Unit 6811 is the only one with an aprovechamiento but no instalacion, and it is
                // the single row returned.
                MJ_VW_MASTER_UNIDAD_MEDICION_PRESTADORA sola = dao.listaVW_MasterUnidaddeMedicionPorIdPrestadora(P).Single();
                Assert.Equal(B + 11, sola.Idum);
                Assert.Equal("S11", sola.Medidor);
                Assert.Equal(new DateTime(2061, 1, 2), sola.Fechainicio);
            }
            finally
            {
                LimpiaVista();
            }
        }
    }
}
