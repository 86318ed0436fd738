/*
 * Covers the DAO for links between annexes and uses. The test makes three links on two annexes,
 * then lists them, looks one up by id, pages, runs a full update, substitutes by annex and
 * deletes. Link ids are identity values, recovered from the list sorted by use. The cleanup runs
 * before the test and in finally. It is keyed by annex, so it also catches the use that the update
 * changes.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Titulos
{
    public class Master_Aprov_AnexosTests
    {
        // Identity rows, found by their IdAnexo 5601-5602 (IdAprovechamiento 5611-5614).
        private const string Limpia = "delete from Master_Aprov_Anexos where IdAnexo in (5601, 5602)";

        /// <summary>
        /// Factor_p is a nullable decimal: 0.75 and 2 round trip exactly, and null stays null.
        /// </summary>
        private static MJ_Master_Aprov_Anexos Nuevo(int anexo, int aprov, decimal? factor, int? cambio)
        {
            return new MJ_Master_Aprov_Anexos { Idanexo = anexo, Idaprovechamiento = aprov, Fechainicio = new DateTime(2023, 2, 1), Factor_p = factor, Usuariocambio = "t5", Idcambio = cambio };
        }

        [Fact]
        public void AprovAnexos_AgregaListaPaginaActualizaSustituyeYElimina()
        {
            DAOJ_Master_Aprov_Anexos dao = new DAOJ_Master_Aprov_Anexos();
            Sql.Ejecuta(Limpia);
            try
            {
                dao.agregar(Nuevo(5601, 5611, 0.75m, null));
                dao.agregar(Nuevo(5601, 5612, null, 3));
                dao.agregar(Nuevo(5602, 5613, 2m, null));

                List<MJ_Master_Aprov_Anexos> mios = dao.lista().Where(a => a.Idanexo == 5601 || a.Idanexo == 5602).OrderBy(a => a.Idaprovechamiento).ToList();
                Assert.Equal(new[] { 5611, 5612, 5613 }, mios.Select(a => a.Idaprovechamiento));
                Assert.Equal(0.75m, mios[0].Factor_p);
                Assert.Null(mios[1].Factor_p);
                Assert.Equal(3, mios[1].Idcambio);
                Assert.Null(mios[0].Fechafin);
                int id1 = mios[0].Idaprovanexo, id2 = mios[1].Idaprovanexo, id3 = mios[2].Idaprovanexo;

                MJ_Master_Aprov_Anexos leido = dao.obtenerPorIdAprovAnexo(id1);
                Assert.Equal((5601, new DateTime(2023, 2, 1), "t5"), (leido.Idanexo, leido.Fechainicio, leido.Usuariocambio));
                Assert.Null(dao.obtenerPorIdAprovAnexo(-1));
                Assert.Single(dao.listaPorIdAprovAnexo(id2));
                // Paging takes an inclusive range of 1-based row numbers in link-id order. For
                // example, if id1 sits at index 9, rows 10 to 11 give id1 and id2.
                List<int> orden = dao.listaPorIdAprovAnexo(1, int.MaxValue).Select(a => a.Idaprovanexo).OrderBy(i => i).ToList();
                int fila = orden.IndexOf(id1) + 1;
                Assert.Equal(new[] { id1, id2 }, dao.listaPorIdAprovAnexo(fila, fila + 1).Select(a => a.Idaprovanexo).OrderBy(i => i));

                MJ_Master_Aprov_Anexos cambio = Nuevo(5601, 5614, 1.25m, 4);
                cambio.Idaprovanexo = id1;
                // The update is keyed by Idaprovanexo and rewrites the use to 5614. The cleanup
                // still removes the row, since it goes by annex.
                dao.actualizar(cambio);
                leido = dao.obtenerPorIdAprovAnexo(id1);
                Assert.Equal((5614, 1.25m, (int?)4), (leido.Idaprovechamiento, leido.Factor_p, leido.Idcambio));

                // Substitution closes every link of the annex, and only those.
                dao.actualizarSustitucion(new MJ_Master_Aprov_Anexos { Idanexo = 5601, Fechafin = new DateTime(2024, 7, 31) });
                Assert.Equal(new DateTime(2024, 7, 31), dao.obtenerPorIdAprovAnexo(id1).Fechafin);
                Assert.Equal(new DateTime(2024, 7, 31), dao.obtenerPorIdAprovAnexo(id2).Fechafin);
                Assert.Null(dao.obtenerPorIdAprovAnexo(id3).Fechafin);

                dao.eliminarPorIdAprovAnexo(id3);
                // Deleting by link id leaves the two annex 5601 links, which the finally block
                // removes.
                Assert.Null(dao.obtenerPorIdAprovAnexo(id3));
            }
            finally
            {
                Sql.Ejecuta(Limpia);
            }
        }
    }
}
