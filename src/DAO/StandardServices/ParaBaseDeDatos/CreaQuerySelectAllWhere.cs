/*
 * Builds single-statement SELECT * queries filtered by one or two conditions on a table, with one
 * overload per value type and a few fixed null checks. Each method returns finished text; strings
 * are quote-escaped, decimals and floats are written with invariant culture, and dates are
 * compared by calendar day only.
 */
using System;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQuerySelectAllWhere
    {
        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted literal; null stays null.
        /// </summary>
        private static string Escapa(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        public string setQuery(string tabla, string nombreVariable, int valor) {
            return "Select * From " + tabla + " where " + nombreVariable + " = " + valor;
        }
        /// <summary>
        /// Joins two integer equalities with AND, e.g. T, A, 1, B, 2 gives Select * From T where A
        /// = 1  AND B=2.
        /// </summary>
        public string setQuery(string tabla, string nombreVariable1, int valor1, string nombreVariable2, int valor2)
        {
            return "Select * From " + tabla + " where " + nombreVariable1 + " = " + valor1 + "  AND " + nombreVariable2 + "=" + valor2;
        }
        public string setQueryConUnSoloCampoNulo(string tabla, string nombreVariable)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " is null";
        }
        public string setQueryConUnSoloCampoNoNulo(string tabla, string nombreVariable)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " is not null";
        }
        /// <summary>
        /// Adds a null test on a second column to an integer equality.
        /// </summary>
        public string setQueryConCampoNulo(string tabla, string nombreVariable, int valor, string campoNulo)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " = " + valor + " and "+ campoNulo + " is null";
        }
        /// <summary>
        /// Matches values that start with valor: Ab becomes like 'Ab%'. Only quotes are escaped, so
        /// % or _ inside valor still act as wildcards.
        /// </summary>
        public string setQueryLike(string tabla, string nombreVariable, string valor, string campo)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " like '" + Escapa(valor) + "%' order by " + campo;
        }
        /// <summary>
        /// The filtered column names FechaFin and FechaRetiro are fixed in these three methods;
        /// only the ordering column is a parameter.
        /// </summary>
        public string setQueryFechaFinNula(string tabla, string campo)
        {
            return "Select * From " + tabla + " where FechaFin is null order by " + campo;
        }
        public string setQueryFechaRetiroNula(string tabla, string campo)
        {
            return "Select * From " + tabla + " where FechaRetiro is null order by " + campo;
        }
        public string setQueryFechaFinNoNula(string tabla, string campo)
        {
            return "Select * From " + tabla + " where FechaFin is not null order by " + campo;
        }
        public string setQuery(string tabla, string nombreVariable, string valor)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " = '" + Escapa(valor) + "'";
        }
        /// <summary>
        /// Invariant culture writes the decimal point as a period, so 2.5 stays 2.5 even where the
        /// current culture would print 2,5.
        /// </summary>
        public string setQuery(string tabla, string nombreVariable, decimal valor)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " = " + valor.ToString(System.Globalization.CultureInfo.InvariantCulture) +"";
        }
        public string setQuery(string tabla, string nombreVariable, char valor)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " = '" + valor + "'";
        }
        public string setQuery(string tabla, string nombreVariable, float valor)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " = " + valor.ToString(System.Globalization.CultureInfo.InvariantCulture) ;
        }
        /// <summary>
        /// Casts the column to date so any time on the given day matches.
        /// </summary>
        public string setQuery(string tabla, string nombreVariable, DateTime valor)
        {
            return "Select * From " + tabla + " where cast(" + nombreVariable + " as date) = '" + valor.ToString("yyyy-MM-dd") + "'";
        }

    }
}
