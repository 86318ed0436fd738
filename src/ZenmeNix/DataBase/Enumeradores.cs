namespace ZenmeNix.DataBase
{
    /// <summary>
    /// The enums that the DAOs pass to DbActions (the Torrinia ones through Torrinia.DataBase.Enumeradores).
    /// </summary>
    public class Enumeradores
    {
        public enum TypeOfExecution
        {
            ExecuteNonQuery = 1,
            ExecuteScalar = 2
        }

        public enum CommandType
        {
            Text = 1
        }

        /// <summary>
        /// As TypeOfExecution: the affected rows or the scalar.
        /// </summary>
        public enum TipoRetorno
        {
            RowsAfected = 1,
            Escalar = 2
        }
    }
}
