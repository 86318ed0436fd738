namespace Torrinia.DataBase
{
    /// <summary>
    /// The ZenmeNix Enumeradores (CommandType, TipoRetorno) under the name the Torrinia callers use.
    /// </summary>
    public class Enumeradores : ZenmeNix.DataBase.Enumeradores
    {
    }
}
