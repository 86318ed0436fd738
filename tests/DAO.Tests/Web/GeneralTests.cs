/*
 * Tests the DAOs over the DB_AdminEvtato and sucursales catalogs. Each test first clears and seeds
 * its own rows with Catalogo.Sql, then calls the DAO's insert, update or query methods and reads
 * the returned DataTable. The query methods take an entity whose fields act as filters, and the
 * assertions expect "T" in a string field to leave that field unfiltered. Insert methods return
 * the new row's id as a string, which later calls pass back as a filter and the assertions turn
 * into a number with int.Parse.
 */
using System.Data;
using Dao.General;
using Entidad.General;
using Xunit;

namespace DAO.Tests.Web
{
    // Each class owns its rows (a USUREG, ficha or id_reg of its own) in the tables it reads.
    public class DaoTBL_IMAGES_HOMETests
    {
        [Fact]
        public void InsertaActualizaYConsultaLasImagenes()
        {
            // Only rows registered by web8 are deleted, so the two inserts below are the only web8
            // images.
            Catalogo.Sql("DB_AdminEvtato", "DELETE FROM TBL_IMAGES_HOME WHERE USUREG = 'web8'");
            DaoTBL_IMAGES_HOME dao = new DaoTBL_IMAGES_HOME();
            string id1 = dao.SP_SET_INSERT_TBL_IMAGES_HOME(new ParametrosTBL_IMAGES_HOMEEntidad { IH_NOMBRE_IMG = "banner1.jpg", USUREG = "web8" });
            string id2 = dao.SP_SET_INSERT_TBL_IMAGES_HOME(new ParametrosTBL_IMAGES_HOMEEntidad { IH_NOMBRE_IMG = "banner2.jpg", USUREG = "web8" });

            // The update renames the first image and sets its STATUS to 1, while the _STS call
            // only changes the second image's STATUS, to 0.
            dao.SP_SET_UPDATE_TBL_IMAGES_HOME(new ParametrosTBL_IMAGES_HOMEEntidad { ID_IMAGE_HOME = id1, IH_NOMBRE_IMG = "banner1b.jpg", USUREG = "web8", STATUS = "1" });
            dao.SP_SET_UPDATE_TBL_IMAGES_HOME_STS(new ParametrosTBL_IMAGES_HOMEEntidad { ID_IMAGE_HOME = id2, USUREG = "web8", STATUS = "0" });

            // With "T" for id and name and STATUS "1", only the renamed first image is expected,
            // since the second was switched off.
            DataTable activas = dao.SP_GET_TBL_IMAGES_HOME(new ParametrosTBL_IMAGES_HOMEEntidad { ID_IMAGE_HOME = "T", IH_NOMBRE_IMG = "T", STATUS = "1" });
            Assert.Equal(new[] { "banner1b.jpg" }, activas.Rows.Cast<DataRow>().Select(r => (string)r["IH_NOMBRE_IMG"]));
            Assert.Equal(new[] { int.Parse(id1) }, Catalogo.Columna(activas, "ID_IMAGE_HOME"));
            // Filtering by id and name with STATUS "T" still finds the inactive second image, and
            // its STATUS column reads back as 0.
            DataTable segunda = dao.SP_GET_TBL_IMAGES_HOME(new ParametrosTBL_IMAGES_HOMEEntidad { ID_IMAGE_HOME = id2, IH_NOMBRE_IMG = "banner2.jpg", STATUS = "T" });
            Assert.Equal(new[] { 0 }, Catalogo.Columna(segunda, "STATUS"));
        }
    }

    public class DaoTBL_LEGALESTests
    {
        [Fact]
        public void SP_GET_TBL_LEGALES_FiltraFichaTipoYEstatus()
        {
            // Ficha 801 gets two rows of product type 1, one of them with STATUS 0, and one row of
            // type 2.
            Catalogo.Sql("DB_AdminEvtato", "DELETE FROM TBL_LEGALES WHERE ID_FICHA_HISTORICA = 801;"
                + "INSERT INTO TBL_LEGALES (ID_FICHA_HISTORICA, ID_TIPO_PRODUCTO, LEGAL, STATUS) VALUES (801, 1, 'Legal A', 1), (801, 2, 'Legal B', 1), (801, 1, 'Legal C', 0)");

            // STATUS "T" keeps the inactive Legal C, while ID_TIPO_PRODUCTO 1, an int field in
            // this entity, drops Legal B.
            DataTable legales = new DaoTBL_LEGALES().SP_GET_TBL_LEGALES(new TBL_LEGALESEntidad { ID_LEGAL = "T", ID_FICHA_HISTORICA = "801", ID_TIPO_PRODUCTO = 1, STATUS = "T" });

            Assert.Equal(new[] { "Legal A", "Legal C" }, legales.Rows.Cast<DataRow>().Select(r => (string)r["LEGAL"]));
        }
    }

    public class DaoTBL_PREGUNTAS_FRECUENTESTests
    {
        [Fact]
        public void SP_GET_TBL_PREGUNTAS_FRECUENTES_FiltraFichaPreguntaYEstatus()
        {
            Catalogo.Sql("DB_AdminEvtato", "DELETE FROM TBL_PREGUNTAS_FRECUENTES WHERE ID_FICHA_HISTORICA = 802;"
                + "INSERT INTO TBL_PREGUNTAS_FRECUENTES (ID_FICHA_HISTORICA, PREGUNTA, RESPUESTA, STATUS) VALUES (802, 'P1', 'R1', 1), (802, 'P2', 'R2', 1), (802, 'P3', 'R3', 0)");
            DaoTBL_PREGUNTAS_FRECUENTES dao = new DaoTBL_PREGUNTAS_FRECUENTES();

            // STATUS is an int in this entity, so it has no "T": 1 picks the two active answers,
            // and 0 together with PREGUNTA "P3" picks the inactive one.
            DataTable activas = dao.SP_GET_TBL_PREGUNTAS_FRECUENTES(new TBL_PREGUNTAS_FRECUENTESEntidad { ID_PREG_FREC = "T", ID_FICHA_HISTORICA = "802", PREGUNTA = "T", STATUS = 1 });
            DataTable p3 = dao.SP_GET_TBL_PREGUNTAS_FRECUENTES(new TBL_PREGUNTAS_FRECUENTESEntidad { ID_PREG_FREC = "T", ID_FICHA_HISTORICA = "802", PREGUNTA = "P3", STATUS = 0 });

            Assert.Equal(new[] { "R1", "R2" }, activas.Rows.Cast<DataRow>().Select(r => (string)r["RESPUESTA"]));
            Assert.Equal(new[] { "R3" }, p3.Rows.Cast<DataRow>().Select(r => (string)r["RESPUESTA"]));
        }
    }

    public class DaoTBL_PROMOCIONES_DEL_MESTests
    {
        [Fact]
        public void InsertaYConsultaLasPromociones()
        {
            Catalogo.Sql("DB_AdminEvtato", "DELETE FROM TBL_PROMOCIONES_DEL_MES WHERE USUREG = 'web11'");
            DaoTBL_PROMOCIONES_DEL_MES dao = new DaoTBL_PROMOCIONES_DEL_MES();
            string id1 = dao.SP_SET_INSERT_TBL_PROMOCIONES_DEL_MES(new ParametrosTBL_PROMOCIONES_DEL_MESEntidad { IdCatDet = "803", NombreImg = "promo1.jpg", NombreImgCont = "promo1c.jpg", Tooltip = "Uno", UsuReg = "web11" });
            string id2 = dao.SP_SET_INSERT_TBL_PROMOCIONES_DEL_MES(new ParametrosTBL_PROMOCIONES_DEL_MESEntidad { IdCatDet = "803", NombreImg = "promo2.jpg", NombreImgCont = "promo2c.jpg", Tooltip = "Dos", UsuReg = "web11" });

            // Filtering on detail 803 with Sts "1" is expected to return both new promotions, id1
            // then id2, so each insert leaves its promotion active.
            DataTable todas = dao.SP_GET_TBL_PROMOCIONES_DEL_MES(new ParametrosTBL_PROMOCIONES_DEL_MESEntidad { IdPromo = "T", IdCatDet = "803", NombreImg = "T", Tooltip = "T", Sts = "1" });
            DataTable segunda = dao.SP_GET_TBL_PROMOCIONES_DEL_MES(new ParametrosTBL_PROMOCIONES_DEL_MESEntidad { IdPromo = id2, IdCatDet = "T", NombreImg = "T", Tooltip = "T", Sts = "T" });

            Assert.Equal(new[] { int.Parse(id1), int.Parse(id2) }, Catalogo.Columna(todas, "ID_PROMOCION"));
            // Only id2 is fixed in this lookup; the image-content value comes back in a column
            // named P_NOMBRE_IMG_CONT, not under the entity's NombreImgCont name.
            Assert.Equal("promo2c.jpg", Assert.Single(segunda.Rows.Cast<DataRow>())["P_NOMBRE_IMG_CONT"]);
        }
    }

    public class DaoTbl_SucursalesTests
    {
        [Fact]
        public void SucursalesEstadosYZonas_SoloLasActuales()
        {
            // Three branches under id_reg web12, the last with Status '0'; zone and state names
            // carry ZW12 and EW12 prefixes so the later checks can pick them out of results that
            // cover the whole table.
            Catalogo.Sql("sucursales", "DELETE FROM Tbl_Sucursales WHERE id_reg = 'web12';"
                + "INSERT INTO Tbl_Sucursales (Nom_suc, Zona_suc, Edo_suc, id_reg, Status) VALUES "
                + "('Suc Norte', 'ZW12 Norte', 'EW12 A', 'web12', '1'), ('Suc Sur', 'ZW12 Sur', 'EW12 B', 'web12', '1'), ('Suc Vieja', 'ZW12 Vieja', 'EW12 C', 'web12', '0')");
            DaoTbl_Sucursales dao = new DaoTbl_Sucursales();

            // Every filter but id_reg and Status is "T", so the result should be the two web12
            // branches with Status "1".
            DataTable actuales = dao.SP_GET_Tbl_Sucursales(new ParametrosTbl_SucursalesEntidad
            {
                id_suc = "T", Nom_suc = "T", Domicilio_suc = "T", Deleg_suc = "T", Zona_suc = "T", Cp_suc = "T", Edo_suc = "T",
                Tel1_suc = "T", Tel2_suc = "T", Tel3_suc = "T", pVenta_suc = "T", Tipo_suc = "T", id_reg = "web12", Status = "1"
            });

            Assert.Equal(new[] { "Suc Norte", "Suc Sur" }, actuales.Rows.Cast<DataRow>().Select(r => (string)r["Nom_suc"]));
            // F_GET_Tbl_SucursalesEdos takes no filter, so its rows are narrowed to the EW12 ones
            // here; EW12 C of the inactive branch is expected to be missing, and the same holds
            // for zone ZW12 Vieja on the next line.
            Assert.Equal(new[] { "EW12 A", "EW12 B" }, dao.F_GET_Tbl_SucursalesEdos().Rows.Cast<DataRow>().Select(r => (string)r["Edo_suc"]).Where(e => e.StartsWith("EW12")));
            Assert.Equal(new[] { "ZW12 Norte", "ZW12 Sur" }, dao.F_GET_Tbl_ZONAS_Sucursales_Actuales().Rows.Cast<DataRow>().Select(r => (string)r["Zona_suc"]).Where(z => z.StartsWith("ZW12")));
        }
    }

    public class DaoTBL_VENTAJAS_BENEFICIOSTests
    {
        [Fact]
        public void InsertaActualizaYConsultaVentajasYDetalleDeFicha()
        {
            // Details for fichas 804 and 805 are reset, so the detail lookup at the end must
            // return exactly Motor and Frenos for 804, while the 805 row checks that the ficha
            // filter holds.
            Catalogo.Sql("DB_AdminEvtato", "DELETE FROM TBL_VENTAJAS_BENEFICIOS WHERE USUREG = 'web13';"
                + "DELETE FROM TBL_FICHAHISTORICADET WHERE ID_FICHAHISTORICA IN (804, 805);"
                + "INSERT INTO TBL_FICHAHISTORICADET (ID_FICHAHISTORICA, DETALLE, STATUS) VALUES (804, 'Motor', 1), (804, 'Frenos', 1), (805, 'Otro', 1)");
            DaoTBL_VENTAJAS_BENEFICIOS dao = new DaoTBL_VENTAJAS_BENEFICIOS();
            string id1 = dao.SP_SET_INSERT_TBL_VENTAJAS_BENEFICIOS(new SalidaParametrosTBL_VENTAJAS_BENEFICIOSEntidad { ID_TIPPRO = 1, ID_FICHA_HISTORICA = 804, USUREG = "web13" });
            string id2 = dao.SP_SET_INSERT_TBL_VENTAJAS_BENEFICIOS(new SalidaParametrosTBL_VENTAJAS_BENEFICIOSEntidad { ID_TIPPRO = 2, ID_FICHA_HISTORICA = 804, USUREG = "web13" });

            // The update moves the first row from product type 1 to 13 and keeps it active, and
            // the _STS call sets the second row's STATUS to 0.
            dao.SP_SET_UPDATE_TBL_VENTAJAS_BENEFICIOS(new ParametrosTBL_VENTAJAS_BENEFICIOSEntidad { ID_VENBEN = id1, ID_TIPPRO = "13", ID_FICHA_HISTORICA = "804", USUREG = "web13", STATUS = "1" });
            dao.SP_SET_UPDATE_TBL_VENTAJAS_BENEFICIOS_STS(new ParametrosTBL_VENTAJAS_BENEFICIOSEntidad { ID_VENBEN = id2, USUREG = "web13", STATUS = "0" });

            // Type 13, ficha 804 and STATUS "1" must leave a single row: the updated first one,
            // whose ID_TIPPRO now reads 13.
            DataTable activas = dao.SP_GET_TBL_VENTAJAS_BENEFICIOS(new ParametrosTBL_VENTAJAS_BENEFICIOSEntidad { ID_VENBEN = "T", ID_TIPPRO = "13", ID_FICHA_HISTORICA = "804", STATUS = "1" });
            DataRow activa = Assert.Single(activas.Rows.Cast<DataRow>());
            Assert.Equal(int.Parse(id1), Convert.ToInt32(activa["ID_VENBEN"]));
            Assert.Equal(13, Convert.ToInt32(activa["ID_TIPPRO"]));
            Assert.Equal(new[] { "Motor", "Frenos" }, dao.SP_GET_TBL_FICHAHISTORICADET("804").Rows.Cast<DataRow>().Select(r => (string)r["DETALLE"]));
        }
    }

    public class DaoProspectoTests
    {
        [Fact]
        public void SP_SET_INSERT_Prospecto_SinVacanteVaALaVacanteGeneral()
        {
            DaoProspecto dao = new DaoProspecto();

            // No cleanup runs first, so each run adds two new prospects; the ids returned here are
            // what the query below uses to find them.
            string general = dao.SP_SET_INSERT_Prospecto(new ProspectoEntidad { IdVacante = 0, Nombre = "Ana", App = "Uno", Apm = "Dos", Lada = 55, Telefono = 12345678, Email = "ana@example.com", CV = "ana.pdf", Marcador = "1" });
            string conVacante = dao.SP_SET_INSERT_Prospecto(new ProspectoEntidad { IdVacante = 5, Nombre = "Luis", App = "Tres", Apm = "Cuatro", Lada = 33, Telefono = 87654321, Email = "luis@example.com", CV = "luis.pdf", Puesto = "Ventas", Marcador = "2" });

            DataTable filas = Catalogo.Sql("Vacantes", "SELECT IdEmpresa, IdVacante, Nombre, Puesto FROM Prospectos WHERE IdProspecto IN (" + general + ", " + conVacante + ") ORDER BY IdProspecto");
            // The expected rows put Ana, sent with IdVacante 0, under IdEmpresa 99 and IdVacante
            // 27 with an empty Puesto, while Luis keeps vacancy 5 and gets IdEmpresa 6; a NULL
            // Puesto would also concatenate as an empty string.
            Assert.Equal(new[] { "Ana|99|27|", "Luis|6|5|Ventas" }, filas.Rows.Cast<DataRow>().Select(r => r["Nombre"] + "|" + r["IdEmpresa"] + "|" + r["IdVacante"] + "|" + r["Puesto"]));
        }
    }
}
