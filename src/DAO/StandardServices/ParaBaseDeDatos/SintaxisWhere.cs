/*
 * Collects equality conditions, one for each variableValor call, and sintaxisWhere joins them with
 * " AND ". No where keyword is added, so the caller supplies it. Text and char values are quoted,
 * with any single quote doubled. Numbers are written with the invariant culture, so the decimal
 * separator is always a dot.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class SintaxisWhere
    {
        /// <summary>
        /// Holds the conditions in the order they were added. Nothing clears it, so every condition
        /// added since construction is joined.
        /// </summary>
        private List<string> l;
        public SintaxisWhere()
        {
            l = new List<string>();
        }
        /// <summary>
        /// A null string gives the empty literal '' rather than an IS NULL test.
        /// </summary>
        public void variableValor(string nombreVariable, string value)
        {
            l.Add(nombreVariable + "= '" + (value ?? "").Replace("'", "''") + "'");
        }
        public void variableValor(string nombreVariable, System.DateTime value)
        {
            // Writes a literal T between date and time, plus milliseconds, under the invariant
            // culture, so separators and digits do not depend on the machine's culture.
            l.Add(nombreVariable + "= '" + value.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'");
        }
        public void variableValor(string nombreVariable, int value)
        {
            l.Add(nombreVariable + " = " + value);
        }
        public void variableValor(string nombreVariable, decimal value)
        {
            l.Add(nombreVariable + " = " + value.ToString(CultureInfo.InvariantCulture));
        }
        public void variableValor(string nombreVariable, double value)
        {
            l.Add(nombreVariable + " = " + value.ToString(CultureInfo.InvariantCulture));
        }
        public void variableValor(string nombreVariable, float value)
        {
            l.Add(nombreVariable + " = " + value.ToString(CultureInfo.InvariantCulture));
        }
        public void variableValor(string nombreVariable, bool value)
        {
            // The boolean is written quoted, 'True' or 'False', as the insert and update builders
            // write it.
            l.Add(nombreVariable + " = '" + value + "'");
        }
        public void variableValor(string nombreVariable, char value)
        {
            l.Add(nombreVariable + "= '" + value.ToString().Replace("'", "''") + "'");
        }
        /// <summary>
        /// Given conditions a, b and c, it returns "a AND b AND c". With none it returns an empty
        /// string.
        /// </summary>
        public string sintaxisWhere()
        {
            StringBuilder stb = new StringBuilder();
            int n = l.Count;
            for(int i = 0; i< n; i++)
            {
                if (i < n-1) stb.Append(l[i] + " AND ");
                if (i == n-1) stb.Append(l[i]);
            }
            return stb.ToString();
        }
    }
}
