/*
 * Checks the lookups in both directions between Id_Logs and IdUM on v_idLogsIdUM. Log B+2 appears
 * twice, with units B+12 and B+13, so reading by that log gives null while reading by unit B+13
 * still finds it. Keys with no row also give null.
 */
using DAO.DAOJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class V_IdlogIdumTests
    {
        private const int B = 8600;
        private const string T = "[dbo].[v_idLogsIdUM]";

        [Fact]
        public void UnidadDeUnLogYLogDeUnaUnidad()
        {
            var dao = new DAOJV_V_IdlogIdum();
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            Vista.Insertar(T, new { Id_Logs = B + 1, IdUM = B + 11 }, new { Id_Logs = B + 2, IdUM = B + 12 }, new { Id_Logs = B + 2, IdUM = B + 13 });

            Assert.Equal((B + 1, B + 11), (dao.obtenerPorIdLog(B + 1).Idlog, dao.obtenerPorIdLog(B + 1).Idum));
            Assert.Equal((B + 2, B + 13), (dao.obtenerPorIdum(B + 13).Idlog, dao.obtenerPorIdum(B + 13).Idum));
            Assert.Null(dao.obtenerPorIdLog(B + 2));
            Assert.Null(dao.obtenerPorIdLog(B + 99));
            Assert.Null(dao.obtenerPorIdum(B + 99));
            Vista.Borrar(T, "Id_Logs", B, B + 99);
        }
    }
}
