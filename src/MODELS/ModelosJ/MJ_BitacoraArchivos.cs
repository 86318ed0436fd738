/*
 * File entry; Fechaarchivo is required and Fechaproceso nullable, so an entry can exist before any
 * process date is set.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_BitacoraArchivos
    {
        public string Nombrearchivo { get; set; }
        public DateTime Fechaarchivo { get; set; }
        public string Origen { get; set; }
        public string Resultadoproceso { get; set; }
        public DateTime? Fechaproceso { get; set; }
    }
}
