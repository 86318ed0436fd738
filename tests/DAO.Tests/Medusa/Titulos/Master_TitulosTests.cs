/*
 * Exercises the title data-access class against a live database: rows with IdTitulo 5901-5919 are
 * inserted, read back through each lookup and list, moved through the update steps and removed.
 * Both tests call Limpia before the try and again in finally, so rows left by an aborted run are
 * cleared and a failed assertion still leaves the tables as found. Nuevo builds each row from its
 * id. Ids narrows any returned list to the id range and sorts it, so rows already in the shared
 * tables never change the expected arrays. The second test depends on its call order, since each
 * validation step changes which lists a title appears in.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Titulos
{
    public class Master_TitulosTests
    {
        // IdTitulo 5901-5919, provider 5990, validators 5970-5972, IdUM 5919 for the one use row.
        private static void Limpia()
        {
            // Deleting by range rather than by exact ids removes every row either test adds,
            // including the use row and the view rows, whatever step a failed run stopped at.
            Sql.Ejecuta("delete from Master_Titulos where IdTitulo between 5901 and 5919");
            Sql.Ejecuta("delete from Master_Aprovechamientos where IdUM = 5919");
            Sql.Ejecuta("delete from VW_VALIDACION_TITULOS where IdValidador between 5970 and 5972");
            Sql.Ejecuta("delete from VW_NO_VALIDACION_TITULOS where IdValidador between 5970 and 5972");
        }

        /// <summary>
        /// Text fields are the id with a fixed prefix, so Nuevo(5901, ...) gives determinante
        /// T5-DET-5901 and title T5-TIT-5901. Start date, volume 1250.5 and two annexes are the
        /// same for every row, and Validada is left unset.
        /// </summary>
        private static MJ_Master_Titilos Nuevo(int id, string rfc, int? prestadora, int? validador, int estatus, DateTime? fin = null, int? cambio = null)
        {
            return new MJ_Master_Titilos
            {
                Idtitulo = id, Determinante = "T5-DET-" + id, Titulo = "T5-TIT-" + id, Titular = "Titular " + id, Fechainicio = new DateTime(2021, 1, 15),
                Fechafin = fin, Volumen_titulo = 1250.5f, Anexos_portitulo = 2, Rfc = rfc, Idprestadora = prestadora, Idvalidador = validador,
                Estatus = estatus, Idcambio = cambio
            };
        }

        private static List<int> Ids(IEnumerable<MJ_Master_Titilos> lista)
        {
            return lista.Select(t => t.Idtitulo).Where(i => i >= 5901 && i <= 5919).OrderBy(i => i).ToList();
        }

        [Fact]
        public void Titulos_AgregaObtienePaginaActualizaSustituyeYElimina()
        {
            DAOJ_Master_Titulos dao = new DAOJ_Master_Titulos();
            Limpia();
            try
            {
                // 5901 has an RFC, provider 5990 and status 3, while 5902 has none of these, so
                // the lookups below can tell the two rows apart.
                dao.agregar(Nuevo(5901, "T5RFC1", 5990, null, 3));
                dao.agregar(Nuevo(5902, null, null, null, 1));

                MJ_Master_Titilos leido = dao.obtenerPorIdTitulo(5901);
                // 1250.5 is exactly representable as a float, so the volume can be compared with
                // Equal after the round trip.
                Assert.Equal(("T5-TIT-5901", "T5RFC1", 1250.5f, new DateTime(2021, 1, 15)), (leido.Titulo, leido.Rfc, leido.Volumen_titulo, leido.Fechainicio));
                // Validada, never set by Nuevo, and the missing end date both come back as null,
                // not as false or a default date.
                Assert.Equal(((int?)2, (int?)5990, (bool?)null, (DateTime?)null), (leido.Anexos_portitulo, leido.Idprestadora, leido.Validada, leido.Fechafin));
                // An id with no row yields null instead of throwing. Nothing in this test inserts
                // 5919.
                Assert.Null(dao.obtenerPorIdTitulo(5919));
                Assert.Equal(5901, dao.obtenerPorTitulo("T5-TIT-5901").Idtitulo);
                Assert.Null(dao.obtenerPorTitulo(null));
                Assert.Equal(5902, dao.obtenerPorDeterminante("T5-DET-5902").Idtitulo);
                // The fragment 5-TIT-5902 lacks the leading T and still finds 5902, so this lookup
                // matches on part of the title text.
                Assert.Equal(5902, dao.obtenerPorTituloValidacion("5-TIT-5902").Idtitulo);
                // Because the fragment matches both 5901 and 5902, the lookup returns null instead
                // of picking one.
                Assert.Null(dao.obtenerPorTituloValidacion("T5-TIT-590")); // two titles match
                Assert.Single(dao.listaPorIdTitulo(5902));
                // Requesting positions 1 to int.MaxValue returns every title, and sorting the ids
                // gives the order in which pages are expected to be cut.
                List<int> orden = dao.listaPorIdTitulo(1, int.MaxValue).Select(t => t.Idtitulo).OrderBy(i => i).ToList();
                int fila = orden.IndexOf(5901) + 1;
                // If 5901 sits at position 40, the page 40..41 must hold exactly 5901 and 5902.
                // That shows the bounds are 1-based and inclusive and that pages follow IdTitulo
                // order.
                Assert.Equal(new[] { 5901, 5902 }, Ids(dao.listaPorIdTitulo(fila, fila + 1)));
                // The check is >= because rows outside the id range may hold larger ids.
                Assert.True(dao.ObtenerMaximoMasterTitulos() >= 5902);

                leido.Titular = "Otro titular";
                leido.Rfc = null;
                leido.Validada = false;
                // Writes back a row that was read from the table. The nulled RFC and the false
                // Validada must be stored as such, which the next read checks.
                dao.actualizar(leido);
                leido = dao.obtenerPorIdTitulo(5901);
                Assert.Equal(("Otro titular", (string)null, (bool?)false), (leido.Titular, leido.Rfc, leido.Validada));

                // Only the id and two dates are supplied, and the reread row shows both dates were
                // written. 29 February 2024 is a valid leap-day date.
                dao.actualizarSustitucion(new MJ_Master_Titilos { Idtitulo = 5902, Fechafin = new DateTime(2024, 2, 29), Fechacambio = new DateTime(2024, 3, 1) });
                leido = dao.obtenerPorIdTitulo(5902);
                Assert.Equal((new DateTime(2024, 2, 29), new DateTime(2024, 3, 1)), (leido.Fechafin.Value, leido.Fechacambio.Value));

                dao.eliminarPorIdTitulo(5902);
                Assert.Null(dao.obtenerPorIdTitulo(5902));
            }
            finally
            {
                Limpia();
            }
        }

        [Fact]
        public void Titulos_ListasYPasosDeValidacion()
        {
            DAOJ_Master_Titulos dao = new DAOJ_Master_Titulos();
            Limpia();
            try
            {
                dao.agregar(Nuevo(5911, "T5RFCA", 5990, 5970, 3));                        // waiting for its validator
                dao.agregar(Nuevo(5912, "", 5990, null, 1));                              // no validator, blank RFC
                dao.agregar(Nuevo(5913, "T5RFCC", 5990, null, 1, new DateTime(2020, 1, 1))); // historical
                dao.agregar(Nuevo(5914, "T5RFCD", null, null, 1, null, 9));               // current, IDCambio set

                // Only 5911 and 5912 come back. 5913 has an end date, and 5914 has no provider and
                // a change id.
                Assert.Equal(new[] { 5911, 5912 }, Ids(dao.lista()));
                // listaRFC drops 5912, whose RFC is an empty string, and the ended 5913. It keeps
                // 5914 despite that row's change id and missing provider.
                Assert.Equal(new[] { 5911, 5914 }, Ids(dao.listaRFC()));
                Assert.Equal(new[] { 5914 }, Ids(dao.listaIdPrestadoraNulo()));
                // 5913 also lacks a validator but is left out because of its end date. The same
                // holds for the status 1 list below.
                Assert.Equal(new[] { 5912, 5914 }, Ids(dao.listaTitulosSinValidador()));
                Assert.Equal(new[] { 5911 }, Ids(dao.listaTitulosYaAsignados()));
                Assert.Equal(new[] { 5912, 5914 }, Ids(dao.listaPorEstatus(1)));
                Assert.Equal(new[] { 5911, 5912 }, Ids(dao.listaPorIdPrestadora(5990)));
                Assert.Equal(new[] { 5913 }, Ids(dao.listaHistoricoTitulosPorIdPrestadora(5990)));
                Assert.Equal(new[] { 5913 }, Ids(dao.listaHistoricosTitulos()));
                // 5911 is listed as pending for its validator but not as already validated,
                // because its Validada is still unset.
                Assert.Equal(new[] { 5911 }, Ids(dao.listaPorIdValidador(5970)));
                Assert.Empty(Ids(dao.listaPorIdValidadorYaValidados(5970)));
                // For 5911, whose status is 3, the value 3 yields one row and the value 1 yields
                // none.
                Assert.Single(dao.VerificarValidacionesAnexosPorTitulo(5911, 3));
                Assert.Empty(dao.VerificarValidacionesAnexosPorTitulo(5911, 1));
                // The ended 5913 is not offered for uses even though its provider is 5990.
                Assert.Equal(new[] { 5911 }, Ids(dao.listaTitulosparaAprovechamientosPorIdPrestadoraYIdTitulo(5990, 5911)));
                Assert.Empty(dao.listaTitulosparaAprovechamientosPorIdPrestadoraYIdTitulo(5990, 5913));

                // A title drops off the "for uses" list once a use refers to it.
                Assert.Equal(new[] { 5911, 5912 }, Ids(dao.listaTitulosparaAprovechamientosPorIdPrestadora(5990)));
                // IdUM 5919 is the value Limpia deletes from the use table, so this row goes away
                // with the titles.
                new DAOJ_Master_Aprovechamientos().agregar(new MJ_Master_Aprovechamientos { Id_aprovechamiento = "T5-TIT", Idum = 5919, Fechainicio = new DateTime(2023, 1, 1), IdTitulo = 5912 });
                Assert.Equal(new[] { 5911 }, Ids(dao.listaTitulosparaAprovechamientosPorIdPrestadora(5990)));

                // Supervisor accepts, then the verification unit accepts, then it rejects.
                dao.actualizarValidacionSupervisor(new MJ_Master_Titilos { Idtitulo = 5911, Estatus = 1, Fechavalidacion = new DateTime(2024, 4, 1), Validada = true });
                // The supervisor step sets status 1 and Validada true. That moves 5911 from its
                // validator's pending list to the validated list and onto the list for the
                // verification unit.
                Assert.Empty(Ids(dao.listaPorIdValidador(5970)));
                Assert.Equal(new[] { 5911 }, Ids(dao.listaPorIdValidadorYaValidados(5970)));
                Assert.Equal(new[] { 5911 }, Ids(dao.listaPorTitulosUVA()));
                dao.actualizarValidacionUVA(new MJ_Master_Titilos { Idtitulo = 5911, ValidacionUVA = 1, IdUVA = 77 });
                // Recording acceptance with ValidacionUVA 1 and unit 77 takes 5911 off the
                // verification unit's list.
                Assert.Empty(Ids(dao.listaPorTitulosUVA()));
                dao.actualizarRechazoUVA(new MJ_Master_Titilos { Idtitulo = 5911, Estatus = 2, Fechavalidacion = new DateTime(2024, 4, 2), Validada = false });
                MJ_Master_Titilos leido = dao.obtenerPorIdTitulo(5911);
                // The rejection set status 2, Validada false and a new validation date, and IdUVA
                // 77 from the acceptance step is still read back.
                Assert.Equal(((int?)2, (bool?)false, (int?)77, (DateTime?)new DateTime(2024, 4, 2)), (leido.Estatus, leido.Validada, leido.IdUVA, leido.Fechavalidacion));

                // Status, validator and provider assignment.
                dao.actualizarEstatus(new MJ_Master_Titilos { Idtitulo = 5912, Estatus = 3 });
                dao.actualizarAsignacionValidadorTitulos(new MJ_Master_Titilos { Idtitulo = 5912, Idvalidador = 5970 });
                // Once status 3 and validator 5970 are set, 5912 is that validator's only pending
                // title, because 5911 has already left the pending list. Both titles now count as
                // assigned.
                Assert.Equal(new[] { 5912 }, Ids(dao.listaPorIdValidador(5970)));
                Assert.Equal(new[] { 5911, 5912 }, Ids(dao.listaTitulosYaAsignados()));
                // One call sets provider, status, Validada and validator for 5914. Its IdUVA,
                // never set, stays null, and no title in range is left without a provider.
                dao.actualizarIdPrestadora(new MJ_Master_Titilos { Idtitulo = 5914, Idprestadora = 5990, Estatus = 1, Validada = true, Idvalidador = 5971 });
                Assert.Empty(Ids(dao.listaIdPrestadoraNulo()));
                leido = dao.obtenerPorIdTitulo(5914);
                Assert.Equal(((int?)5990, (bool?)true, (int?)5971, (int?)null), (leido.Idprestadora, leido.Validada, leido.Idvalidador, leido.IdUVA));

                // The two validation views (tables here: no file shows their definitions).
                foreach (string vista in new[] { "VW_VALIDACION_TITULOS", "VW_NO_VALIDACION_TITULOS" })
                {
                    // The same row goes into both tables, with the table name itself as the title.
                    // Each reader's result therefore shows which table it came from, and the
                    // assertions confirm that @p1 took the name.
                    Sql.Ejecuta("insert into " + vista + " (IdTitulo, Determinante, FechaInicio, Titulo, RFC, Estatus, Descripcion, IdValidador, RazonSocial) values (5911, 'T5-DET', @p0, @p1, 'T5RFCA', 3, 'Por validar', 5971, 'Prestadora T5')", new DateTime(2021, 1, 15), vista);
                }
                // Sparse rows go only into the validation table. 5912 belongs to validator 5971
                // with just id, date and validator set, and 5913 belongs to 5972, so filtering by
                // 5971 must leave 5913 out.
                Sql.Ejecuta("insert into VW_VALIDACION_TITULOS (IdTitulo, FechaInicio, IdValidador) values (5912, @p0, 5971)", new DateTime(2021, 1, 15));
                Sql.Ejecuta("insert into VW_VALIDACION_TITULOS (IdTitulo, FechaInicio, IdValidador) values (5913, @p0, 5972)", new DateTime(2021, 1, 15));
                List<MJ_VW_VALIDACION_TITULOS> validacion = dao.listaValidacionTitulosPorIdValidador(5971).OrderBy(v => v.Idtitulo).ToList();
                Assert.Equal(new[] { 5911, 5912 }, validacion.Select(v => v.Idtitulo));
                // The first row's title is the table name, so it came from the validation table.
                Assert.Equal(("VW_VALIDACION_TITULOS", "Por validar", "Prestadora T5", (int?)3), (validacion[0].Titulo, validacion[0].Descripcion, validacion[0].RazonSocial, validacion[0].Estatus));
                // Columns left out of the sparse insert read back as null.
                Assert.Null(validacion[1].Rfc);
                // Only the single row inserted into the non-validation table is returned, even
                // though 5912 is also tied to 5971 in the other table.
                Assert.Equal(new[] { "VW_NO_VALIDACION_TITULOS" }, dao.listaNoValidacionTitulosPorIdValidador(5971).Select(v => v.Titulo));
            }
            finally
            {
                Limpia();
            }
        }
    }
}
