namespace Torrinia.DataBase
{
    /// <summary>
    /// The one DbActions (ZenmeNix.DataBase, through Sigee.DataBase) under the name the Torrinia callers use.
    /// </summary>
    public class DbActions : Sigee.DataBase.DbActions
    {
        public DbActions(int tipoConexao, int tipoBanco) : base(tipoConexao, tipoBanco)
        {
        }
    }
}
