namespace ZenmeNix.DTO
{
    /// <summary>
    /// The user, profile, company and employee of a login.
    /// </summary>
    public class LoginDTO
    {
        public int CodUsuario { get; set; }
        public int Perfil { get; set; }
        public int Empresa { get; set; }
        public int CodFunc { get; set; }
        public int FlagApp { get; set; }
    }
}
