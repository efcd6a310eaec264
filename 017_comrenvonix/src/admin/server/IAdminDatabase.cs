namespace com.renvonix.admin.server
{
    /// <summary>Interface of AdminDatabaseADO; it names what callers use through it.</summary>
    public interface IAdminDatabase
    {
        void close();
        com.renvonix.admin.IAdminDatabaseRecordset execute(string statement);
        /// <summary>Runs the statement on the connector registered under the identifier.</summary>
        com.renvonix.admin.IAdminDatabaseRecordset execute(string identifier, string statement);
        string getAdapterName();
        string getInitializationString();
        void registerConnector(string connectionID, com.renvonix.admin.IAdminDatabaseConnector connector);
    }
}
