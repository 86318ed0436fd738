namespace Sigee.DataBase
{
    /// <summary>
    /// What DbActions.ExecuteCommand returns: the affected rows (as Enumeradores.TypeOfExecution).
    /// </summary>
    public enum EnumTipoRetorno
    {
        ExecuteNonQuery = 1
    }
}
