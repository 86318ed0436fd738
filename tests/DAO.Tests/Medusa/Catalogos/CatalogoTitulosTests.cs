/*
 * Exercises two DAOs over one titles table, using ids from Catalogo.Id that the test supplies
 * itself. DAOJ_CatalogoTitulos adds titles and assigns or clears their provider, and its lista is
 * expected to show only titles without a provider. DAOJ_Cat_Titulos_Validar reads rows inserted by
 * plain SQL and looks one up by its validation text and provider. Both tests delete their rows
 * through Catalogo.Sql at the end.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Catalogos
{
    /// <summary>Both DAOs of Catalogo_Titulos.</summary>
    public class CatalogoTitulosTests
    {
        [Fact]
        public void CatalogoTitulos()
        {
            var dao = new DAOJ_CatalogoTitulos();
            // Catalogo.Id gives even numbers, so id + 1 and prestadora + 1 can't collide with a
            // key another call hands out.
            int id = Catalogo.Id(), prestadora = Catalogo.Id();
            dao.agregar(new MJ_CatalogoTitulos { Idtitulo = id, Determinante = "D1", Titulo = "04MEX100", Validacion = "V1" });
            dao.agregar(new MJ_CatalogoTitulos { Idtitulo = id + 1, Titulo = "04MEX101", IdPrestadora = prestadora });

            Assert.Contains(dao.lista(), t => t.Idtitulo == id && t.IdPrestadora == null && t.Validacion == "V1");
            // The second title has a provider, and lista is expected to leave it out.
            Assert.DoesNotContain(dao.lista(), t => t.Idtitulo == id + 1);
            var t1 = Assert.Single(dao.listaCatalogoTitulosPorPrestadora(prestadora));
            Assert.Equal((id + 1, "04MEX101", (string)null), (t1.Idtitulo, t1.Titulo, t1.Determinante));
            Assert.Equal(("D1", "04MEX100"), (dao.obtenerPorIdTitulo(id).Determinante, dao.obtenerPorIdTitulo(id).Titulo));

            // Assigning the first title to the same provider puts both ids in the provider's list.
            dao.actualizarAsignacionTitulosPrestadoras(new MJ_CatalogoTitulos { Idtitulo = id, IdPrestadora = prestadora });
            Assert.Equal(new[] { id, id + 1 }, dao.listaCatalogoTitulosPorPrestadora(prestadora).Select(t => t.Idtitulo).OrderBy(i => i));
            // A model with no IdPrestadora clears the assignment, which returns the title to
            // lista.
            dao.actualizarAsignacionTitulosPrestadoras(new MJ_CatalogoTitulos { Idtitulo = id + 1 });
            Assert.Null(dao.obtenerPorIdTitulo(id + 1).IdPrestadora);
            Assert.Contains(dao.lista(), t => t.Idtitulo == id + 1);

            // Raw SQL removes both rows; the checks after it expect null or an empty list for the
            // missing ids.
            Catalogo.Sql("delete from Catalogo_Titulos where Idtitulo in (@a, @b)", ("@a", id), ("@b", id + 1));
            Assert.Null(dao.obtenerPorIdTitulo(id));
            Assert.Empty(dao.listaCatalogoTitulosPorPrestadora(prestadora));
        }

        [Fact]
        public void TitulosValidar()
        {
            var dao = new DAOJ_Cat_Titulos_Validar();
            int id = Catalogo.Id(), prestadora = Catalogo.Id();
            const string sql = "insert into Catalogo_Titulos (Idtitulo, Determinante, Titulo, Validacion, IdPrestadora) values (@i, @d, @t, @v, @p)";
            Catalogo.Sql(sql, ("@i", id), ("@d", "D1"), ("@t", "04MEX200"), ("@v", "VAL-A"), ("@p", prestadora));
            Catalogo.Sql(sql, ("@i", id + 1), ("@d", "D2"), ("@t", "04MEX201"), ("@v", "VAL-A"), ("@p", prestadora + 1));
            // The third title has no provider, to check that lista still returns it with a null
            // IdPrestadora.
            Catalogo.Sql(sql, ("@i", id + 2), ("@d", "D3"), ("@t", "04MEX202"), ("@v", "VAL-C"), ("@p", DBNull.Value)); // not yet assigned

            var mios = dao.lista().Where(t => t.Idtitulo >= id && t.Idtitulo <= id + 2).OrderBy(t => t.Idtitulo).ToList();
            // Titulo_Validar is expected to carry what was inserted into the Validacion column.
            Assert.Equal(new[] { ("04MEX200", "VAL-A", (int?)prestadora), ("04MEX201", "VAL-A", prestadora + 1), ("04MEX202", "VAL-C", null) }, mios.Select(t => (t.Titulo, t.Titulo_Validar, t.IdPrestadora)));
            // VAL-A exists under two providers, so the provider argument picks one row.
            var uno = dao.obtenerTituloValidar("VAL-A", prestadora + 1);
            Assert.Equal((id + 1, "D2"), (uno.Idtitulo, uno.Determinante));
            Assert.Null(dao.obtenerTituloValidar("VAL-B", prestadora));
            Assert.Null(dao.obtenerTituloValidar(null, prestadora));

            Catalogo.Sql("update Catalogo_Titulos set IdPrestadora = @p where Idtitulo = @i", ("@p", prestadora), ("@i", id + 1));
            // Once both VAL-A rows share a provider, the lookup matches two rows and gives null.
            Assert.Null(dao.obtenerTituloValidar("VAL-A", prestadora)); // two rows match
            Catalogo.Sql("delete from Catalogo_Titulos where Idtitulo in (@a, @b, @c)", ("@a", id), ("@b", id + 1), ("@c", id + 2));
        }
    }
}
