namespace Sigee.DataBase
{
    /// <summary>
    /// The kind of command the Sigee DAOs build: SQL text.
    /// </summary>
    public enum CommandType
    {
        Text = 1
    }
}
