namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseConnection; it names what callers use through it.</summary>
    public interface IAdminDatabaseConnection
    {
    }
}
