/*
 * Holds one user definition: name parts, mail, username, a Permisos string, U_a and two nullable
 * profile ids. Either Perfil or Perfilv2 may be null independently of the other.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_DefinicionUsuarios
    {
        public int Idusuario { get; set; }
        public string Nombre { get; set; }
        public string Paterno { get; set; }
        public string Materno { get; set; }
        public string Mail { get; set; }
        public string Permisos { get; set; }
        public string Username { get; set; }
        public int? Perfil { get; set; }
        public string U_a { get; set; }
        public int? Perfilv2 { get; set; }
    }
}
