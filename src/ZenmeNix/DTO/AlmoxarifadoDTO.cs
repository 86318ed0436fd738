namespace ZenmeNix.DTO
{
    /// <summary>
    /// A stock location (almoxarifado).
    /// </summary>
    public class AlmoxarifadoDTO
    {
        public int CodAlm { get; set; }
        public string NomeAlm { get; set; }
    }
}
