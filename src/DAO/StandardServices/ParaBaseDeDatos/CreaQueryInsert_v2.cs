/*
 * Produces the same fragments of a positional INSERT statement as CreaQueryInsert for the same
 * value and flags. Here each set method takes a field name as its first argument, and ultimaLinea
 * must be passed explicitly. The caller joins SetStart, one set call per column in table order,
 * and setEnd. Each fragment ends with a comma and a space unless ultimaLinea is true, and is empty
 * when esIdentidad is true. The class is internal, so only code in the same assembly can use it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    internal class CreaQueryInsert_v2
    {
        List<string> l;
        public CreaQueryInsert_v2()
        {
            l = new List<string>();
        }
        /// <summary>
        /// Opens the statement. Example: SetStart("T") + setInt("id", 0, false, true) + setInt("n",
        /// 7, false) + setString("s", null, true) + setEnd() gives insert into T values(7, null).
        /// </summary>
        public string SetStart(string baseDeDatos)
        {
            return "insert into " + baseDeDatos + " values(";
        }
        /// <summary>
        /// esIdentidad is checked first, so an identity column emits nothing even when flagged as
        /// last; the last emitted value must then carry ultimaLinea instead.
        /// </summary>
        public string setInt(string nombreCampo, int valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return valor + "";
            else return valor + ", ";
        }
        /// <summary>
        /// A null int is written as the bare keyword null, with the same comma rule as a value.
        /// </summary>
        public string setInt(string nombreCampo, int? valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// Only the date part is written, year first; the time of day is discarded.
        /// </summary>
        public string setDateYMD(string nombreCampo, DateTime valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad)
                return "";
            else if (ultimaLinea)
                return "'" + valor.ToString("yyyy-MM-dd") + "'";
            else
                return "'" + valor.ToString("yyyy-MM-dd") + "', ";
        }

        public string setDateYMD(string nombreCampo, DateTime? valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// <summary>
        /// Writes the date and a 24-hour time to the second; milliseconds are not kept.
        /// </summary>
        public string setDateYMDHMS(string nombreCampo, DateTime valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad)
                return "";
            else if (ultimaLinea)
                return "'" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            else
                return "'" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "', ";
        }
        /// <summary>
        /// Null produces null; otherwise the output is identical to the DateTime overload.
        /// </summary>
        public string setDateYMDHMS(string nombreCampo, DateTime? valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// bool.ToString gives True or False, so the column receives the quoted words 'True' or
        /// 'False'.
        /// </summary>
        public string setBool(string nombreCampo, bool valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return "'" + valor + "'";
            else return "'" + valor + "', ";
        }
        /// <summary>
        /// Nullable bool: null gives null, otherwise 'True' or 'False' as above.
        /// </summary>
        public string setBool(string nombreCampo, bool? valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// Null and empty text both map to null; embedded single quotes are doubled, so it's
        /// becomes 'it''s'.
        /// </summary>
        public string setString(string nombreCampo, string valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// Formats with invariant culture so the decimal separator is always a point, keeping each
        /// number a single item in the comma-separated list.
        /// </summary>
        public string setFloat(string nombreCampo, float valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return valor.ToString(CultureInfo.InvariantCulture) + "";
            else return valor.ToString(CultureInfo.InvariantCulture) + ", ";
        }
        public string setFloat(string nombreCampo, float? valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// Decimal text keeps the trailing zeros of its scale, so 1.20m is written as 1.20.
        /// </summary>
        public string setDecimal(string nombreCampo, decimal valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return valor.ToString(CultureInfo.InvariantCulture) + "";
            else return valor.ToString(CultureInfo.InvariantCulture) + ", ";
        }
        public string setDecimal(string nombreCampo, decimal? valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// EscapaChar doubles a quote character; any other char is written as is inside quotes.
        /// </summary>
        public string setChar(string nombreCampo, char valor, bool ultimaLinea, bool esIdentidad = false)
        {
            if (esIdentidad == true) return "";
            else if (ultimaLinea == true) return "'" + EscapaChar(valor) + "'";
            else return "'" + EscapaChar(valor) + "', ";
        }
        /// <summary>
        /// A null char? writes null; a value goes through EscapaChar.
        /// </summary>
        public string setChar(string nombreCampo, char? valor, bool ultimaLinea, bool esIdentidad = false)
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
        /// Closes the value list; it must follow the last set call.
        /// </summary>
        public string setEnd()
        {

            return ")";
        }
        /// <summary>
        /// Turns ' into '' and leaves every other character unchanged.
        /// </summary>
        private static string EscapaChar(char valor)
        {
            return valor == '\'' ? "''" : valor.ToString();
        }


    }
}
