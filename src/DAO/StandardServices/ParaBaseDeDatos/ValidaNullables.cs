/*
 * Reads typed values from a DataRow column by name. Methods ending in d convert the value
 * directly, and Convert fails on a DBNull, so they suit columns that never hold null. Methods
 * ending in v first ask DataRow.IsNull and return null for a null column. The two DateTime pairs
 * behave the same, as do stringv and stringd, which both return null for a null column.
 */
using System;
using System.Data;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class ValidaNullables
    {
        public int intd(DataRow dt, string columna)
        {
            return Convert.ToInt32(dt[columna]);
        }
        /// <summary>
        /// The (int) cast unboxes, so the column must hold a boxed Int32. A long or decimal value
        /// throws InvalidCastException, unlike intd, which converts.
        /// </summary>
        public int? intv(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return (int)dt[columna];
            }
            return null;
        }
        public short shortd(DataRow dt, string columna)
        {
            return Convert.ToInt16(dt[columna]);
        }
        /// <summary>
        /// The unboxing cast needs the stored value to be exactly an Int16, unlike shortd, which
        /// converts from other numeric types.
        /// </summary>
        public short? shortv(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return (short)dt[columna];
            }
            return null;
        }
        /// <summary>
        /// Converts through text: ToString and decimal.Parse both use the current culture, so the
        /// value's text form is parsed back the same way.
        /// </summary>
        public decimal decimald(DataRow dt, string columna)
        {
            return decimal.Parse(dt[columna].ToString());
        }
        public decimal? decimalv(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return decimal.Parse(dt[columna].ToString());
            }
            return null;
        }
        public DateTime dateTimed(DataRow dt, string columna)
        {
            return Convert.ToDateTime(dt[columna]);
        }
        public DateTime? dateTimev(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return Convert.ToDateTime(dt[columna]);
            }
            return null;
        }
        public DateTime datetimed(DataRow dt, string columna)
        {
            return Convert.ToDateTime(dt[columna]);
        }
        public DateTime? datetimev(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return Convert.ToDateTime(dt[columna]);
            }
            return null;
        }
        /// <summary>
        /// Parses the value's text as a float, so a value stored with double precision is rounded
        /// to the nearest float.
        /// </summary>
        public float floatd(DataRow dt, string columna)
        {
            return float.Parse(dt[columna].ToString());
        }
        public float? floatv(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return float.Parse(dt[columna].ToString());
            }
            return null;
        }
        /// <summary>
        /// Convert.ToBoolean accepts a bool, a number (any non-zero value gives true) or the text
        /// True or False.
        /// </summary>
        public bool boold(DataRow dt, string columna)
        {
            return Convert.ToBoolean(dt[columna]);
        }
        public bool? boolv(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return Convert.ToBoolean(dt[columna]);
            }
            return null;
        }
        public char chard(DataRow dt, string columna)
        {
            return Convert.ToChar(dt[columna]);
        }
        public char? charv(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return Convert.ToChar(dt[columna]);
            }
            return null;
        }
        public string stringv(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return dt[columna].ToString();
            }
            return null;
        }
        public string stringd(DataRow dt, string columna)
        {
            if (!dt.IsNull(columna))
            {
                return dt[columna].ToString();
            }
            return null;
        }
    }
}
