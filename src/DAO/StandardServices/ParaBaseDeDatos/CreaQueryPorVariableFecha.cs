/*
 * Builds SELECT * queries matching one column value and one calendar day of a date column, with
 * integer and string overloads for the value.
 */
using System;
using System.Linq;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryPorVariableFecha
    {
        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted SQL literal; null stays null.
        /// </summary>
        private static string Escapa(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        public string setQuery(string tabla, string variable, int valor, string variableFecha, DateTime fecha)
        {
            string query = "select * from " + tabla + " where " + variable + " = " + valor + " and cast(" + variableFecha + " as date) = '" + fecha.ToString("yyyy-MM-dd") + "'";
            return query;
        }
        public string setQuery(string tabla, string variable, string valor, string variableFecha, DateTime fecha)
        {
            string query = "select * from " + tabla + " where " + variable + " = '" + Escapa(valor) + "' and cast(" + variableFecha + " as date) = '" + fecha.ToString("yyyy-MM-dd") + "'";
            return query;
        }
    }
}
