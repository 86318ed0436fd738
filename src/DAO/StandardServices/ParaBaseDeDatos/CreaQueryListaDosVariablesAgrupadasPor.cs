/*
 * Builds a SELECT of two columns grouped by both, which lists each distinct pair once; the int
 * overload writes varLibre as a number in both the select list and the group by.
 */
namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryListaDosVariablesAgrupadasPor
    {
        public string setQuery(string tabla,string varAgrupaPor, string varLibre)
        {
            return "select "+varAgrupaPor+", "+varLibre+" from "+tabla+" group by "+varAgrupaPor+" , "+varLibre;
        }
        public string setQuery(string tabla, string varAgrupaPor, int varLibre)
        {
            return "select " + varAgrupaPor + ", " + varLibre + " from " + tabla + " group by " + varAgrupaPor + " , " + varLibre;
        }
    }
}
