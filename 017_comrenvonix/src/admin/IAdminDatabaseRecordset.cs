namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseRecordset; it names what callers use through it.</summary>
    public interface IAdminDatabaseRecordset
    {
    }
}
