/*
 * Builds an UPDATE statement out of pieces the caller concatenates: setStart gives the update and
 * SET prefix, one setter per column gives each assignment, and setWhere gives the where clause.
 * Each setter returns the assignment followed by a comma and space, or with no comma when
 * ultimaLinea is true, so the caller marks the last column that way. A setter called with
 * esIdentidad true returns an empty string, leaving that column out. Nullable overloads write SQL
 * null when the value is missing.
 */
using System;
using System.Globalization;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryUpdate
    {
        /// <summary>
        /// Doubles single quotes so the text stays inside its quoted literal; null passes through
        /// as null.
        /// </summary>
        private static string Escapa(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        /// <summary>
        /// Example: setStart T, setString Nombre a'b, setInt Edad null with ultimaLinea, then
        /// setWhere Id 5 join into update T SET Nombre = 'a''b', Edad = null where Id = 5.
        /// </summary>
        public string setStart(string tabla, bool esIdentidad = false) {
            return "update " + tabla + " SET ";
        }
        /// <summary>
        /// With ultimaLinea the assignment ends bare, otherwise it ends in a comma and space ready
        /// for the next column; e.g. Edad 30 gives Edad = 30, .
        /// </summary>
        public string setInt(string nombreDeVariable, int valor, bool ultimaLinea = false, bool esIdentidad = false) {
            if (!esIdentidad)
            {
                if (ultimaLinea)
                    return nombreDeVariable + " = " + valor;
                else
                    return nombreDeVariable + " = " + valor + ", ";
            }
            // An identity column is left out entirely, so the caller must pass ultimaLinea to the
            // last setter that is not skipped.
            return "";
        }
        /// <summary>
        /// A missing value becomes the SQL keyword null rather than a number; a present value is
        /// printed the same as in the non-nullable overload.
        /// </summary>
        public string setInt(string nombreDeVariable, int? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null)
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = " + valor;
                    else
                        return nombreDeVariable + " = " + valor + ", ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = null" ;
                    else
                        return nombreDeVariable + " = null, "  ;
                }
            }
            return "";
        }
        /// <summary>
        /// Writes only the date part as a quoted yyyy-MM-dd literal, so any time of day in valor is
        /// dropped.
        /// </summary>
        public string setDateYMD(string nombreDeVariable, DateTime valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (ultimaLinea)
                    return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd") + "'";
                else
                    return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd")+ "', ";
            }
            return "";
        }
        /// <summary>
        /// Same format as the non-nullable overload; a missing value writes null unquoted.
        /// </summary>
        public string setDateYMD(string nombreDeVariable, DateTime? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null)
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = '" + valor.Value.ToString("yyyy-MM-dd") + "'";
                    else
                        return nombreDeVariable + " = '" + valor.Value.ToString("yyyy-MM-dd") + "', ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = null" ;
                    else
                        return nombreDeVariable + " = null, " ;
                }
            }
            return "";
        }
        /// <summary>
        /// Keeps the time to the second as yyyy-MM-dd HH:mm:ss; fractions of a second are dropped.
        /// </summary>
        public string setDateYMDHMS(string nombreDeVariable, DateTime valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (ultimaLinea)
                    return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                else
                    return nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "', ";
            }
            return "";
        }
        /// <summary>
        /// Nullable form of the timestamp setter; a missing value writes null.
        /// </summary>
        public string setDateYMDHMS(string nombreDeVariable, DateTime? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null)
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = '" + valor.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                    else
                        return nombreDeVariable + " = '" + valor.Value.ToString("yyyy-MM-dd HH:mm:ss") + "', ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = null"  ;
                    else
                        return nombreDeVariable + " = null, " ;
                }
            }
            return "";
        }
        /// <summary>
        /// The bool is printed through its string form, so the literal is 'True' or 'False' in
        /// quotes.
        /// </summary>
        public string setBool(string nombreDeVariable, bool valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (ultimaLinea)
                    return nombreDeVariable + " = '" + valor + "'";
                else
                    return nombreDeVariable + " = '" + valor + "', ";
            }
            return "";
        }
        /// <summary>
        /// A missing value writes null; a present one is quoted as True or False like the
        /// non-nullable overload.
        /// </summary>
        public string setBool(string nombreDeVariable, bool? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null)
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = '" + valor + "'";
                    else
                        return nombreDeVariable + " = '" + valor + "', ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = null";
                    else
                        return nombreDeVariable + " = null, ";
                }
            }
            return "";
        }
        /// <summary>
        /// Null and the empty string both store SQL null, so this method never writes an empty
        /// string to a column; other text is quote-escaped.
        /// </summary>
        public string setString(string nombreDeVariable, string valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null && valor != "")
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = '" + Escapa(valor) + "'";
                    else
                        return nombreDeVariable + " = '" + Escapa(valor) + "', ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable  + " = null" ;
                    else
                        return nombreDeVariable + " = null, "  ;
                }
            }
            return "";
        }
        /// <summary>
        /// Invariant culture keeps the decimal separator a period, e.g. 1.5 prints as 1.5 rather
        /// than 1,5 under a comma culture.
        /// </summary>
        public string setFloat(string nombreDeVariable, float valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (ultimaLinea)
                    return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture);
                else
                    return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture) + ", ";
            }
            return "";
        }
        /// <summary>
        /// A missing value writes null; otherwise the value is formatted as in the float overload.
        /// </summary>
        public string setFloat(string nombreDeVariable, float? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null)
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture);
                    else
                        return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture) + ", ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = null";
                    else
                        return nombreDeVariable + " = null, ";
                }
            }
            return "";
        }
        /// <summary>
        /// Decimal printed in invariant culture keeps the scale it carries, e.g. 2.50m prints as
        /// 2.50.
        /// </summary>
        public string setDecimal(string nombreDeVariable, decimal valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (ultimaLinea)
                    return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture);
                else
                    return nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture) + ", ";
            }
            return "";
        }
        /// <summary>
        /// Nullable decimal: null when missing, otherwise formatted as in the decimal overload.
        /// </summary>
        public string setDecimal(string nombreDeVariable, decimal? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null)
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture);
                    else
                        return nombreDeVariable + " = " + valor.Value.ToString(CultureInfo.InvariantCulture) + ", ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = null" ;
                    else
                        return nombreDeVariable + " = null, " ;
                }
            }
            return "";
        }
        /// <summary>
        /// Writes the character as a one-character quoted literal, e.g. 'A'.
        /// </summary>
        public string setChar(string nombreDeVariable, char valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (ultimaLinea)
                    return nombreDeVariable + " = '" + valor + "'";
                else
                    return nombreDeVariable + " = '" + valor + "', ";
            }
            return "";
        }
        /// <summary>
        /// A missing value writes null; a present char is quoted like the non-nullable overload.
        /// </summary>
        public string setChar(string nombreDeVariable, char? valor, bool ultimaLinea = false, bool esIdentidad = false)
        {
            if (!esIdentidad)
            {
                if (valor != null)
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = '" + valor + "'";
                    else
                        return nombreDeVariable + " = '" + valor + "', ";
                }
                else
                {
                    if (ultimaLinea)
                        return nombreDeVariable + " = null" ;
                    else
                        return nombreDeVariable + " = null, " ;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the where clause with a leading space, to be appended after the last assignment;
        /// an integer is written bare, e.g. Id 5 gives where Id = 5.
        /// </summary>
        public string setWhere(string nombreDeVariable, int valor) {
            return " where " + nombreDeVariable + " = " + valor;
        }
        /// <summary>
        /// The text value is quote-escaped and wrapped in single quotes.
        /// </summary>
        public string setWhere(string nombreDeVariable, string valor)
        {
            return " where " + nombreDeVariable + " = '" + Escapa(valor) + "'";
        }

    }
}
