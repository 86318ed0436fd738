namespace Torrinia.DataBase
{
    /// <summary>
    /// TarefaMotivoDAO builds its commands with DataTable (SQL text, as every number is) and reads the
    /// affected rows of its insert and update with Escalar: 1, DbActions' ExecuteNonQuery.
    /// </summary>
    public enum RetornoEnum
    {
        DataTable = 0,
        Escalar = 1
    }
}
