namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseBlockTransaction, AdminDatabaseDiscreteTransaction; it names what callers use through it.</summary>
    public interface IAdminDatabaseTransaction
    {
        /// <summary>Hands the failure of the transaction to the thread waiting for its results.</summary>
        void setException(java.lang.Throwable exception);
    }
}
