/*
 * Checks the change-history DAO. Two entries are added under the table name "RepTabla" and read
 * back from the full list. The constructor and Dispose delete that table name.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class GeneralHistoricosTests : IDisposable
    {
        public GeneralHistoricosTests() => Dispose();

        public void Dispose() => Bd.Run("delete from [dbo].[General_Historicos] where Tabla = 'RepTabla'");

        [Fact]
        public void AddsChangesWithNewIdsAndListsThem()
        {
            DAOJ_GeneralHistoricos dao = new DAOJ_GeneralHistoricos();
            // Both entries are given Id 999, yet two distinct ids are expected, so the stored id
            // is assigned on insert and the model's Id is not used.
            dao.agregar(new MJ_General_Historicos { Id = 999, Tabla = "RepTabla", NombreCampo = "Titular", Id_Registro = 5, Descripcion = "Ana -> Eva", Fecha_Cambio = new DateTime(2031, 6, 1) });
            // This entry has no description, and it reads back as null.
            dao.agregar(new MJ_General_Historicos { Id = 999, Tabla = "RepTabla", NombreCampo = "RFC", Id_Registro = 6, Fecha_Cambio = new DateTime(2031, 6, 2) });

            List<MJ_General_Historicos> l = dao.lista().Where(x => x.Tabla == "RepTabla").OrderBy(x => x.Id_Registro).ToList();
            Assert.Equal(2, l.Select(x => x.Id).Distinct().Count());
            Assert.Equal(("Titular", 5, "Ana -> Eva", new DateTime(2031, 6, 1)), (l[0].NombreCampo, l[0].Id_Registro, l[0].Descripcion, l[0].Fecha_Cambio));
            Assert.Equal(("RFC", (string)null), (l[1].NombreCampo, l[1].Descripcion));
        }
    }
}
