/*
 * Builds a query that returns the largest value of one column of a table, in a result column named
 * Maximo.
 */
using System.Linq;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryObtieneMaximo
    {
        public CreaQueryObtieneMaximo() { }
        public string setQuery(string campo, string tabla) {
            return "select Max(" + campo + ") as Maximo from " + tabla;
        }
    }
}
