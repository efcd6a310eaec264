namespace com.renvonix.database {
    /// <summary>ADO's transaction isolation levels (IADOConnection.setIsolationLevel).</summary>
    public sealed class ADOIsolationLevel {
        public const int ReadCommitted = 0x1000;
    }
}
