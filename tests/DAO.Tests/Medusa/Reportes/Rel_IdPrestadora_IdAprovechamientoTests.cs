/*
 * Checks that each provider-use link added through the DAO gets its own stored id, even though
 * both are given Id 1. The rows are read straight from the table to compare ids, uses and status.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class Rel_IdPrestadora_IdAprovechamientoTests : IDisposable
    {
        const int B = 882600;

        public Rel_IdPrestadora_IdAprovechamientoTests() => Dispose();

        public void Dispose() => Bd.Borra("[dbo].[Rel_IdPrestadora_IdAprovechamiento]", "IdPrestadora", B, B + 99);

        [Fact]
        public void AddsLinksWithNewIds()
        {
            DAOJ_Rel_IdPrestadora_IdAprovechamiento dao = new DAOJ_Rel_IdPrestadora_IdAprovechamiento();
            dao.agregar(new MJ_Rel_IdPrestadora_IdAprovechamiento { Id = 1, IdPrestadora = B + 1, IdAprovechamiento = 11, Estatus = 1 });
            dao.agregar(new MJ_Rel_IdPrestadora_IdAprovechamiento { Id = 1, IdPrestadora = B + 1, IdAprovechamiento = 12, Estatus = 0 });

            // Ordering by use id puts link 11 first, which the expected tuples rely on.
            var filas = Bd.Tabla("select Id, IdAprovechamiento, Estatus from [dbo].[Rel_IdPrestadora_IdAprovechamiento] where IdPrestadora = @p0 order by IdAprovechamiento", B + 1)
                .Rows.Cast<System.Data.DataRow>().Select(r => (Id: (int)r["Id"], Aprov: (int)r["IdAprovechamiento"], Estatus: (int)r["Estatus"])).ToList();
            Assert.Equal(new[] { (11, 1), (12, 0) }, filas.Select(x => (x.Aprov, x.Estatus)));
            // Distinct ids show that the model's Id is not what gets stored.
            Assert.NotEqual(filas[0].Id, filas[1].Id);
        }
    }
}
