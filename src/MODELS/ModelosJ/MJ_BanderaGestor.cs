/*
 * Holds three non-nullable values: an int id, a date and a name.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_BanderaGestor
    {
        public int Idbandera { get; set; }
        public DateTime Fecha { get; set; }
        public string Nombre { get; set; }
    }
}
