using System;

namespace Sigee.DTO
{
    /// <summary>
    /// A user (usuario): login, profile, the default start and end addresses of its routes and its
    /// last reported position and battery.
    /// </summary>
    public class UsuarioDTO
    {
        public int CodUsu { get; set; }
        public string LoginUsu { get; set; }
        public string SenhaUsu { get; set; }
        public DateTime DtInclusaoUsu { get; set; }
        public int FlagAtivoUsu { get; set; }
        public PerfilDTO Perfil { get; set; }
        public string LogradouroIni { get; set; }
        public string LatitudeLogIni { get; set; }
        public string LongitudeLogIni { get; set; }
        public string LogradouroFim { get; set; }
        public string LatitudeLogFim { get; set; }
        public string LongitudeLogFim { get; set; }
        public string LatitudeEnd { get; set; }
        public string LongitudeEnd { get; set; }
        public double PorcentagemBateria { get; set; }
        public DateTime DtHrUltimaAtualizacao { get; set; }
    }
}
