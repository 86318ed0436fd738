/*
 * Produces random test values from one shared Random instance: a number paired with its hex text,
 * and a past day.
 */
using System;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class GeneradorDeAleatorios
    {
        private Random r = new Random();
        private DTO_Aleatorios dtoa;
        /// <summary>
        /// The upper bound of Next is exclusive, so n runs from 1000000 to 1999999. Its uppercase
        /// hex text, e.g. F4240 for 1000000, has five or six digits.
        /// </summary>
        public DTO_Aleatorios generaRand()
        {
            int n = r.Next(1000000, 2000000);
            dtoa = new DTO_Aleatorios(n, n.ToString("X"));
            return dtoa;
        }
        public DateTime RandomDay()
        {
            DateTime start = new DateTime(1995, 1, 1);
            int range = (DateTime.Today - start).Days;
            // r.Next(range) stays below range, so the result falls from the start date up to the
            // day before today.
            return start.AddDays(r.Next(range));
        }
    }
}
