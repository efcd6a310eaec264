namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseField; it names what callers use through it.</summary>
    public interface IAdminDatabaseField
    {
    }
}
