/*
 * Builds a SELECT * query from a table name and a list of conditions added one call at a time,
 * then joined with AND by setQuery. The where overloads add the leading where keyword and the AND
 * overloads do not, so one where call must be made first and only once. The DateTime where
 * overload matches a whole calendar day through a cast to date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQuerySelectAllWhereLista
    {
        /// <summary>
        /// Condition fragments in call order; setQuery reads them without clearing, so each
        /// instance builds a single growing query.
        /// </summary>
        List<string> l;
        string tabla;
        public CreaQuerySelectAllWhereLista() { l = new List<string>(); }
        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted literal; null stays null.
        /// </summary>
        private static string Escapa(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        public void setTable(string nombreTabla)
        {
            tabla = "Select * from " + nombreTabla;
        }
        public void where(string nombreDeVariable, int valor)
        {
            l.Add(" where " + nombreDeVariable + " = " + valor);
        }
        public void where(string nombreDeVariable, string valor)
        {
            l.Add(" where " + nombreDeVariable + " = '" + Escapa(valor) + "'");
        }
        public void where(string nombreDeVariable, double valor) {
            l.Add(" where " + nombreDeVariable + " = " + valor.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        public void where(string nombreDeVariable, DateTime valor)
        {
            l.Add(" where cast(" + nombreDeVariable + " as date) = '" + valor.ToString("yyyy-MM-dd") + "'");
        }
        public void AND(string nombreDeVariable, string valor)
        {
            l.Add(nombreDeVariable + " = '" + Escapa(valor) + "'");
        }
        public void AND(string nombreDeVariable, int valor)
        {
            l.Add(nombreDeVariable + " = " + valor);
        }
        public void AND(string nombreDeVariable, DateTime valor)
        {
            l.Add(" cast(" + nombreDeVariable + " as date) = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'");
        }

        /// <summary>
        /// The final entry gets no trailing AND; an empty list returns only the prefix, and if
        /// setTable was never called the prefix is empty because null concatenates as empty text.
        /// </summary>
        public string setQuery()
        {
            StringBuilder sb = new StringBuilder();
            int length = l.Count;
            for (int i = 0; i < length; i++)
            {
                if (i < length - 1)
                    sb.Append(l[i] + " AND ");
                else if (i == length - 1)
                    sb.Append(l[i]);
            }
            return tabla + sb.ToString();
        }
    }
}
