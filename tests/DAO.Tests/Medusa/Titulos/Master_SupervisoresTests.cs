/*
 * Tests two supervisor DAOs, one for titles and one for annexes, with the same steps. Each test
 * inserts two rows with chosen ids and reads them back. It then fetches one, pages, updates,
 * inserts a duplicate id and deletes it. Each test deletes its own id range before the work and in
 * finally, so the two can run in either order.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Titulos
{
    public class Master_SupervisoresTests
    {
        /// <summary>
        /// Ids are supplied by the caller, so the duplicate insert below creates a second row with
        /// the same Id.
        /// </summary>
        private const int BaseTitulo = 5400; // Id 5401-5409 in Master_Supervisores_Titulo
        private const int BaseAnexo = 5450;  // Id 5451-5459 in Master_Supervisores_Anexos

        /// <summary>
        /// Finds the 1-based row number of desde in the sorted full id list and asks for that row
        /// and the next. For example, with ids 7, 5401 and 5402, desde 5401 is at index 1, fila is
        /// 2, and rows 2 to 3 are read. The page is sorted, so the check doesn't depend on the
        /// DAO's order.
        /// </summary>
        private static List<int> Pagina(List<int> todos, int desde, Func<int, int, List<int>> pagina)
        {
            int fila = todos.OrderBy(i => i).ToList().IndexOf(desde) + 1;
            return pagina(fila, fila + 1).OrderBy(i => i).ToList();
        }

        [Fact]
        public void SupervisoresTitulo_AgregaListaPaginaActualizaYElimina()
        {
            DAOJ_Master_Supervisores_Titulo dao = new DAOJ_Master_Supervisores_Titulo();
            Sql.Ejecuta("delete from Master_Supervisores_Titulo where Id between @p0 and @p1", BaseTitulo + 1, BaseTitulo + 9);
            try
            {
                dao.agregar(new MJ_Master_Supervisores_Titulo { Id = BaseTitulo + 1, Id_supervisor = 71, Id_titulo = 5901, Id_estatus = 1 });
                dao.agregar(new MJ_Master_Supervisores_Titulo { Id = BaseTitulo + 2, Id_supervisor = 72, Id_titulo = 5902, Id_estatus = 2 });

                MJ_Master_Supervisores_Titulo leido = dao.lista().Single(s => s.Id == BaseTitulo + 2);
                Assert.Equal((72, 5902, 2), (leido.Id_supervisor, leido.Id_titulo, leido.Id_estatus));
                Assert.Equal(5901, dao.obtenerPorId(BaseTitulo + 1).Id_titulo);
                Assert.Null(dao.obtenerPorId(BaseTitulo + 9));
                Assert.Single(dao.listaPorId(BaseTitulo + 1));
                // One page from row 1 to int.MaxValue returns the whole table, which is the order
                // Pagina counts in.
                List<int> todos = dao.listaPorId(1, int.MaxValue).Select(s => s.Id).ToList();
                Assert.Equal(new[] { BaseTitulo + 1, BaseTitulo + 2 }, Pagina(todos, BaseTitulo + 1, (a, b) => dao.listaPorId(a, b).Select(s => s.Id).ToList()));

                // The update is keyed by Id and replaces supervisor, title and status.
                dao.actualizar(new MJ_Master_Supervisores_Titulo { Id = BaseTitulo + 1, Id_supervisor = 73, Id_titulo = 5903, Id_estatus = 3 });
                leido = dao.obtenerPorId(BaseTitulo + 1);
                Assert.Equal((73, 5903, 3), (leido.Id_supervisor, leido.Id_titulo, leido.Id_estatus));

                dao.agregar(new MJ_Master_Supervisores_Titulo { Id = BaseTitulo + 2, Id_supervisor = 74, Id_titulo = 5904, Id_estatus = 1 });
                Assert.Null(dao.obtenerPorId(BaseTitulo + 2)); // two rows with one Id
                dao.eliminarPorId(BaseTitulo + 2);
                // Deleting by Id removes both rows that share it.
                Assert.Empty(dao.listaPorId(BaseTitulo + 2));
            }
            finally
            {
                Sql.Ejecuta("delete from Master_Supervisores_Titulo where Id between @p0 and @p1", BaseTitulo + 1, BaseTitulo + 9);
            }
        }

        [Fact]
        public void SupervisoresAnexos_AgregaListaPaginaActualizaYElimina()
        {
            DAOJ_Master_Supervisores_Anexos dao = new DAOJ_Master_Supervisores_Anexos();
            Sql.Ejecuta("delete from Master_Supervisores_Anexos where Id between @p0 and @p1", BaseAnexo + 1, BaseAnexo + 9);
            try
            {
                dao.agregar(new MJ_Master_Supervisores_Anexos { Id = BaseAnexo + 1, Id_supervisor = 81, Id_anexo = 5801, Id_estatus = 1 });
                dao.agregar(new MJ_Master_Supervisores_Anexos { Id = BaseAnexo + 2, Id_supervisor = 82, Id_anexo = 5802, Id_estatus = 2 });

                MJ_Master_Supervisores_Anexos leido = dao.lista().Single(s => s.Id == BaseAnexo + 2);
                Assert.Equal((82, 5802, 2), (leido.Id_supervisor, leido.Id_anexo, leido.Id_estatus));
                Assert.Equal(5801, dao.obtenerPorId(BaseAnexo + 1).Id_anexo);
                Assert.Null(dao.obtenerPorId(BaseAnexo + 9));
                Assert.Single(dao.listaPorId(BaseAnexo + 1));
                // One page from row 1 to int.MaxValue returns the whole annex table, which Pagina
                // counts in.
                List<int> todos = dao.listaPorId(1, int.MaxValue).Select(s => s.Id).ToList();
                Assert.Equal(new[] { BaseAnexo + 1, BaseAnexo + 2 }, Pagina(todos, BaseAnexo + 1, (a, b) => dao.listaPorId(a, b).Select(s => s.Id).ToList()));

                // The update is keyed by Id and replaces supervisor, annex and status.
                dao.actualizar(new MJ_Master_Supervisores_Anexos { Id = BaseAnexo + 1, Id_supervisor = 83, Id_anexo = 5803, Id_estatus = 3 });
                leido = dao.obtenerPorId(BaseAnexo + 1);
                Assert.Equal((83, 5803, 3), (leido.Id_supervisor, leido.Id_anexo, leido.Id_estatus));

                dao.agregar(new MJ_Master_Supervisores_Anexos { Id = BaseAnexo + 2, Id_supervisor = 84, Id_anexo = 5804, Id_estatus = 1 });
                Assert.Null(dao.obtenerPorId(BaseAnexo + 2)); // two rows with one Id
                dao.eliminarPorId(BaseAnexo + 2);
                // Deleting by Id removes both rows that share it.
                Assert.Empty(dao.listaPorId(BaseAnexo + 2));
            }
            finally
            {
                Sql.Ejecuta("delete from Master_Supervisores_Anexos where Id between @p0 and @p1", BaseAnexo + 1, BaseAnexo + 9);
            }
        }
    }
}
