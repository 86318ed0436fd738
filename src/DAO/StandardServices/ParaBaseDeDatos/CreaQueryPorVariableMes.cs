/*
 * Builds SELECT * queries that match one column value plus a year and a month of a date column
 * and, in a second class, plain selects of a whole table with optional ordering. The four setQuery
 * overloads differ in whether the value, year and month come as text or as integers; text is
 * escaped and written in quotes, and integers in the first three overloads are written bare.
 */
using System;


namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryPorVariableMes
    {
        /// <summary>
        /// Doubles single quotes so each text value stays inside its quoted literal; null stays
        /// null.
        /// </summary>
        private static string Escapa(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        public string setQuery(string tabla, string variable, string valor, string variableFecha, string anio, string mes)
        {
            return "Select * From " + tabla + " where " + variable + " = '" + Escapa(valor) + "' AND year( " + variableFecha + ") = '" + Escapa(anio) + "' AND month( " + variableFecha + ") = '" + Escapa(mes) + "'";
        }
        public string setQuery(string tabla, string variable, string valor, string variableFecha, int anio, int mes)
        {
            // Integer year and month are written unquoted, so mes 3 gives month( F) = 3.
            return "Select * From " + tabla + " where " + variable + " = '" + Escapa(valor) + "' AND year( " + variableFecha + ") = " + anio + " AND month( " + variableFecha + ") = " + mes;
        }
        public string setQuery(string tabla, string variable, int valor, string variableFecha, string anio, string mes)
        {
            return "Select * From " + tabla + " where " + variable + " = " + valor + " AND year( " + variableFecha + ") = '" + Escapa(anio) + "' AND month( " + variableFecha + ") = '" + Escapa(mes) + "'";
        }
        public string setQuery(string tabla, string variable, int valor, string variableFecha, int anio, int mes)
        {
            return "Select * From " + tabla + " where " + variable + " = '" + valor + "' AND year( " + variableFecha + ") = " + anio + " AND month( " + variableFecha + ") = " + mes;
        }
    }
    /// <summary>
    /// Selects every row of a table, optionally ordered by one column given as raw SQL text.
    /// </summary>
    public class CreaQuerySelect {

        public string setQuery(string tabla) {
            return "Select * From " + tabla;
        }
        public string setQueryOrden(string tabla, string campo)
        {
            return "Select * From " + tabla + " order by " + campo;
        }
    }
}
