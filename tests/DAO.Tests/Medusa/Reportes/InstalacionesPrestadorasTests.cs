/*
 * Checks the installations-by-provider DAO. A provider, three uses and two installations are
 * seeded, with the installations linking the provider to the first two uses. The provider list
 * must hold the new provider once, with its business name. Its uses list must hold exactly the two
 * installed uses, with their numeric and text keys. Cleanup removes rows by installation id range,
 * use key prefix and provider name.
 */
using System.Data;
using DAO.DAOJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class InstalacionesPrestadorasTests : IDisposable
    {
        const int B = 882100;

        public InstalacionesPrestadorasTests() => Dispose();

        public void Dispose()
        {
            // Installation rows are deleted before the use and provider rows whose ids they hold.
            Bd.Borra("[dbo].[Master_Instalaciones]", "Id", B, B + 99);
            Bd.Run("delete from [dbo].[Master_Aprovechamientos] where Id_Aprovechamiento like 'RPINS-%'");
            Bd.Run("delete from [dbo].[Cat_PrestadorasServicio] where Nombre = 'RPINS'");
        }

        /// <summary>
        /// Inserts a use under a text key and returns the numeric id the table generated, read back
        /// by that key.
        /// </summary>
        static int Aprovechamiento(string clave)
        {
            Bd.Run("insert into [dbo].[Master_Aprovechamientos] (Id_Aprovechamiento, IdUM, FechaInicio) values (@p0, 1, '2031-01-01')", clave);
            return Convert.ToInt32(Bd.Scalar("select IdAprovechamiento from [dbo].[Master_Aprovechamientos] where Id_Aprovechamiento = @p0", clave));
        }

        [Fact]
        public void ListsTheProvidersWithInstallationsAndTheirUses()
        {
            Bd.Run("insert into [dbo].[Cat_PrestadorasServicio] (Nombre, RazonSocial) values ('RPINS', 'Medicion RPINS SA')");
            int ps = Convert.ToInt32(Bd.Scalar("select Id from [dbo].[Cat_PrestadorasServicio] where Nombre = 'RPINS'"));
            int a1 = Aprovechamiento("RPINS-1"), a2 = Aprovechamiento("RPINS-2");
            // RPINS-3 has no installation. Because it is missing from the expected list, the uses
            // are reached through installations, not taken from all uses.
            Aprovechamiento("RPINS-3");
            string alta = "insert into [dbo].[Master_Instalaciones] (Id, IdUM, IdAprovechamiento, IdPS, Estatus, Fecha_Registro) values (@p0, 1, @p1, @p2, 1, '2031-01-01')";
            Bd.Run(alta, B + 1, a1, ps);
            Bd.Run(alta, B + 2, a2, ps);

            DAOJ_InstalacionesPrestadoras dao = new DAOJ_InstalacionesPrestadoras();
            // The provider has two installations yet must appear exactly once in the list.
            DataRow p = Assert.Single(dao.Cargar_InstalacionesPrestadoras().Rows.Cast<DataRow>(), r => Convert.ToInt32(r["IdPS"]) == ps);
            Assert.Equal("Medicion RPINS SA", p["RazonSocial"]);
            DataTable usos = dao.Cargar_AprovechamientosPorIdPrestadora(ps);
            Assert.Equal(new[] { (a1, "RPINS-1"), (a2, "RPINS-2") }, usos.Rows.Cast<DataRow>()
                .Select(r => (Convert.ToInt32(r["IdAprovechamiento"]), (string)r["Id_Aprovechamiento"])).OrderBy(x => x.Item1));
            // An unknown provider id gives an empty table.
            Assert.Equal(0, dao.Cargar_AprovechamientosPorIdPrestadora(-1).Rows.Count);
        }
    }
}
