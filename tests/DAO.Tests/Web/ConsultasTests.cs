/*
 * Each test seeds its own rows in the catalog the DAO reads, through Catalogo.Sql, then hands the
 * DAO a SELECT over just those rows and compares the returned column with the expected values,
 * sorted by the query's ORDER BY.
 */
using System.Data;
using Dao;
using Dao.Casa;
using Xunit;

namespace DAO.Tests.Web
{
    // DaoBic and DaoVacantes run the caller's SQL on their own catalog (MiCasa, Vacantes).
    public class DaoBicTests
    {
        [Fact]
        public void F_DsBic_Grupo_CorreLaConsultaEnMiCasa()
        {
            // The DELETE of every web5 group runs before the INSERT, so a rerun starts again from
            // the same three rows.
            Catalogo.Sql("MiCasa", "DELETE FROM Tbl_Bic WHERE Grupo LIKE 'web5%';"
                + "INSERT INTO Tbl_Bic (Grupo, Descripcion) VALUES ('web5A', 'Sala'), ('web5A', 'Comedor'), ('web5B', 'Recamara')");

            DataTable grupo = new DaoBic().F_DsBic_Grupo("SELECT Descripcion FROM Tbl_Bic WHERE Grupo = 'web5A' ORDER BY Descripcion");

            Assert.Equal(new[] { "Comedor", "Sala" }, grupo.Rows.Cast<DataRow>().Select(r => (string)r["Descripcion"]));
        }
    }

    public class DaoVacantesTests
    {
        [Fact]
        public void ObtenerVacantes_CorreLaConsultaEnVacantes()
        {
            Catalogo.Sql("Vacantes", "DELETE FROM Vacantes WHERE Departamento = 'web6';"
                + "INSERT INTO Vacantes (IdEmpresa, Puesto, Departamento, Status) VALUES (6, 'Vendedor', 'web6', 1), (6, 'Cajero', 'web6', 1), (6, 'Gerente', 'web6', 0)");

            // Gerente has Status 0, so of the three web6 rows only Cajero and Vendedor should come
            // back.
            DataTable vacantes = new DaoVacantes().ObtenerVacantes("SELECT Puesto FROM Vacantes WHERE Departamento = 'web6' AND Status = 1 ORDER BY Puesto");

            Assert.Equal(new[] { "Cajero", "Vendedor" }, vacantes.Rows.Cast<DataRow>().Select(r => (string)r["Puesto"]));
        }
    }
}
