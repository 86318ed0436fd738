/*
 * Runs the annex DAO over its whole surface against real rows. The test covers three annexes on
 * two test titles, the many list filters, paging and the validation updates. It then covers
 * updates by title, by Det_Anexo and by annex, a full update, the validation view and a delete.
 * Annex ids are identity values, so they are read back by Det_Anexo. Limpia runs before the test
 * and again in finally, so the rows go even when an assertion fails.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Titulos
{
    public class Master_AnexosTests
    {
        // Identity rows, found by IdTitulo 5801-5802 and Det_Anexo; provider 5890-5892, validator 5870-5875.
        private static void Limpia()
        {
            Sql.Ejecuta("delete from Master_Anexos where IdTitulo in (5801, 5802)");
            Sql.Ejecuta("delete from VW_VALIDACION_ANEXOS where IdValidador = 5875");
        }

        /// <summary>
        /// Only title, Det_Anexo, status, validator, provider and end date vary. The fixed fields
        /// are the ones the read-back checks compare.
        /// </summary>
        private static MJ_Master_Anexos Nuevo(int titulo, string det, int estatus, int? validador, int? prestadora, DateTime? fin)
        {
            return new MJ_Master_Anexos
            {
                Idtitulo = titulo, Det_anexo = det, Fechainicio = new DateTime(2022, 5, 1), Fechafin = fin, Volumen_extraccion = 1500.5f,
                Usuario = "t5", Estado = 'A', No_anexo = "1", Estatus = estatus, Idvalidador = validador, Idprestadora = prestadora
            };
        }

        private static List<int> Ids(IEnumerable<MJ_Master_Anexos> lista)
        {
            // Keeps only the two test titles and sorts by annex id. The assertions then depend
            // neither on other rows nor on the order the DAO returns.
            return lista.Where(a => a.Idtitulo == 5801 || a.Idtitulo == 5802).Select(a => a.Idanexo).OrderBy(i => i).ToList();
        }

        [Fact]
        public void Anexos_AgregaListaFiltraPaginaValidaActualizaYElimina()
        {
            DAOJ_Master_Anexos dao = new DAOJ_Master_Anexos();
            Limpia();
            try
            {
                dao.agregar(Nuevo(5801, "T5-AN-1", 3, 5870, 5890, null));
                dao.agregar(Nuevo(5801, "T5-AN-2", 1, 5870, null, null));
                // The third annex ends in 2020. The expectations below treat it as historic: it is
                // missing from lista, from the provider list and from the status 1 list, and it is
                // the only annex in both historic lists.
                dao.agregar(Nuevo(5802, "T5-AN-3", 1, null, 5890, new DateTime(2020, 1, 1)));
                int id1 = dao.obtenerPorDetAnexo("T5-AN-1").Idanexo, id2 = dao.obtenerPorDetAnexo("T5-AN-2").Idanexo, id3 = dao.obtenerPorDetAnexo("T5-AN-3").Idanexo;
                Assert.Null(dao.obtenerPorDetAnexo("T5-AN-9"));

                MJ_Master_Anexos leido = dao.obtenerPorIdAnexo(id1);
                Assert.Equal((5801, 1500.5f, 'A', "t5", (int?)3), (leido.Idtitulo, leido.Volumen_extraccion, leido.Estado, leido.Usuario, leido.Estatus));
                Assert.Null(leido.Validada);
                Assert.Null(dao.obtenerPorIdAnexo(-1));

                Assert.Equal(new[] { id1, id2 }, Ids(dao.lista()));
                Assert.Equal(new[] { id1, id2 }, Ids(dao.listaPorIdTitulo(5801)));
                // The expected ids follow the seed data. Status 3 is only on annex 1 and the null
                // provider only on annex 2. Validator 5870 is on both, but only the status 3 annex
                // counts as pending and only the status 1 annex as already validated.
                Assert.Equal(new[] { id1 }, Ids(dao.listaPorIdTituloAnexosenEstatusBaja(5801)));
                Assert.Equal(new[] { id2 }, Ids(dao.listaPorIdTituloIdPrestadoraNula(5801)));
                Assert.Equal(new[] { id1 }, Ids(dao.listaporIdPrestadora(5890)));
                Assert.Equal(new[] { id3 }, Ids(dao.listaHistoricosAnexosPorPrestadora(5890)));
                Assert.Equal(new[] { id3 }, Ids(dao.listaHistoricosAnexos()));
                Assert.Equal(new[] { id2 }, Ids(dao.listaPorEstatus(1)));
                Assert.Equal(new[] { id1 }, Ids(dao.listaPorIdValidador(5870)));
                Assert.Equal(new[] { id1 }, Ids(dao.listaPorIdSupervisor(5870)));
                Assert.Equal(new[] { id2 }, Ids(dao.listaPorIdValidadorYaValidados(5870)));
                Assert.Equal(new[] { id2 }, Ids(dao.listaPorAnexosUVA()));
                Assert.Single(dao.listaPorIdAnexo(id2));
                // The two-argument listaPorIdAnexo takes an inclusive range of 1-based row numbers
                // in annex-id order. For example, with id2 at index 41 of the full list, fila is
                // 42, and rows 42 to 43 hold id2 and the next id, id3.
                List<int> orden = dao.listaPorIdAnexo(1, int.MaxValue).Select(a => a.Idanexo).OrderBy(i => i).ToList();
                int fila = orden.IndexOf(id2) + 1;
                Assert.Equal(new[] { id2, id3 }, dao.listaPorIdAnexo(fila, fila + 1).Select(a => a.Idanexo).OrderBy(i => i));
                Assert.True(dao.ObtenerMaximoIdAnexo() >= id3);

                // Validation steps.
                dao.actualizarValidacionUVA(new MJ_Master_Anexos { Det_anexo = "T5-AN-2", IdUVA = 66, ValidacionUVA = 1 });
                // The UVA update is keyed by Det_Anexo, and setting ValidacionUVA takes annex 2
                // out of the pending UVA list.
                Assert.Empty(Ids(dao.listaPorAnexosUVA()));
                Assert.Equal(66, dao.obtenerPorIdAnexo(id2).IdUVA);
                dao.actualizarValidacionAnexosSupervisor(new MJ_Master_Anexos { Idanexo = id1, Estatus = 1, Fechavalidacion = new DateTime(2024, 5, 2), Validada = true });
                leido = dao.obtenerPorIdAnexo(id1);
                Assert.Equal(((int?)1, (DateTime?)new DateTime(2024, 5, 2), (bool?)true), (leido.Estatus, leido.Fechavalidacion, leido.Validada));
                // Once the supervisor update sets status 1 on annex 1, it drops out of the
                // validator's pending list.
                Assert.Empty(Ids(dao.listaPorIdValidador(5870)));

                // Updates keyed by title, by Det_Anexo and by annex.
                dao.actualizarEstatus(new MJ_Master_Anexos { Idtitulo = 5801, Estatus = 4 });
                dao.actualizarAsignacionValidadorAnexos(new MJ_Master_Anexos { Idtitulo = 5801, Idvalidador = 5871 });
                // Both updates are keyed by title, so every annex of title 5801 changes.
                Assert.All(dao.listaPorIdTitulo(5801), a => Assert.Equal((4, 5871), (a.Estatus.Value, a.Idvalidador.Value)));
                dao.actualizarIdPrestadora(new MJ_Master_Anexos { Idtitulo = 5802, Idprestadora = 5891, Estatus = 2 });
                Assert.Equal(5891, dao.obtenerPorIdAnexo(id3).Idprestadora);
                dao.actualizarIdPrestadoraDetAnexo(new MJ_Master_Anexos { Det_anexo = "T5-AN-2", Idprestadora = 5892, Estatus = 2 });
                Assert.Equal(5892, dao.obtenerPorIdAnexo(id2).Idprestadora);
                // The Det_Anexo update touches only annex 2. Annex 1, on the same title, keeps
                // provider 5890.
                Assert.Equal(5890, dao.obtenerPorIdAnexo(id1).Idprestadora);
                dao.actualizarSustitucion(new MJ_Master_Anexos { Idanexo = id1, Idtitulo = 5801, Fechafin = new DateTime(2024, 5, 31) });
                Assert.Equal(new DateTime(2024, 5, 31), dao.obtenerPorIdAnexo(id1).Fechafin);
                // The substitution is keyed by annex, so annex 2 on the same title keeps its open
                // end date.
                Assert.Null(dao.obtenerPorIdAnexo(id2).Fechafin);
                MJ_Master_Anexos cambio = Nuevo(5801, "T5-AN-2", 1, 5870, null, null);
                cambio.Idanexo = id2;
                cambio.No_anexo = "2";
                cambio.Volumen_extraccion = 99.5f;
                dao.actualizar(cambio);
                leido = dao.obtenerPorIdAnexo(id2);
                // The full update writes every field, so the null provider from Nuevo replaces
                // 5892.
                Assert.Equal(("2", 99.5f, (int?)null), (leido.No_anexo, leido.Volumen_extraccion, leido.Idprestadora));

                // VW_VALIDACION_ANEXOS (a table here: no file shows the view's definition).
                for (int i = 1; i <= 2; i++)
                {
                    // Limpia removes these rows by validator 5875. The volume 10.5 is exact as a
                    // float, which the equality check below relies on.
                    Sql.Ejecuta("insert into VW_VALIDACION_ANEXOS (IdAnexo, Det_Anexo, FechaInicio, IdTitulo, Volumen_Extraccion, Estatus, Descripcion, IdValidador, RazonSocial) values (@p0, @p1, @p2, 5801, 10.5, 3, 'Por validar', 5875, 'Prestadora T5')", id1 + i, "T5-V" + i, new DateTime(2022, 5, 1));
                }
                List<MJ_VW_VALIDACION_ANEXOS> vista = dao.listaValidacionAnexosPorIdValidador(5875).OrderBy(v => v.Idanexo).ToList();
                Assert.Equal(new[] { "T5-V1", "T5-V2" }, vista.Select(v => v.Det_anexo));
                Assert.Equal(("Por validar", "Prestadora T5", 10.5f), (vista[0].Descripcion, vista[0].RazonSocial, vista[0].Volumen_extraccion));
                // No provider column is inserted, so it reads back null.
                Assert.Null(vista[0].Idprestadora);

                dao.eliminarPorIdAnexo(id3);
                Assert.Null(dao.obtenerPorIdAnexo(id3));
            }
            finally
            {
                Limpia();
            }
        }
    }
}
