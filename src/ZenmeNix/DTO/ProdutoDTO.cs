/*
 * Plain data holder for a product: codes, name, unit, tax percentages, weights, default price,
 * output stock location, category, barcode and minimum stock.
 */
namespace ZenmeNix.DTO
{
    /// <summary>
    /// A product (produto) and its available stock.
    /// </summary>
    public class ProdutoDTO
    {
        public int CodProd { get; set; }
        public int NumProd { get; set; }
        public string NomProd { get; set; }
        public string UnidadeMedida { get; set; }
        public double PercIcms { get; set; }
        public double PercIpi { get; set; }
        public double PesoLiquido { get; set; }
        public double PesoBruto { get; set; }
        public double PrecoPadrao { get; set; }
        public int CodAlmSaida { get; set; }
        public int CodCatProd { get; set; }
        public string CodBarProd { get; set; }
        /// <summary>
        /// EstoqueDTO has a Produto of its own, so a product and its stock can point at each other.
        /// </summary>
        public EstoqueDTO Estoque { get; set; }
        public double QtdMinEstoque { get; set; }
    }
}
