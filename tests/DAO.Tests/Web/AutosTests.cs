using System.Data;
using Dao.Autos;
using Entidad.Autos;
using Xunit;

namespace DAO.Tests.Web
{
    // Each class owns its site and key range in EvtatoPaisano.Tbl_Vehiculos.
    public class DaoMarcasSitioTests
    {
        [Fact]
        public void GetMarcasSitio_DaLasMarcasDistintasDelSitio()
        {
            // The delete and insert run as one batch, so each run starts from the same four rows:
            // two MA rows on site M, one MB on M, and MC on site N.
            Catalogo.Sql("EvtatoPaisano", "DELETE FROM Tbl_Vehiculos WHERE CveEvtato BETWEEN 93001 AND 93004;"
                + "INSERT INTO Tbl_Vehiculos (CveEvtato, IdMarca, Marca, IdSitio) VALUES (93001, 'MA', 'Marca A', 'M'), (93002, 'MA', 'Marca A', 'M'), (93003, 'MB', 'Marca B', 'M'), (93004, 'MC', 'Marca C', 'N')");

            DataTable marcas = new DaoMarcasSitio().GetMarcasSitio(new ParametrosMarcasSitioEntidad { Sitio = "M" });

            // MA appears once despite two rows, and MC is excluded because it belongs to site N.
            Assert.Equal(new[] { "MA", "MB" }, marcas.Rows.Cast<DataRow>().Select(r => (string)r["IdMarca"]));
        }
    }

    public class DaoVehiculosPaisanoTests
    {
        [Fact]
        public void Listados_FiltranPorSusParametros_YCambianLosNulos()
        {
            // Row 92002 has a null Modelo and Precio, and 92003 has another brand and
            // ActivoPaisano '0'.
            Catalogo.Sql("EvtatoPaisano", "DELETE FROM Tbl_Vehiculos WHERE CveEvtato BETWEEN 92001 AND 92003;"
                + "INSERT INTO Tbl_Vehiculos (CveEvtato, IdMarca, Marca, IdModelo, Modelo, IdVersion, IdEstilo, Precio, IdSitio, ActivoPaisano, Sts, Usuario) VALUES "
                + "(92001, 'PA', 'Marca A', '01', 'Modelo 1', 'V1', '1', 250000, 'P', '1', '1', 'ana'), "
                + "(92002, 'PA', 'Marca A', '02', NULL, 'V1', '2', NULL, 'P', '1', '1', 'ana'), "
                + "(92003, 'PB', 'Marca B', '01', 'Modelo 3', 'V2', '1', 300000, 'P', '0', '1', 'luis')");
            DaoVehiculosPaisano dao = new DaoVehiculosPaisano();

            DataTable porMarca = dao.SP_GET_VEHICULOS_03(new ParametrosVehiculosPaisanoEntidad { IdMarca = "PA", IdSitio = "P" });

            Assert.Equal(new[] { 92001, 92002 }, Catalogo.Columna(porMarca, "CveEvtato"));
            // Nulls are replaced in the result: the null price reads as 0 and the null model as a
            // single space.
            Assert.Equal(0m, Convert.ToDecimal(porMarca.Rows[1]["Precio"]));
            Assert.Equal(" ", porMarca.Rows[1]["Modelo"]);
            // A null in a byte column becomes 0 as well.
            DataTable bytes = new DataTable();
            bytes.Columns.Add("B", typeof(byte));
            bytes.Rows.Add(DBNull.Value);
            // A null in a byte column of a standalone table also becomes 0.
            Assert.Equal((byte)0, new Dao.Validaciones().Eliminar_Nulos_En_Dataset(bytes).Rows[0]["B"]);
            Assert.Equal(new[] { 92002 }, Catalogo.Columna(dao.SP_GET_VEHICULOS_04(new ParametrosVehiculosPaisanoEntidad { IdMarca = "PA", IdModelo = "02" }), "CveEvtato"));
            // Every filter points at 92003, and ActPai "0" matches its inactive flag.
            Assert.Equal(new[] { 92003 }, Catalogo.Columna(dao.SP_GET_VEHICULOS_05(new ParametrosVehiculosPaisanoEntidad
            {
                IdMarca = "PB", IdModelo = "01", IdEstilo = "1", IdCveAut = "92003", ActPai = "0", Sitio = "P"
            }), "CveEvtato"));
            // The "T" fields do not filter, so the single match comes from version V1, key 92001,
            // status and user.
            Assert.Equal(new[] { 92001 }, Catalogo.Columna(dao.SP_GET_VEHICULOS_PAISANO(new ParametrosVehiculosPaisanoEntidad
            {
                IdMarca = "T", IdModelo = "T", IdVersion = "V1", Precio = "T", IdEstilo = "T", CveEvtato = 92001, ActivoPaisano = "T", Sts = "1", Usuario = "ana"
            }), "CveEvtato"));
            // This call takes the key as a string.
            Assert.Equal(new[] { 92002 }, Catalogo.Columna(dao.SP_GET_VEHICULOS_10(new ParametrosClaveEvtato { CveEvtato = "92002" }), "CveEvtato"));
        }

        [Fact]
        public async Task F_ListadoImagenes_ListaLasImagenesQueElServicioTieneParaElId()
        {
            // A fresh random id keeps images from earlier runs from matching.
            string idJato = "J" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The Uri constructor throws if the environment variable is unset, so the service
            // address must be configured.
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
            // An id with an extra character returns no rows, so the lookup matches the id exactly,
            // not by prefix.
            Assert.Empty(dao.F_ListadoImagenes(idJato + "x").Rows);
        }
    }

    public class DaoVehiculosSitioTests
    {
        [Fact]
        public void SP_GET_VehiculosSitioTipPub_FiltraSitioTipoYEstatus()
        {
            Catalogo.Sql("EvtatoPaisano", "DELETE FROM Tbl_Vehiculos WHERE CveEvtato BETWEEN 94001 AND 94004;"
                + "INSERT INTO Tbl_Vehiculos (CveEvtato, IdMarca, IdSitio, TipPub, Sts) VALUES "
                + "(94001, 'SA', 'S', 'NUE', '1'), (94002, 'SB', 'S', 'NUE', '1'), (94003, 'SA', 'S', 'USA', '1'), (94004, 'SA', 'S', 'NUE', '0')");
            DaoVehiculosSitio dao = new DaoVehiculosSitio();

            DataTable nuevos = dao.SP_GET_VehiculosSitioTipPub(new ParametrosVehiculosSitioEntidad { IdSitio = "S", TipPub = "NUE", sts = "1" });

            Assert.Equal(new[] { 94001, 94002 }, Catalogo.Columna(nuevos, "CveEvtato"));
            // "T" for both type and status returns all four rows.
            Assert.Equal(new[] { 94001, 94002, 94003, 94004 }, Catalogo.Columna(dao.SP_GET_VehiculosSitioTipPub(new ParametrosVehiculosSitioEntidad { IdSitio = "S", TipPub = "T", sts = "T" }), "CveEvtato"));
        }
    }

    public class DaoVehiculosxTests
    {
        [Fact]
        public void CategoriasYFichaTecnica_FiltranPorSusParametros()
        {
            // Both tables are seeded under IdTipoSpec W4. The inactive category 'Vieja' and the
            // version-02 sheet row are the rows that the filters must exclude.
            Catalogo.Sql("vehiculosx", "DELETE FROM TBL_CATEGMOSTRARGRAL WHERE IdTipoSpec = 'W4';"
                + "DELETE FROM TBL_FICHATECNICA WHERE IdTipoSpec = 'W4';"
                + "INSERT INTO TBL_CATEGMOSTRARGRAL (IdTipoSpec, CMG_DESCRIPCION, CMG_STATUS) VALUES ('W4', 'Motor', '1'), ('W4', 'Seguridad', '1'), ('W4', 'Vieja', '0');"
                + "INSERT INTO TBL_FICHATECNICA (IdMarca, IdModelo, IdVersion, IdTipoSpec, Especificacion, Valor, STATUS) VALUES "
                + "('XA', '001', '01', 'W4', 'Cilindros', '4', '1'), ('XA', '001', '01', 'W4', 'Potencia', '150 hp', '1'), ('XA', '001', '02', 'W4', 'Cilindros', '6', '1')");
            DaoVehiculosx dao = new DaoVehiculosx();

            DataTable categorias = dao.GET_TBL_CATEGMOSTRARGRAL(new ParametrosVehiculosxEntidad { ID_CATMOSGRAL = "T", IdTipoSpec = "W4", CMG_STATUS = "1" });
            DataTable ficha = dao.SP_GET_FICHATECNICA(new ParametrosVehiculosxEntidad { IdMarca = "XA", IdModelo = "001", IdVersion = "01", IdTipoSpec = "W4", STATUS = "1" });

            Assert.Equal(new[] { "Motor", "Seguridad" }, categorias.Rows.Cast<DataRow>().Select(r => (string)r["CMG_DESCRIPCION"]));
            // Only version 01 rows are returned, in insertion order.
            Assert.Equal(new[] { "4", "150 hp" }, ficha.Rows.Cast<DataRow>().Select(r => (string)r["Valor"]));
        }
    }
}
