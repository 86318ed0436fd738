/*
 * Pairs a random integer with a text form of it, as GeneradorDeAleatorios produces, and gives the
 * pair value equality.
 */
using System.Collections.Generic;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class DTO_Aleatorios
    {
        private int aleatInt;
        private string aleatString;
        public DTO_Aleatorios(){ }
        public DTO_Aleatorios(int aleatInt, string aleatString)
        {
            this.AleatInt = aleatInt;
            this.AleatString = aleatString;
        }

        public int AleatInt { get => aleatInt; set => aleatInt = value; }
        public string AleatString { get => aleatString; set => aleatString = value; }

        /// <summary>
        /// Two instances are equal when both fields match. The string comparison is ordinal and
        /// case-sensitive, so "F4240" and "f4240" differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DTO_Aleatorios aleatorios &&
                   aleatInt == aleatorios.aleatInt &&
                   aleatString == aleatorios.aleatString;
        }

        /// <summary>
        /// Combines both fields so that equal instances hash alike. A null AleatString hashes
        /// through the default comparer without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 729862734;
            hashCode = hashCode * -1521134295 + aleatInt.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(aleatString);
            return hashCode;
        }
    }
}
