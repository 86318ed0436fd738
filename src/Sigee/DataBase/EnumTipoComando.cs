namespace Sigee.DataBase
{
    /// <summary>
    /// The command kind some DAOs pass to DbActions.BuildCommand; every one is sent as SQL text.
    /// </summary>
    public enum EnumTipoComando
    {
        Insert = 1
    }
}
