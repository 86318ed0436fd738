/*
 * Builds a query for the rows of a table whose date column falls on one calendar day, ordered by
 * another column.
 */
using System;
using System.Linq;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQuerySelectcionarPorFechaOrdenadoPorVariable
    {
        public string setQuery(string tabla, string variableFecha, DateTime fecha, string variableOrdena)
        {
            return "Select * from " + tabla + " where cast( " + variableFecha +" as date) = '"+fecha.ToString("yyyy-MM-dd") + "' order by " + variableOrdena;
        }

    }
}
