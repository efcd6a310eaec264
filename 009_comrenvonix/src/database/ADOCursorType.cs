namespace com.renvonix.database {
    /// <summary>ADO's cursor types (IADORecordset.setCursorType).</summary>
    public sealed class ADOCursorType {
        public const int ADO_OPEN_FORWARD_ONLY = 0;
        public const int ADO_OPEN_KEYSET = 1;
    }
}
