namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseBlockTransaction, AdminDatabaseDiscreteTransaction; it names what callers use through it.</summary>
    public interface IAdminDatabaseTransaction
    {
    }
}
