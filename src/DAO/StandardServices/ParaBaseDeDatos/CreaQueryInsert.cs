/*
 * Builds a positional INSERT statement piece by piece: the caller concatenates SetStart, then one
 * set call per table column in the table's column order, then setEnd. No column list is written,
 * so values are matched to columns by position, and their order and count must follow the table.
 * Each set method returns the value followed by a comma and a space. When ultimaLinea is true the
 * comma is left off, and when esIdentidad is true the method returns an empty string, so that
 * column contributes no value. The object holds no state, so one instance can serve any number of
 * statements.
 */
using System;
using System.Globalization;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryInsert
    {
        /// <summary>
        /// Opens the value list. Full example: SetStart("T") + setInt(0, esIdentidad: true) +
        /// setString("a'b") + setDecimal(2.5m, true) + setEnd() gives insert into T values('a''b',
        /// 2.5).
        /// </summary>
        public string SetStart(string baseDeDatos)
        {
            return "insert into " + baseDeDatos + " values(";
        }
        /// <summary>
        /// ultimaLinea must be set on the last value actually emitted. If the final column is an
        /// identity, the column before it carries the flag; otherwise a trailing comma remains
        /// before the closing parenthesis.
        /// </summary>
        public string setInt(int valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return valor + "";
            else return valor + ", ";
        }
        /// <summary>
        /// A null value is written as the unquoted SQL keyword null, so the column receives NULL
        /// rather than text.
        /// </summary>
        public string setInt(int? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true)
                return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return valor + "";
                else return valor + ", ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
        /// <summary>
        /// Writes the date only, year first; any time of day in valor is not written.
        /// </summary>
        public string setDateYMD(DateTime valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            else if (ultimaLinea) return "'" + valor.ToString("yyyy-MM-dd") + "'";
            else return "'" + valor.ToString("yyyy-MM-dd") + "', ";
        }
        /// <summary>
        /// Writes day, month and year in that order, separated by hyphens.
        /// </summary>
        public string setDateDMY(DateTime valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            else if (ultimaLinea) return "'" + valor.ToString("dd-MM-yyyy") + "'";
            else return "'" + valor.ToString("dd-MM-yyyy")+ "', ";
        }
        /// <summary>
        /// Null gives null; a value is written year-first as in the non-nullable overload.
        /// </summary>
        public string setDateYMD(DateTime? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad)
                return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return "'" + valor.Value.ToString("yyyy-MM-dd") + "'";
                else
                    return "'" + valor.Value.ToString("yyyy-MM-dd") + "', ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
        public string setDateDMY(DateTime? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad)
                return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return "'" + valor.Value.ToString("dd-MM-yyyy") + "'";
                else
                    return "'" + valor.Value.ToString("dd-MM-yyyy") + "', ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
        /// <summary>
        /// Keeps the time to whole seconds in 24-hour form; fractions of a second are dropped.
        /// </summary>
        public string setDateYMDHMS(DateTime valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad) return "";
            else if (ultimaLinea) return "'" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            else return "'" + valor.ToString("yyyy-MM-dd HH:mm:ss")   + "', ";
        }
        /// <summary>
        /// Nullable form: null writes null, otherwise the same text as the non-nullable overload.
        /// </summary>
        public string setDateYMDHMS(DateTime? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad)
                return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return "'" + valor.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                else
                    return "'" + valor.Value.ToString("yyyy-MM-dd HH:mm:ss") + "', ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
        /// <summary>
        /// Writes bool.ToString in quotes, giving 'True' or 'False' rather than 1 or 0.
        /// </summary>
        public string setBool(bool valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return "'" + valor + "'";
            else return "'" + valor + "', ";
        }
        public string setBool(bool? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true)
                return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return "'" + valor + "'";
                else return "'" + valor + "', ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
        /// <summary>
        /// Unlike the other methods, this one turns both null and the empty string into null, so an
        /// empty text cannot be stored through this call. Single quotes inside the text are
        /// doubled, so a'b becomes 'a''b'.
        /// </summary>
        public string setString(string valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            if (valor != null && valor != "")
            {
                if (ultimaLinea == true) return "'" + valor.Replace("'", "''") + "'";
                else return "'" + valor.Replace("'", "''") + "', ";
            }
            else
            {
                if (ultimaLinea == true) return "null";
                else return "null, ";
            }
        }
        /// <summary>
        /// Invariant culture keeps a point as the decimal mark whatever the current culture, so 1.5
        /// stays 1.5 instead of 1,5, which would split into two values in the list.
        /// </summary>
        public string setFloat(float valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return valor.ToString(CultureInfo.InvariantCulture) + "";
            else return valor.ToString(CultureInfo.InvariantCulture) + ", ";
        }
        public string setFloat(float? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true)
                return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return valor.Value.ToString(CultureInfo.InvariantCulture) + "";
                else return valor.Value.ToString(CultureInfo.InvariantCulture) + ", ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
      
        /// <summary>
        /// Decimal keeps its scale in the text, so 2.50m is written as 2.50.
        /// </summary>
        public string setDecimal(decimal valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return valor.ToString(CultureInfo.InvariantCulture) + "";
            else return valor.ToString(CultureInfo.InvariantCulture) + ", ";
        }
        public string setDecimal(decimal? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true)
                return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return valor.Value.ToString(CultureInfo.InvariantCulture) + "";
                else return valor.Value.ToString(CultureInfo.InvariantCulture) + ", ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
        /// <summary>
        /// EscapaChar doubles a single quote character so the literal stays closed.
        /// </summary>
        public string setChar(char valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return "'" + EscapaChar(valor) + "'";
            else return "'" + EscapaChar(valor) + "', ";
        }
        /// <summary>
        /// Null becomes unquoted null; otherwise the value gets the same escaping as setChar.
        /// </summary>
        public string setChar(char? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (valor != null)
            {
                if (ultimaLinea == true)
                    return "'" + EscapaChar(valor.Value) + "'";
                else return "'" + EscapaChar(valor.Value) + "', ";
            }
            else
            {
                if (ultimaLinea == true)
                    return "null";
                else return "null, ";
            }
        }
        /// <summary>
        /// Closes the value list opened by SetStart.
        /// </summary>
        public string setEnd()
        {

            return ")";
        }
        private static string EscapaChar(char valor)
        {
            return valor == '\'' ? "''" : valor.ToString();
        }


    }
}
