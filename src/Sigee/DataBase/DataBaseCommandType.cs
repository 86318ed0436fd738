namespace Sigee.DataBase
{
    /// <summary>
    /// What DbActions.ExecuteCommand returns: the affected rows or the scalar (as Enumeradores.TypeOfExecution).
    /// </summary>
    public enum DataBaseCommandType
    {
        ExecuteNonQuery = 1,
        ExecuteScalar = 2
    }
}
