/*
 * Builds SELECT * text that filters on three conditions joined by AND. The first overload instead
 * ORs two integer tests and requires a date match. Dates compare on the day only, through CAST AS
 * DATE.
 */
using System;
using System.Linq;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryListaPorTresVariables
    {
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, int var2, string variableFecha, DateTime fecha)
        {
            // Parentheses group the OR; without them a row matching nombreVar1 alone would pass
            // regardless of the date.
            return "Select * from " + tabla + " where (" + nombreVar1 + "  = " + var1 + " or " + nombreVar2 + "  = " + var2 + ")  and cast("+variableFecha+"" +
                " as date) = '" +fecha.ToString("yyyy-MM-dd") + "'";
        }
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, string var2, string variableFecha, DateTime fecha)
        {
            return "select * from "+tabla+" where  "+nombreVar1+"="+var1+" AND "+nombreVar2+"='"+(var2 ?? "").Replace("'", "''")+"' AND  CAST("+variableFecha+" AS DATE)='"+fecha.ToString("yyyy-MM-dd")+"'";
        }
        public string setQuery(string tabla, string nombreVar1, string var1, string nombreVar2, string var2, string variableFecha, DateTime fecha)
        {
            // Single quotes in values are doubled and null values become '', so a null is compared
            // as empty text.
            return "select * from " + tabla + " where " + nombreVar1 + "='" + (var1 ?? "").Replace("'", "''") + "' AND " + nombreVar2 + "='" + (var2 ?? "").Replace("'", "''") + "' AND CAST(" + variableFecha + " AS DATE)='" + fecha.ToString("yyyy-MM-dd") + "'";
        }
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, string var2, string nombreVar3, string var3)
        {
            return "select * from " + tabla + " where " + nombreVar1 + "=" + var1 + " AND " + nombreVar2 + "='" + (var2 ?? "").Replace("'", "''") + "' AND " + nombreVar3 + "='" + (var3 ?? "").Replace("'", "''") + "'";
        }
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, int var2, string nombreVar3, int var3)
        {
            // Example: T, a, 1, b, 2, c, 3 gives select * from T where a=1 AND b=2 AND c=3.
            return "select * from " + tabla + " where " + nombreVar1 + "=" + var1 + " AND " + nombreVar2 + "=" + var2 + " AND " + nombreVar3 + "=" + var3;
        }

    }
}
