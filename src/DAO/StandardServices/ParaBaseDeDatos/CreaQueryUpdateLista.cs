/*
 * Builds the text of an SQL UPDATE statement from pieces the caller joins in order. setStart gives
 * the "update T SET " head, each set method gives one "column = value" fragment, and setWhere
 * gives the condition tail collected in the list l. Every set method adds ", " unless ultimaLinea
 * is true, so the caller passes true for the last assignment. Each set method returns an empty
 * string when esIdentidad is true, which lets an identity column be left out. For example
 * setStart("T") + setInt("a", 1, false) + setString("b", "x", true) gives "update T SET a = 1, b =
 * 'x'".
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryUpdateLista
    {
        /// <summary>
        /// Holds the conditions added by Where and AND, in call order. Nothing clears it, so a
        /// reused instance keeps every condition added since it was constructed.
        /// </summary>
        private List<string> l;
        public CreaQueryUpdateLista()
        {
            l = new List<string>();
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value becomes the empty string.
        /// </summary>
        private static string escapa(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Returns only the head of the statement, ending in a space so the first assignment
        /// fragment can be appended directly.
        /// </summary>
        public string setStart(string tabla, bool esIdentidad=false)
        {
            return "update " + tabla + " SET ";
        }
        /// <summary>
        /// When a field is skipped with esIdentidad, the fragment before it still ends in ", ". For
        /// that reason ultimaLinea belongs on the last fragment that is not skipped.
        /// </summary>
        public string setInt(string nombreDeVariable, int valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (ultimaLinea == true) return nombreDeVariable + " = " + valor;
            return nombreDeVariable + " = " + valor + ", ";
        }
        /// <summary>
        /// The nullable overloads all follow this pattern: a null value writes the SQL keyword null
        /// without quotes, so the column is set to NULL rather than to a text.
        /// </summary>
        public string setInt(string nombreDeVariable, int? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                if (ultimaLinea == true) return nombreDeVariable + " = " + valor;
                return nombreDeVariable + " = " + valor + ", ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        /// <summary>
        /// Only the date part is written, quoted as yyyy-MM-dd, so any time of day in valor is not
        /// part of the assignment.
        /// </summary>
        public string setDateYMD(string nombreDeVariable, System.DateTime valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (ultimaLinea == true) return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd") + "'";
            return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd") + "', ";
        }
        public string setDateYMD(string nombreDeVariable, System.DateTime? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                if (ultimaLinea == true) return nombreDeVariable + " = '" + ((System.DateTime)valor).ToString("yyyy-MM-dd") + "'";
                return nombreDeVariable + " = '" + ((System.DateTime)valor).ToString("yyyy-MM-dd") + "', ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
            
        }
        /// <summary>
        /// Writes the date and a 24-hour time to whole seconds inside quotes; fractions of a second
        /// are not written.
        /// </summary>
        public string setDateYMDHMS(string nombreDeVariable, System.DateTime valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (ultimaLinea == true) return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "', ";
        }
        public string setDateYMDHMS(string nombreDeVariable, System.DateTime? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                if (ultimaLinea == true) return nombreDeVariable + " = '" + ((System.DateTime)valor).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                return nombreDeVariable + " = '" + ((System.DateTime)valor).ToString("yyyy-MM-dd HH:mm:ss") + "', ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        /// <summary>
        /// The bool is concatenated through its ToString, so the literal is the quoted text 'True'
        /// or 'False', not 1 or 0.
        /// </summary>
        public string setBool(string nombreDeVariable, bool valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (ultimaLinea == true) return nombreDeVariable + " = '" + valor + "'";
            return nombreDeVariable + " = '" + valor + "', ";
        }
        public string setBool(string nombreDeVariable, bool? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                if (ultimaLinea == true) return nombreDeVariable + " = '" + valor + "'";
                return nombreDeVariable + " = '" + valor + "', ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        /// <summary>
        /// Both null and the empty string set the column to null, so an empty text cannot be stored
        /// through this method. Any other text is quoted after passing through escapa.
        /// </summary>
        public string setString(string nombreDeVariable, string valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null && valor != "")
            {
                if (ultimaLinea == true) return nombreDeVariable + " = '" + escapa(valor) + "'";
                return nombreDeVariable + " = '" + escapa(valor) + "', ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        public string setFloat(string nombreDeVariable, float valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            // The number is formatted with the invariant culture, so 1.5 is always written with a
            // dot as the decimal separator.
            if (ultimaLinea == true) return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture);
            return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture) + ", ";
        }
        public string setFloat(string nombreDeVariable, float? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                // valor.Value is formatted rather than valor itself, so the invariant culture
                // applies to the underlying float.
                if (ultimaLinea == true) return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture);
                return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture) + ", ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        /// <summary>
        /// Invariant formatting keeps the decimal's scale and a dot separator, e.g. 12.50m is
        /// written as 12.50.
        /// </summary>
        public string setDecimal(string nombreDeVariable, decimal valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (ultimaLinea == true) return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture);
            return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture) + ", ";
        }
        public string setDecimal(string nombreDeVariable, decimal? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                if (ultimaLinea == true) return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture);
                return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture) + ", ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        /// <summary>
        /// Invariant formatting gives a dot separator whatever the machine's culture, e.g. 2.5 is
        /// written as 2.5.
        /// </summary>
        public string setDouble(string nombreDeVariable, double valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (ultimaLinea == true) return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture);
            return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture) + ", ";
        }
        public string setDouble(string nombreDeVariable, double? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                if (ultimaLinea == true) return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture);
                return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture) + ", ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        /// <summary>
        /// The single character is quoted and escaped like a string, so a quote character produces
        /// the literal ''''.
        /// </summary>
        public string setChar(string nombreDeVariable, char valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (ultimaLinea == true) return nombreDeVariable + " = '" + escapa(valor.ToString()) + "'";
            return nombreDeVariable + " = '" + escapa(valor.ToString()) + "', ";
        }
        public string setChar(string nombreDeVariable, char? valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            if (valor != null)
            {
                if (ultimaLinea == true) return nombreDeVariable + " = '" + escapa(valor.ToString()) + "'";
                return nombreDeVariable + " = '" + escapa(valor.ToString()) + "', ";
            }
            else
            {
                if (ultimaLinea == true) return nombreDeVariable + " = null";
                return nombreDeVariable + " = null, ";
            }
        }
        /// <summary>
        /// Adds the condition with the " where " keyword in front. setWhere joins entries with "
        /// AND ", so Where must be the first condition added and AND must be used for the ones
        /// after it.
        /// </summary>
        public void Where(string nombreDeVariable, int valor)
        {
            l.Add(" where " + nombreDeVariable + " = " + valor);
        }
        /// <summary>
        /// A null value becomes the empty literal '' through escapa; it is not turned into an IS
        /// NULL test.
        /// </summary>
        public void Where(string nombreDeVariable, string valor)
        {
            l.Add(" where " + nombreDeVariable + " = '" + escapa(valor) + "'");
        }
        /// <summary>
        /// Adds a bare condition with no keyword; setWhere puts " AND " before it when it follows
        /// another entry.
        /// </summary>
        public void AND(string nombreDeVariable, string valor)
        {
            l.Add(nombreDeVariable + " = '" + escapa(valor) + "'");
        }
        public void AND(string nombreDeVariable, int valor)
        {
            l.Add(nombreDeVariable + " = " + valor);
        }
        /// <summary>
        /// Compares the value to the second, using the same quoted format as setDateYMDHMS.
        /// </summary>
        public void AND(string nombreDeVariable, System.DateTime valor)
        {
            l.Add(nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'");
        }
        /// <summary>
        /// Joins the conditions with " AND " between them and nothing after the last one. With no
        /// conditions it returns an empty string. After Where("id", 5) and AND("n", "x") it returns
        /// " where id = 5 AND n = 'x'", ready to append after the last assignment.
        /// </summary>
        public string setWhere()
        {
            StringBuilder stb = new StringBuilder();
            int n = l.Count;
            for(int i = 0; i < n; i++)
            {
                // The two tests exclude each other, so each entry is appended exactly once, and
                // only the final entry lacks the " AND " suffix.
                if (i < n - 1) stb.Append(l[i] + " AND ");
                if (i == n - 1) stb.Append(l[i]);
            }
            return stb.ToString();
        }
    }
}
