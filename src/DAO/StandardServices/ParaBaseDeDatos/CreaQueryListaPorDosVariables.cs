/*
 * Builds SELECT * text that filters on two equalities joined by AND, one test per argument pair.
 */
using System;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryListaPorDosVariables
    {
        public string setQuery(string tabla, string nombreVar1, int var1, string nombreVar2, int var2)
        {
            return "Select * from " + tabla + " where " + nombreVar1 + "  = " + var1 + " and " + nombreVar2 + " = " + var2 ;
        }
        public string setQuery(string tabla, string nombreVar1, int var1, string variableFecha, DateTime fecha)
        {
            // The column is cast to DATE and fecha is written as year-month-day, so every row on
            // that day matches.
            return "Select * from " + tabla + " where " + nombreVar1 + "  = " + var1 + "  and cast(" + variableFecha + " as date) = '" + fecha.ToString("yyyy-MM-dd") + "'";
        }
        public string setQuery(string tabla, string nombreVar1, string var1, string nombreVar2, int var2)
        {
            // A null var1 becomes ''.
            return "Select * from " + tabla + " where " + nombreVar1 + "  = '" + (var1 ?? "").Replace("'", "''") + "' and " + nombreVar2 + " = " + var2;
        }
    }
}
