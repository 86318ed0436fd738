/*
 * Access log entry; FechaInicio is required while FechaCierre is nullable, so an entry can have a
 * start without an end.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_BitacoraAccesos
    {
        public string UserName { get; set; }
        public string Tipo { get; set; }
        public DateTime? FechaCierre { get; set; }
        public DateTime FechaInicio { get; set; }
    }
}
