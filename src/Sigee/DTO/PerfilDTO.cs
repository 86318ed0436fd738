/*
 * Holds one profile row as plain settable properties; its flag is an int, not a bool.
 */
using System;

namespace Sigee.DTO
{
    /// <summary>
    /// A user profile (perfil).
    /// </summary>
    public class PerfilDTO
    {
        public int CodPerfil { get; set; }
        public string NomPerfil { get; set; }
        public int FlagAtivoPerfil { get; set; }
        public DateTime DtHrCadPerfil { get; set; }
    }
}
