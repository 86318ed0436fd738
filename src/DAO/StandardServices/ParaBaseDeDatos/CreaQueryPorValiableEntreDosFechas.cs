/*
 * Builds SELECT * queries that match one integer column and a date column falling within a date
 * range, ignoring the time of day.
 */
using System;
using System.Linq;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryPorValiableEntreDosFechas
    {
        public string setQuery(string tabla, string variable, int valor,string variableFecha, DateTime fechaInicial, DateTime fechaFinal) { 
            // Both the column and the bounds are cast to date, so the range includes every time on
            // the first and the last day.
            return "Select * from "+tabla+" where " + variable+" = "+valor+" AND cast(" + variableFecha + " as date) Between cast('"+fechaInicial.ToString("yyyy-MM-dd")+"' as date) and cast('"+fechaFinal.ToString("yyyy-MM-dd")+"' as date)";
        }
        public string setQueryNull(string tabla, string variable, int? valor, string variableFecha, DateTime fechaInicial, DateTime fechaFinal)
        {
            // A null value becomes is null, since an = comparison with SQL null matches no rows.
            if (valor == null)
            {
                return "Select * from " + tabla + " where " + variable + " is null AND cast(" + variableFecha + " as date) Between cast('" + fechaInicial.ToString("yyyy-MM-dd") + "' as date) and cast('" + fechaFinal.ToString("yyyy-MM-dd") + "' as date)";
            }
            else
            {
                return "Select * from " + tabla + " where " + variable + " = " + valor + " AND cast(" + variableFecha + " as date) Between cast('" + fechaInicial.ToString("yyyy-MM-dd") + "' as date) and cast('" + fechaFinal.ToString("yyyy-MM-dd") + "' as date)";
            }
        }
    }
}
