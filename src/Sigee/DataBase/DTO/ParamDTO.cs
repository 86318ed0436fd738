namespace Sigee.DataBase.DTO
{
    /// <summary>
    /// The ZenmeNix command parameter under the name the Sigee callers use.
    /// </summary>
    public class ParamDTO : ZenmeNix.DataBase.DTO.ParamDTO
    {
    }
}
