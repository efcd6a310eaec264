namespace com.renvonix.database {
    /// <summary>ADO's schema kinds (IADOConnection.openSchema).</summary>
    public sealed class ADOSchema {
        public const int Tables = 20;
    }
}
