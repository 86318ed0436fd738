/*
 * Checks the SQL-text builders and row helpers of DAO.StandardServices.ParaBaseDeDatos by
 * comparing their output with exact strings, with no database involved. The insert and update
 * builders are called one fragment at a time and the pieces are concatenated, so the call order is
 * the column order. A trailing boolean marks the last column, which gets no separator. The other
 * tests cover null-aware DataRow readers, regex validation that gathers every failing value, and a
 * random generator checked over many draws.
 */
using System.Data;
using DAO.StandardServices.ParaBaseDeDatos;
using Xunit;

namespace DAO.Tests.Helpers
{
    public class ParaBaseDeDatosTests
    {
        [Fact]
        public void InsertSkipsIdentityEscapesQuotesAndWritesNulls()
        {
            var cqi = new CreaQueryInsert();
            // The value 7 is absent from the expected text, so with these flags setInt contributes
            // nothing. setFloat(null, true) gives a bare null with no trailing comma because it is
            // the last column, and setEnd closes the list.
            string q = cqi.SetStart("[dbo].[T]") + cqi.setInt(7, false, true) + cqi.setString("O'Hara")
                + cqi.setDateYMD((DateTime?)null) + cqi.setInt((int?)3) + cqi.setBool(true) + cqi.setFloat((float?)null, true) + cqi.setEnd();
            Assert.Equal("insert into [dbo].[T] values('O''Hara', null, 3, 'True', null)", q);

            var v2 = new CreaQueryInsert_v2();
            // The false flag keeps the ", " separator for the next column, and the time is written
            // as yyyy-MM-dd HH:mm:ss.
            Assert.Equal("'2020-01-02 03:04:05', ", v2.setDateYMDHMS("F", new DateTime(2020, 1, 2, 3, 4, 5), false));
            // An empty string with the last flag becomes an unquoted null, not ''.
            Assert.Equal("null", v2.setString("S", "", true));
        }

        [Fact]
        public void UpdateListsColumnsAndEndsWithWhere()
        {
            var cqu = new CreaQueryUpdate();
            string q = cqu.setStart("[dbo].[T]") + cqu.setString("Nom", "a'b") + cqu.setDateYMD("F", new DateTime(2021, 5, 6))
                + cqu.setInt("N", (int?)null, true) + cqu.setWhere("Id", 4);
            Assert.Equal("update [dbo].[T] SET Nom = 'a''b', F = '2021-05-06', N = null where Id = 4", q);

            var lista = new CreaQueryUpdateLista();
            lista.Where("Id", 1);
            lista.AND("Nom", "x");
            // Only the tail is compared: Where opens the clause, AND appends with the uppercase
            // keyword, and text values are quoted.
            Assert.EndsWith("where Id = 1 AND Nom = 'x'", lista.setWhere().Trim());
        }

        [Fact]
        public void SelectDeleteAndPagingBuilders()
        {
            Assert.Equal("Select * From [dbo].[T] order by Nom", new CreaQuerySelect().setQueryOrden("[dbo].[T]", "Nom"));
            Assert.Equal("Select * From [dbo].[T] where Nom = 'a''b'", new CreaQuerySelectAllWhere().setQuery("[dbo].[T]", "Nom", "a'b"));
            // The bounds are inclusive row numbers over the order column: 2 and 3 return the
            // second and third rows.
            Assert.Equal("select * from (select Row_Number() over (order by Id) as RowIndex, * from T) as Sub Where Sub.RowIndex >= 2 and Sub.RowIndex <= 3",
                new CreaQuerySelectPaginado().setQuery("T", "Id", 2, 3));

            var borra = new CreaQueryEliminarLista();
            borra.where("Id", 5);
            // The true flag keeps milliseconds: 6 ms is written as .006.
            borra.and("F", new DateTime(2020, 1, 2, 3, 4, 5, 6), true);
            Assert.Equal("Delete from T where Id = 5 and F = '2020-01-02 03:04:05.006'", borra.setQuery("T"));

            var lista = new CreaQueryObtenerPorLista();
            lista.setTable("T");
            lista.where("Id", 1);
            lista.AND("Nom", "x");
            Assert.Equal("Select * from T where Id = 1 AND Nom = 'x'", lista.setQuery());

            // A null value produces "is null" instead of "=", and both ends of the date range are
            // compared as dates.
            Assert.Equal("Select * from T where Id is null AND cast(F as date) Between cast('2020-01-01' as date) and cast('2020-01-31' as date)",
                new CreaQueryPorValiableEntreDosFechas().setQueryNull("T", "Id", null, "F", new DateTime(2020, 1, 1), new DateTime(2020, 1, 31)));
        }

        [Fact]
        public void SintaxisWhereJoinsWithAndAndVariableAStringQuotes()
        {
            var sw = new SintaxisWhere();
            // With no conditions the result is empty, not a bare WHERE.
            Assert.Equal("", sw.sintaxisWhere());
            sw.variableValor("A", 1);
            sw.variableValor("B", "o'k");
            sw.variableValor("C", true);
            // Text conditions come out as "B= " with no space before the equals sign, and this
            // assertion pins that exact spacing.
            Assert.Equal("A = 1 AND B= 'o''k' AND C = 'True'", sw.sintaxisWhere());

            var vs = new VarialbleAString();
            Assert.Equal("'it''s'", vs.valor("it's"));
            // A null string becomes an empty quoted literal, not null.
            Assert.Equal("''", vs.valor((string)null));
            Assert.Equal("''''", vs.valor('\''));
            Assert.Equal("'False'", vs.valor(false));
        }

        [Fact]
        public void ValidaNullablesReadsTypedValuesAndNulls()
        {
            var t = new DataTable();
            t.Columns.Add("I", typeof(int));
            t.Columns.Add("L", typeof(long));
            t.Columns.Add("S", typeof(string));
            t.Columns.Add("D", typeof(decimal));
            DataRow lleno = t.Rows.Add(5, 6L, "x", 1.5m);
            DataRow vacio = t.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
            var vn = new ValidaNullables();

            Assert.Equal(5, vn.intv(lleno, "I"));
            Assert.Equal(6, vn.intd(lleno, "L"));
            Assert.Equal(1.5m, vn.decimalv(lleno, "D"));
            Assert.Null(vn.intv(vacio, "I"));
            Assert.Null(vn.stringd(vacio, "S"));
            // DBNull yields null before any cast, so reading a string column as a date still
            // returns null.
            Assert.Null(vn.datetimev(vacio, "S"));
            Assert.Throws<InvalidCastException>(() => vn.intv(lleno, "L"));
            // decimald does not map DBNull to null; it throws FormatException.
            Assert.Throws<FormatException>(() => vn.decimald(vacio, "D"));
        }

        [Fact]
        public void ValidaRegexListsEveryValueThatDoesNotFit()
        {
            var ok = new ValidaRegex();
            ok.letras("abc");
            ok.enteros("-12");
            ok.letrasYNumeros("a1");
            ok.validacion();

            var mal = new ValidaRegex();
            mal.enteros("abc");
            mal.letrasMayusculas("xyz");
            mal.generalSQLInjection("1 -- drop");
            mal.enterosNegativos(5);
            // The message lists each failing value in the order it was added, each followed by a
            // space: the lowercase "xyz" fails the uppercase check, "--" trips the injection
            // check, and 5 is not negative.
            var ex = Assert.Throws<Exception>(() => mal.validacion());
            Assert.Equal("Los siguientes valores no cumplen con el formato = abc xyz 1 -- drop 5 ", ex.Message);
        }

        [Fact]
        public void GeneradorDeAleatoriosStaysInItsRanges()
        {
            var g = new GeneradorDeAleatorios();
            // The generator is random, so 50 draws check the ranges repeatedly.
            for (int i = 0; i < 50; i++)
            {
                DTO_Aleatorios a = g.generaRand();
                Assert.InRange(a.AleatInt, 1000000, 1999999);
                // AleatString is the uppercase hexadecimal form of AleatInt, and the next line
                // shows DTO_Aleatorios compares by value.
                Assert.Equal(a.AleatInt.ToString("X"), a.AleatString);
                Assert.Equal(new DTO_Aleatorios(a.AleatInt, a.AleatString), a);
                Assert.InRange(g.RandomDay(), new DateTime(1995, 1, 1), DateTime.Today.AddDays(-1));
            }
        }
    }
}
