/*
 * Holds one log entry with its Id_logs, registration date and a single-character Estatus.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Ilogs
    {
        public int Id_logs { get; set; }
        public DateTime Fecharegistro { get; set; }
        public char Estatus { get; set; }
    }
}
