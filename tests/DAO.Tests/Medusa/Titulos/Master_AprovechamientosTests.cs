/*
 * Exercises the DAO for uses end to end. It seeds three uses that differ in title, provider and
 * change id, then looks them up by text key, IdUM, title and id. It also checks the filtered
 * lists, paging and a full update. Partial updates of classification, coordinates, provider and
 * end date follow. The test ends with a meter change, an insert into a second table and a delete.
 * Use ids are identity values, read back by text key or IdUM. Limpia clears both tables over the
 * IdUM range, before the test and in finally.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Titulos
{
    public class Master_AprovechamientosTests
    {
        // Identity rows, found by IdUM 5701-5709 (titles 5781-5782, provider 5790).
        private static void Limpia()
        {
            Sql.Ejecuta("delete from Master_Aprovechamientos where IdUM between 5701 and 5709");
            Sql.Ejecuta("delete from Master_AprovechamientosMedusa where IdUM between 5701 and 5709");
        }

        private static MJ_Master_Aprovechamientos Nuevo(string clave, int idum, int? titulo, int? prestadora, int? cambio)
        {
            // Observaciones holds an apostrophe, so the round trip shows that quoted text is
            // stored intact. The fractional coordinates are exact in binary, so the float equality
            // checks hold.
            return new MJ_Master_Aprovechamientos
            {
                Id_aprovechamiento = clave, Idum = idum, Fechainicio = new DateTime(2023, 1, 10), Nombre = "Pozo " + clave,
                Idedo = 9, Idoc = 13, Lat_grd = 19, Lat_min = 25.5f, Lat_seg = 10.25f, Long_grd = 99, Long_min = 8f, Long_seg = 30.5f,
                Observaciones = "o'k", Idcambio = cambio, Idprestadora = prestadora, IdTitulo = titulo, IdGiro = 3, IdGrupo = 4, IdTipoUso = 5
            };
        }

        [Fact]
        public void Aprovechamientos_AgregaListaFiltraPaginaActualizaYElimina()
        {
            DAOJ_Master_Aprovechamientos dao = new DAOJ_Master_Aprovechamientos();
            Limpia();
            try
            {
                dao.agregar(Nuevo("T5-A1", 5701, 5781, 5790, null));
                dao.agregar(Nuevo("T5-A2", 5702, 5782, null, null));
                dao.agregar(Nuevo("T5-A3", 5703, null, null, 7));
                int id1 = dao.obtenerPorId_Aprovechamiento("T5-A1").Idaprovechamiento;
                int id2 = dao.obtenerPorId_Aprovechamiento("T5-A2").Idaprovechamiento;
                int id3 = dao.obtenerPorIdUM(5703).Idaprovechamiento;
                Assert.Null(dao.obtenerPorId_Aprovechamiento("T5-ninguno"));

                // Sorting by IdUM ties each row to its seed: 5701, 5702 and 5703 give id1, id2 and
                // id3.
                List<MJ_Master_Aprovechamientos> mios = dao.lista().Where(a => a.Idum > 5700 && a.Idum < 5710).OrderBy(a => a.Idum).ToList();
                Assert.Equal(new[] { id1, id2, id3 }, mios.Select(a => a.Idaprovechamiento));
                Assert.Equal((25.5f, 30.5f, 99, "o'k"), (mios[0].Lat_min, mios[0].Long_seg, mios[0].Long_grd.Value, mios[0].Observaciones));
                Assert.Equal((3, 4, 5), (mios[0].IdGiro.Value, mios[0].IdGrupo.Value, mios[0].IdTipoUso.Value));
                Assert.Null(mios[1].Idprestadora);
                Assert.Null(mios[1].Fecha_instalacion);

                Assert.Equal(new[] { id1 }, dao.listaporIdPrestadora(5790).Select(a => a.Idaprovechamiento));
                // By these expectations, the null-provider list needs a title and no provider.
                // Only id2 meets both.
                List<int> sinPrestadora = dao.listaIdPrestadoraNulo().Select(a => a.Idaprovechamiento).ToList();
                Assert.Contains(id2, sinPrestadora);
                Assert.DoesNotContain(id3, sinPrestadora); // no title
                Assert.DoesNotContain(id1, sinPrestadora);
                List<int> activos = dao.listaDeAprovechamientosActivos().Select(a => a.Idaprovechamiento).ToList();
                Assert.Contains(id1, activos);
                Assert.DoesNotContain(id3, activos); // IDCambio set
                Assert.Equal(id1, dao.obtenerPorIdTitulo(5781).Idaprovechamiento);
                Assert.Equal("Pozo T5-A2", dao.obtenerPorIdAprovechamiento(id2).Nombre);
                Assert.Null(dao.obtenerPorIdAprovechamiento(-1));
                Assert.Single(dao.listaPorIdAprovechamiento(id2));
                // Paging is an inclusive range of 1-based row numbers in use-id order. The row of
                // id1 and the row after it give id1 and id2.
                List<int> orden = dao.listaPorIdAprovechamiento(1, int.MaxValue).Select(a => a.Idaprovechamiento).OrderBy(i => i).ToList();
                int fila = orden.IndexOf(id1) + 1;
                Assert.Equal(new[] { id1, id2 }, dao.listaPorIdAprovechamiento(fila, fila + 1).Select(a => a.Idaprovechamiento).OrderBy(i => i));
                Assert.True(dao.ObtenerMaximoIdAprovechamiento() >= id3);

                // The full update is keyed by Idaprovechamiento, so it can rewrite the text key
                // from T5-A1 to T5-A1b.
                MJ_Master_Aprovechamientos cambio = Nuevo("T5-A1b", 5701, 5781, 5790, null);
                cambio.Idaprovechamiento = id1;
                cambio.Nombre = "Cambiado";
                cambio.IdGiro = 30;
                dao.actualizar(cambio);
                MJ_Master_Aprovechamientos leido = dao.obtenerPorIdAprovechamiento(id1);
                Assert.Equal(("T5-A1b", "Cambiado", 30), (leido.Id_aprovechamiento, leido.Nombre, leido.IdGiro.Value));

                dao.actualizarAprovechamientosGiroGrupoTipo(new MJ_Master_Aprovechamientos { Idaprovechamiento = id2, IdGiro = 11, IdGrupo = 12, IdTipoUso = 13 });
                leido = dao.obtenerPorIdAprovechamiento(id2);
                Assert.Equal((11, 12, 13), (leido.IdGiro.Value, leido.IdGrupo.Value, leido.IdTipoUso.Value));
                dao.actualizarCoordenadas(new MJ_Master_Aprovechamientos { Idaprovechamiento = id2, Lat_grd = 20, Lat_min = 1.5f, Lat_seg = 2.5f, Long_grd = 100, Long_min = 3.5f, Long_seg = 4.5f });
                leido = dao.lista().Single(a => a.Idaprovechamiento == id2);
                Assert.Equal((20, 1.5f, 100, 4.5f), (leido.Lat_grd.Value, leido.Lat_min.Value, leido.Long_grd.Value, leido.Long_seg.Value));
                dao.actualizarIdPrestadora(new MJ_Master_Aprovechamientos { Idaprovechamiento = id2, Idprestadora = 5790 });
                // Once id2 gets provider 5790, both uses appear in that provider's list.
                Assert.Equal(new[] { id1, id2 }, dao.listaporIdPrestadora(5790).Select(a => a.Idaprovechamiento).OrderBy(i => i));
                dao.actualizarSustitucion(new MJ_Master_Aprovechamientos { Idaprovechamiento = id2, Fechafin = new DateTime(2024, 6, 30) });
                Assert.Equal(new DateTime(2024, 6, 30), dao.obtenerPorIdAprovechamiento(id2).Fechafin);
                // Moves use id3 from IdUM 5703 to 5704. 5704 lies inside the cleanup range, so
                // Limpia still removes it.
                dao.actualizarAprovechamientoCambioMedidor(5703, 5704);
                Assert.Null(dao.obtenerPorIdUM(5703));
                Assert.Equal(id3, dao.obtenerPorIdUM(5704).Idaprovechamiento);

                dao.agregar(Nuevo("T5-A4", 5705, 5781, null, null));
                Assert.Null(dao.obtenerPorIdTitulo(5781)); // two uses of one title

                // This row goes to Master_AprovechamientosMedusa. The test reads it back by raw
                // SQL, and Limpia clears that table over the same IdUM range.
                dao.agregarMedusa(Nuevo("T5-M1", 5706, 5781, null, null));
                Assert.Equal("Pozo T5-M1", Sql.Ejecuta("select Nombre from Master_AprovechamientosMedusa where IdUM = @p0", 5706));

                dao.eliminarPorIdAprovechamiento(id3);
                Assert.Null(dao.obtenerPorIdAprovechamiento(id3));
            }
            finally
            {
                Limpia();
            }
        }
    }
}
