using System;

namespace ZenmeNix.DTO
{
    /// <summary>
    /// Days and hours in which a user may use the system.
    /// </summary>
    public class AcessoSistemaDTO
    {
        public int CodUsu { get; set; }
        public DateTime DataHoraInicial { get; set; }
        public DateTime DataHoraFinal { get; set; }
        public int Domingo { get; set; }
        public int Segunda { get; set; }
        public int Terca { get; set; }
        public int Quarta { get; set; }
        public int Quinta { get; set; }
        public int Sexta { get; set; }
        public int Sabado { get; set; }
    }
}
