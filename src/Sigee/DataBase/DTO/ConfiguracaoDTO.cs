namespace Sigee.DataBase.DTO
{
    /// <summary>
    /// The ZenmeNix configuration under the name the Sigee callers use, with the filters their
    /// queries add (each Has* flag adds the condition on the parameter of that name).
    /// </summary>
    public class ConfiguracaoDTO : ZenmeNix.DataBase.DTO.ConfiguracaoDTO
    {
        public bool HasCodEmpr { get; set; }
        public bool HasCodUsu { get; set; }
        public bool HasCodReembolso { get; set; }
        public bool HasCodTipoDespesa { get; set; }
        public bool HasCodTipoCliente { get; set; }
        public bool HasCargo { get; set; }
        public bool HasCodMatriz { get; set; }
        public bool HasFlagAtivoEmpr { get; set; }
        public int FlagMatriz { get; set; }
    }
}
