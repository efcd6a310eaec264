namespace com.renvonix.database {
    /// <summary>The ADO implementations that ADOObjectProducer makes objects for.</summary>
    public sealed class ADOType {
        public const int MS_ADO = ADOObjectProducer.ADO_DB;
        public const int RENVONIX_DB = ADOObjectProducer.RENVONIX_DB;
    }
}
