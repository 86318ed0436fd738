namespace ZenmeNix.DataBase.DTO
{
    /// <summary>
    /// A command parameter: its name (e.g. "@CodEmpr") and value.
    /// </summary>
    public class ParamDTO
    {
        public string NomeParametro { get; set; }
        public object ValorParametro { get; set; }
    }
}
