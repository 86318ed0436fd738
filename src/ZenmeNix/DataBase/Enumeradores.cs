namespace ZenmeNix.DataBase
{
    /// <summary>
    /// The enums that the DAOs pass to DbActions.
    /// </summary>
    public class Enumeradores
    {
        public enum TypeOfExecution
        {
            ExecuteNonQuery = 1,
            ExecuteScalar = 2
        }
    }
}
