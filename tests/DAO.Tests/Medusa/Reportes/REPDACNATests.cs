/*
 * Checks the REPDA listing, which joins each title in the REPDA database with its groundwater and
 * surface annexes and turns the use code into a description. The expected list has one row per
 * title and extraction type. Title RPCNA3 has no annexes and is absent, and a groundwater annex
 * inserted twice appears once.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class REPDACNATests : IDisposable
    {
        public REPDACNATests() => Dispose();

        public void Dispose()
        {
            foreach (string t in new[] { "TBL_INFORMACION_GRAL_TITULO", "TB_INFORMACION_ANEXOS_SUBTERRANEO", "TB_INFORMACION_ANEXOS_SUPERFICIALES" })
            {
                // RunRepda runs against the REPDA database, not the main one.
                Bd.RunRepda("delete from [dbo].[" + t + "] where LLAVE_TITULO like 'RPCNA%'");
            }
        }

        [Fact]
        public void ListsTheTitlesGroundAndSurfaceAnnexesWithTheirUse()
        {
            // Values are given by position: the title key, the title number and the holder, as the
            // last assertion reads them.
            string titulo = "insert into [dbo].[TBL_INFORMACION_GRAL_TITULO] values (@p0, @p1, @p2)";
            Bd.RunRepda(titulo, "RPCNA1", "02SON100", "Ana");
            Bd.RunRepda(titulo, "RPCNA2", "02SON200", "Luis");
            Bd.RunRepda(titulo, "RPCNA3", "02SON300", "Sin anexos");
            // {0} picks the annex table and {1} the use column, whose name differs between the
            // groundwater and surface tables.
            string anexo = "insert into [dbo].[TB_INFORMACION_ANEXOS_{0}] (LLAVE_TITULO, TIPO_APROVECH, NUMERO_ESTADO_HOMO, ESTADO_DESC, NUMERO_MUNICIPIO, MUNICIPIO, {1}, VOLUMEN_EXT_ANUAL1) values (@p0, @p1, 26, 'SONORA', 30, 'HERMOSILLO', @p2, @p3)";
            string sub = string.Format(anexo, "SUBTERRANEO", "USO_DESTINADA1"), sup = string.Format(anexo, "SUPERFICIALES", "USO_DESTINO_AGUA1");
            Bd.RunRepda(sub, "RPCNA1", "POZO", "A", 1500.25m);
            // The identical annex row is inserted twice, yet the expected list holds POZO for
            // RPCNA1 only once.
            Bd.RunRepda(sub, "RPCNA1", "POZO", "A", 1500.25m);
            Bd.RunRepda(sup, "RPCNA1", "PRESA", "H", 80m);
            // This annex has a null volume, expected back as null, and use code M, expected as "NO
            // DEFINIDO".
            Bd.RunRepda(sup, "RPCNA2", "RIO", "M", null);
            Bd.RunRepda(sub, "RPCNA2", "NORIA", "N", 5m);

            List<MJ_REPDA_DORLEZO> l = new DAOJ_REPDACNA().ListaRepdaDORLEZO().Where(x => x.Determinante.StartsWith("RPCNA"))
                .OrderBy(x => x.Determinante).ThenBy(x => x.Tipoaprovechamiento).ToList();

            Assert.Equal(new[] { ("RPCNA1", "POZO", "AGRICOLA", (decimal?)1500.25m), ("RPCNA1", "PRESA", "PÚBLICO URBANO", 80m),
                ("RPCNA2", "NORIA", "AMBIENTAL O PARA CONSERVACION ECOLÓGICA", 5m), ("RPCNA2", "RIO", "NO DEFINIDO", null) },
                l.Select(x => (x.Determinante, x.Tipoaprovechamiento, x.Descripcion_uso_destino, x.Volumen_ext)));
            Assert.Equal(("02SON100", "Ana", 26, "SONORA", 30, "HERMOSILLO"), (l[0].Titulo, l[0].Titular, l[0].NoEstado, l[0].Estado, l[0].NoMunicipio, l[0].Municipio));
        }
    }
}
