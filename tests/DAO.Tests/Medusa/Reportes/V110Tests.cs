/*
 * Checks the daily readings report, filtered by title text. The constructor creates a use with a
 * null diameter and an active record for one meter that points to that use. It then adds three
 * readings over two days. The test expects only the given day's readings, whatever the time of
 * day. A row with a null reading carries a failure flag.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    public class V110Tests : IDisposable
    {
        const int B = 882900;

        public V110Tests()
        {
            Dispose();
            Bd.Run("insert into [dbo].[Master_Aprovechamientos] (Id_Aprovechamiento, IdUM, FechaInicio, Nombre, Diametro) values ('RPV110-A', 1, '2031-01-01', 'Pozo Norte', null)");
            // The use's numeric key is an identity value. It is read back by its text key before
            // the active record is linked to it.
            int aprov = Convert.ToInt32(Bd.Scalar("select IdAprovechamiento from [dbo].[Master_Aprovechamientos] where Id_Aprovechamiento = 'RPV110-A'"));
            Bd.Activo(B + 1, "RPV110-M", "RPV110-T", "Ana", null);
            Bd.Run("update [dbo].[VW_DATOSGENERALES_ACTIVOS] set Idaprovechamiento = @p0 where Id_Logs = @p1", aprov, B + 1);
            Bd.Lecturas(B + 1, ("2031-09-05 08:00", 40), ("2031-09-05 09:00", null), ("2031-09-06 08:00", 41));
        }

        public void Dispose()
        {
            Bd.Borra("[dbo].[VW_DATOSGENERALES_ACTIVOS]", "Id_Logs", B, B + 99);
            Bd.Borra("[dbo].[Master_Lecturas]", "Id_Logs", B, B + 99);
            Bd.Run("delete from [dbo].[Master_Aprovechamientos] where Id_Aprovechamiento = 'RPV110-A'");
        }

        [Fact]
        public void ListsTheDaysReadingsOfTheTitlesHoldingTheText()
        {
            DAOJ_V110 dao = new DAOJ_V110();
            List<MJ_V110> l = dao.lista("V110-T", new DateTime(2031, 9, 5, 17, 0, 0)).OrderBy(x => x.Fecha_Lectura).ToList();

            // The 08:00 reading of 40 has the flag " " and the 09:00 null reading has the flag F.
            // The 6 September reading of 41 is left out: the date asked for is 5 September, even
            // though it is given at 17:00.
            Assert.Equal(new[] { (40, " "), (0, "F") }, l.Select(x => (x.Lectura ?? 0, x.Falla)));
            Assert.Null(l[1].Lectura);
            // The title shows the holder in brackets, and the null Diametro comes back as "0". The
            // use key is "AP-" plus the meter's Id_Logs, not the use's own text key.
            Assert.Equal(("RPV110-T (Ana)", "Pozo Norte", "AP-" + (B + 1), "RPV110-M", "0", B + 1, new DateTime(2031, 9, 5, 8, 0, 0)),
                (l[0].Titulo, l[0].Nombre, l[0].Id_Aprovechamiento, l[0].Serie_Medidor, l[0].Diametro, l[0].ID_Medidor, l[0].Fecha_Lectura));
            // With a null text, this meter's two 5 September rows still appear among the rest.
            Assert.Equal(2, dao.lista(null, new DateTime(2031, 9, 5)).Count(x => x.ID_Medidor == B + 1));
            Assert.Empty(dao.lista("V110-T", new DateTime(2031, 9, 7)));
        }
    }
}
