namespace com.renvonix.database {
    /// <summary>ADO's execute options, the other part of the options of IADOConnection.execute.</summary>
    public sealed class ADOExecuteOption {
        public const int ADO_EXECUTE_NO_RECORDS = 0x80;
    }
}
