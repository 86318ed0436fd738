/*
 * Builds SELECT * statements that filter on four conditions, with values written as literals. Ints
 * go in as is, strings are quoted with single quotes doubled and null written as an empty literal,
 * doubles use invariant culture, and dates are written year-month-day.
 */
using System;
using System.Globalization;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryListaPorCuatroVariables
    {
        /// <summary>
        /// The parentheses keep the OR of the first two tests together, so a row needs either match
        /// plus the date and var3 matches; without them AND would bind tighter and change the
        /// result.
        /// </summary>
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, int var2, string variableFecha, DateTime fecha, string nombreVar3, int var3)
        {
            return "Select * from " + tabla + " where (" + nombreVar1 + "  = " + var1 + " or " + nombreVar2 + "  = " + var2 + ")  and cast(" + variableFecha + " as date) = '" + fecha.ToString("yyyy-MM-dd") + "' and " + nombreVar3 + "=" + var3;
        }
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, int var2, string nombreVar3, int var3, string nombreVar4, int var4)
        {
            return "select * from " + tabla + " where " + nombreVar1 + "=" + var1 + " AND " + nombreVar2 + "=" + var2 + " AND "+ nombreVar3 + "=" + var3+" AND "+nombreVar4+"="+var4;
        }
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, int var2, string nombreVar3, int var3, string variableFecha, DateTime fecha)
        {
            // CAST to DATE drops the column's time of day, so any row from that calendar day
            // matches fecha.
            return "select * from " + tabla + " where " + nombreVar1 + "=" + var1 + " AND " + nombreVar2 + "=" + var2 + " AND " + nombreVar3 + "=" + var3 + " AND  CAST("+variableFecha+" AS DATE)='"+fecha.ToString("yyyy-MM-dd")+"'";
        }
        /// <summary>
        /// A null argument becomes '' and is compared as empty text, not tested with IS NULL.
        /// </summary>
        public string setQuery(string tabla, string nombreVar1, string var1, string nombreVar2, string var2, string nombreVar3, string var3, string variableFecha, DateTime fecha)
        {
            return "select * from " + tabla + " where " + nombreVar1 + "='" + (var1 ?? "").Replace("'", "''") + "' AND " + nombreVar2 + "='" + (var2 ?? "").Replace("'", "''") + "' AND " +nombreVar3+"='"+(var3 ?? "").Replace("'", "''")+"' AND  CAST("+variableFecha+" AS DATE)='"+fecha.ToString("yyyy-MM-dd")+"'";
        }
        public string setQuery(string tabla, string nombreVar1, double var1, string nombreVar2, double var2, string nombreVar3, double var3, string variableFecha, DateTime fecha)
        {
            // Invariant culture writes 0.5 rather than 0,5, so each comparison value stays a
            // single number.
            return "select * from " + tabla + " where " + nombreVar1 + "=" + var1.ToString(CultureInfo.InvariantCulture) + " AND " + nombreVar2 + "=" + var2.ToString(CultureInfo.InvariantCulture) + " AND " + nombreVar3 + "=" + var3.ToString(CultureInfo.InvariantCulture) + " AND  CAST(" + variableFecha + " AS DATE)='" + fecha.ToString("yyyy-MM-dd") + "'";
        }


    }
}
