namespace com.renvonix.database {
    /// <summary>ADO's lock types (IADORecordset.setLockType).</summary>
    public sealed class ADOLockType {
        public const int ADO_LOCK_OPTIMISTIC = 3;
    }
}
