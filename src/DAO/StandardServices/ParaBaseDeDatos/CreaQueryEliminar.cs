/*
 * Builds SQL DELETE text by string concatenation. CreaQueryEliminar returns a whole statement with
 * one equality test per call. CreaQueryEliminarLista gathers condition fragments in a list and
 * joins them after the table name when setQuery is called, so its where call must come before any
 * and calls. Text values are quoted with single quotes doubled, and a null string becomes an empty
 * literal. Numbers other than int use invariant culture, so the decimal mark is a point, and dates
 * are written year-month-day with a 24-hour time.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQueryEliminar
    {
        public string setQuery(string baseDeDatos, string nombreDeVariable, int valor)
        {
            return "Delete from " + baseDeDatos + " where " + nombreDeVariable + " = " + valor;
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, string valor)
        {
            // Example: table T, column c and value a'b give Delete from T where c ='a''b'.
            return "Delete from " + baseDeDatos + " where " + nombreDeVariable + " ='" + (valor ?? "").Replace("'", "''") + "'";
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, char valor)
        {
            return "Delete from " + baseDeDatos + " where " + nombreDeVariable + " ='" + valor.ToString().Replace("'", "''") + "'";
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, float valor)
        {
            return "Delete from " + baseDeDatos + " where " + nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture);
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, decimal valor)
        {
            return "Delete from " + baseDeDatos + " where " + nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture);
        }
        public string setQuery(string baseDeDatos, string nombreDeVariable, DateTime valor)
        {
            // Seconds are the finest unit written, so any fraction of a second in valor is
            // dropped.
            return "Delete from " + baseDeDatos + " where " + nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        }

    }

    public class CreaQueryEliminarLista
    {
        /// <summary>
        /// Holds fragments in call order; each begins with its own keyword and a leading space.
        /// </summary>
        List<string> l;
        public CreaQueryEliminarLista()
        {
            l = new List<string>();
        }
        public void where(string nombreDeVariable, int valor)
        {
            l.Add(" where " + nombreDeVariable + " = " + valor);
        }
        public void where(string nombreDeVariable, string valor)
        {
            l.Add(" where " + nombreDeVariable + " = '" + (valor ?? "").Replace("'", "''") + "'");
        }
        public void where(string nombreDeVariable, DateTime valor)
        {
            l.Add(" where " + nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'");
        }
        public void where(string nombreDeVariable, double valor)
        {
            l.Add(" where " + nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture));
        }
        public void and(string nombreDeVariable, int valor)
        {
            l.Add(" and " + nombreDeVariable + " = " + valor);
        }
        public void and(string nombreDeVariable, string valor)
        {
            l.Add(" and " + nombreDeVariable + " = '" + (valor ?? "").Replace("'", "''") + "'");
        }
        /// <summary>
        /// With milisegundos true the time carries three fractional digits; otherwise it stops at
        /// whole seconds.
        /// </summary>
        public void and(string nombreDeVariable, DateTime valor, bool milisegundos = false)
        {
            if (milisegundos == false)
            {
                l.Add(" and " + nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
            if (milisegundos == true)
            {
                l.Add(" and " + nombreDeVariable + " = '" + valor.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'");
            }
            
        }
        public void and(string nombreDeVariable, double valor)
        {
            l.Add(" and " + nombreDeVariable + " = " + valor.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Nothing is cleared here, so a reused instance keeps every earlier fragment, and with no
        /// fragments the statement has no condition. Example: where("id", 5) then and("n", "x")
        /// gives Delete from T where id = 5 and n = 'x'.
        /// </summary>
        public string setQuery(string tabla)
        {
            StringBuilder query = new StringBuilder();
            query.Append("Delete from " + tabla);
            foreach (string s in l)
            {
                query.Append(s);
            }
            return query.ToString();
        }
    }
}
