using System;
using System.Globalization;

namespace DAO.StandardServices.ParaBaseDeDatos
{
   public class VarialbleAString
    {
        /// <summary>
        /// conwvierte strings a formato SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string valor(string value)
        {
            return "'" + (value == null ? value : value.Replace("'", "''")) + "'";
        }
        /// <summary>
        /// conwvierte DateTime a formato SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string valor(DateTime value)
        {
            return "'" + value.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        }
        /// <summary>
        /// conwvierte enteros a formato SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string valor(int value)
        {
            return value.ToString();
        }
        /// <summary>
        /// conwvierte decimales a formato SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string valor(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// conwvierte flotantes a formato SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string valor(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// conwvierte bolleano a formato SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string valor(bool value)
        {
            return "'" + value + "'";
        }
        /// <summary>
        /// conwvierte caracter a formato SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string valor(char value)
        {
            return "'" + (value == '\'' ? "''" : value.ToString()) + "'";
        }

    }
}
