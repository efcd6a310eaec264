namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseConnector; it names what callers use through it.</summary>
    public interface IAdminDatabaseConnector
    {
    }
}
