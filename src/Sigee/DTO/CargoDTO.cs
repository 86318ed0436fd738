using System;

namespace Sigee.DTO
{
    /// <summary>
    /// A job title (cargo) of a company.
    /// </summary>
    public class CargoDTO
    {
        public int CodCargo { get; set; }
        public string NomeCargo { get; set; }
        public DateTime DtHrCadCargo { get; set; }
        public int PossuiSupervisor { get; set; }
        public int CargoAtivo { get; set; }
        public int CodEmpr { get; set; }
    }
}
