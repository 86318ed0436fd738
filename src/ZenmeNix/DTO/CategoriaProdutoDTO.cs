namespace ZenmeNix.DTO
{
    /// <summary>
    /// A product category and how many sold order items it has.
    /// </summary>
    public class CategoriaProdutoDTO
    {
        public int CodCatProd { get; set; }
        public string NomeCatProd { get; set; }
        public int TotalCategoriaProduto { get; set; }
    }
}
