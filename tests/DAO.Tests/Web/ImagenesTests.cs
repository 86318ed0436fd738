using System.Data;
using Dao.Autos;
using Xunit;

namespace DAO.Tests.Web
{
    public class DaoVehiculosPaisanoImagenesTests
    {
        [Fact]
        public async Task F_ListadoImagenes_ListaLasImagenesQueElServicioTieneParaElId()
        {
            string idJato = "J" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Uri servicio = new Uri(Environment.GetEnvironmentVariable("DAO_IMAGENES_ENDPOINT"));
            using (HttpClient http = new HttpClient())
            {
                foreach (string imagen in new[] { "frente.jpg", "lado.jpg" })
                {
                    (await http.PostAsync(new Uri(servicio, "/imagenes?pIdJato=" + idJato + "&imagen=" + imagen), null)).EnsureSuccessStatusCode();
                }
            }
            DaoVehiculosPaisano dao = new DaoVehiculosPaisano();

            DataTable imagenes = dao.F_ListadoImagenes(idJato);

            Assert.Equal(new[] { "frente.jpg", "lado.jpg" }, imagenes.Rows.Cast<DataRow>().Select(r => (string)r["Imagen"]));
            Assert.Empty(dao.F_ListadoImagenes(idJato + "x").Rows);
        }
    }
}
