namespace com.renvonix.admin
{
    /// <summary>Interface of AdminDatabaseRecordset; it names what callers use through it.</summary>
    public interface IAdminDatabaseRecordset
    {
        bool getEOF();
        IAdminDatabaseField getField(int index);
        int getFieldCount();
        void moveFirst();
        void moveNext();
    }
}
