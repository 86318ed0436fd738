/*
 * Builds SELECT * text that matches one column against one value; the overload chosen by the
 * value's type decides quoting and formatting.
 */
namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryObtenerPor
    {
        public string setQuery(string baseDeDatos, string nombreDeVariable, int variable)
        {
            return "Select * from " + baseDeDatos + " where " + nombreDeVariable + " = " + variable;
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, string variable)
        {
            // Quotes inside the text are doubled, so a'b is written 'a''b'; null becomes ''.
            return "Select * from " + baseDeDatos + " where " + nombreDeVariable + " = '" + (variable ?? "").Replace("'", "''") + "'";
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, decimal variable)
        {
            // Invariant culture keeps a point as the decimal mark.
            return "Select * from " + baseDeDatos + " where " + nombreDeVariable + " = " + variable.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, char variable)
        {
            // A quote character is doubled; other chars are quoted as is.
            return "Select * from " + baseDeDatos + " where " + nombreDeVariable + " = '" + (variable == '\'' ? "''" : variable.ToString()) + "'";
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, float variable)
        {
            return "Select * from " + baseDeDatos + " where " + nombreDeVariable + " = " + variable.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, System.DateTime variable)
        {
            // Writes a literal T between date and time and keeps three fractional digits;
            // invariant culture keeps the colons fixed whatever the current culture.
            return "Select * from " + baseDeDatos + " where " + nombreDeVariable + " = '" + variable.ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "'";
        }
    }
}
