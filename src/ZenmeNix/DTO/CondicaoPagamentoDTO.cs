/*
 * Plain data holder for a payment term: its code, description and company, plus the doubles
 * ValorMinimo, AcrescFinanc and DesFinanc.
 */
namespace ZenmeNix.DTO
{
    /// <summary>
    /// A payment term (condicaopgto).
    /// </summary>
    public class CondicaoPagamentoDTO
    {
        public int CodPgto { get; set; }
        public string DescrCondPgto { get; set; }
        public int CodEmpr { get; set; }
        public double ValorMinimo { get; set; }
        public double AcrescFinanc { get; set; }
        public double DesFinanc { get; set; }
    }
}
