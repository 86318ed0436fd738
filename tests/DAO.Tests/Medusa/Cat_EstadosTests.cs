/*
 * Runs one round trip through the state catalog DAO against a live database. It first deletes any
 * rows left with the two test keys, then inserts two rows, reads them back, updates one, fetches
 * by id and by a row range, and finally deletes both and checks they are gone. Each step reads
 * what the step before it wrote, so the order of calls matters.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa
{
    // Through the SQL Server stand-in (DAO_MEDUSA_CONNECTION, set by run-tests.sh). Its rows are found by Clv_Edo.
    public class Cat_EstadosTests
    {
        [Fact]
        public void AgregaActualizaListaPaginaObtieneYElimina()
        {
            var dao = new DAOJ_Cat_Estados();
            // Clearing leftovers first keeps the Single lookups below from failing when an earlier
            // run stopped before reaching its deletes.
            foreach (var viejo in dao.lista().Where(e => e.Clv_edo == "E3A" || e.Clv_edo == "E3B"))
            {
                dao.eliminarPorIdEdo(viejo.Idedo);
            }
            dao.agregar(new MJ_Cat_Estados { Clv_edo = "E3A", Fechainicio = new DateTime(2020, 1, 2), Estado = "Jalisco", Usuariocambio = "prueba", Fechacambio = new DateTime(2020, 1, 3), Idcambio = 7, Lat = 20.6f, Longi = -103.3f });
            dao.agregar(new MJ_Cat_Estados { Clv_edo = "E3B", Fechainicio = new DateTime(2021, 3, 4), Fechafin = new DateTime(2022, 5, 6), Estado = "Sonora" });

            // Ordering by Idedo gives each row a position, and the range check below relies on
            // that same order.
            var todos = dao.lista().OrderBy(e => e.Idedo).ToList();
            var a = todos.Single(e => e.Clv_edo == "E3A");
            var b = todos.Single(e => e.Clv_edo == "E3B");
            Assert.Equal(("Jalisco", new DateTime(2020, 1, 2), (DateTime?)null, "prueba", (DateTime?)new DateTime(2020, 1, 3), (int?)7),
                (a.Estado, a.Fechainicio, a.Fechafin, a.Usuariocambio, a.Fechacambio, a.Idcambio));
            // The second row never set Usuariocambio or Idcambio, so both must read back as null
            // while its end date round-trips.
            Assert.Equal(("Sonora", (DateTime?)new DateTime(2022, 5, 6), (string)null, (int?)null), (b.Estado, b.Fechafin, b.Usuariocambio, b.Idcambio));

            a.Estado = "Jalisco de los Altos";
            a.Fechafin = new DateTime(2023, 7, 8);
            a.Idcambio = null;
            // Idcambio goes from 7 to null, so the update must write the null over the stored
            // value rather than keep it.
            dao.actualizar(a);
            var leido = dao.obtenerPorIdEdo(a.Idedo);
            Assert.Equal(("Jalisco de los Altos", (DateTime?)new DateTime(2023, 7, 8), (int?)null, "E3A"), (leido.Estado, leido.Fechafin, leido.Idcambio, leido.Clv_edo));
            Assert.Equal("Sonora", Assert.Single(dao.listaPorIdEdo(b.Idedo)).Estado);

            // Positions are 1-based and inclusive: if a sits at index 4 and b at index 5, rows 5
            // to 6 are requested and exactly two rows, a then b, must come back.
            int filaA = todos.IndexOf(a) + 1, filaB = todos.IndexOf(b) + 1;
            var pagina = dao.listaPorIdEdo(filaA, filaB);
            Assert.Equal(filaB - filaA + 1, pagina.Count);
            Assert.Equal((a.Idedo, b.Idedo), (pagina.First().Idedo, pagina.Last().Idedo));

            dao.eliminarPorIdEdo(a.Idedo);
            dao.eliminarPorIdEdo(b.Idedo);
            Assert.Null(dao.obtenerPorIdEdo(a.Idedo));
            // A deleted id is expected to give an empty list, not null.
            Assert.Empty(dao.listaPorIdEdo(b.Idedo));
            Assert.DoesNotContain(dao.lista(), e => e.Clv_edo == "E3A" || e.Clv_edo == "E3B");
        }
    }
}
