
/*
 * Builds SELECT * queries that return the rows of a table where one column is null, or where it is
 * not null.
 */
namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQuerySelectAllWhereIsNullONotNull
    {
        public string setQueryIsNotNull(string tabla, string nombreVariable)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " is not null";
        }
        public string setQueryIsNull(string tabla, string nombreVariable)
        {
            return "Select * From " + tabla + " where " + nombreVariable + " is null";
        }
    }
}
