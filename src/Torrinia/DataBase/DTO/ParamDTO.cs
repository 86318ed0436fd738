namespace Torrinia.DataBase.DTO
{
    /// <summary>
    /// The ZenmeNix command parameter under the name the Torrinia callers use.
    /// </summary>
    public class ParamDTO : Sigee.DataBase.DTO.ParamDTO
    {
    }
}
