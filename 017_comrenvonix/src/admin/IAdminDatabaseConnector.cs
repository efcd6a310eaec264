namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseConnector; it names what callers use through it.</summary>
    public interface IAdminDatabaseConnector
    {
        string getConnectionString();
        /// <summary>Hands a connection that has finished its transaction back to the connector's pool.</summary>
        void makeConnectionAvailable(IAdminDatabaseConnection connection);
    }
}
