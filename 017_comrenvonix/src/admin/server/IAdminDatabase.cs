namespace com.renvonix.admin.server
{
    /// <summary>Interface of AdminDatabaseADO; it names what callers use through it.</summary>
    public interface IAdminDatabase
    {
    }
}
