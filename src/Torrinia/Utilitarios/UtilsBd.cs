namespace Torrinia.Utilitarios
{
    /// <summary>
    /// Sigee.Utilitarios.UtilsBd under the name the Torrinia callers use.
    /// </summary>
    public class UtilsBd : Sigee.Utilitarios.UtilsBd
    {
    }
}
