namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseField; it names what callers use through it.</summary>
    public interface IAdminDatabaseField
    {
        int getInt();
        long getLong();
        string getString();
        object getObject();
    }
}
