namespace Torrinia.DTO
{
    /// <summary>
    /// Sigee.DTO.CargoDTO under the name the Torrinia callers use.
    /// </summary>
    public class CargoDTO : Sigee.DTO.CargoDTO
    {
    }
}
