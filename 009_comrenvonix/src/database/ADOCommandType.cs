namespace com.renvonix.database {
    /// <summary>ADO's command types, one part of the options of IADOConnection.execute.</summary>
    public sealed class ADOCommandType {
        public const int ADO_CMD_TEXT = 1;
    }
}
