namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseConnection; it names what callers use through it.</summary>
    public interface IAdminDatabaseConnection
    {
        /// <summary>Closes the connection; its thread ends.</summary>
        void close();
        /// <summary>Queues the transaction for this connection's thread, which runs it and hands back its results or exception.</summary>
        void execute(IAdminDatabaseTransaction transaction);
        /// <summary>True when the connection has run as many transactions as it may and is to be replaced.</summary>
        bool isUsedUp();
    }
}
