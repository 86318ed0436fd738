namespace ZenmeNix.DTO
{
    /// <summary>
    /// Stock balances of a product in a stock location.
    /// </summary>
    public class EstoqueDTO
    {
        public double SaldoAtual { get; set; }
        public double SaldoDisponivel { get; set; }
        public double SaldoReservado { get; set; }
        public ProdutoDTO Produto { get; set; }
        public AlmoxarifadoDTO Almoxarifado { get; set; }
    }
}
