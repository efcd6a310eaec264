namespace com.renvonix.admin
{
    /// <summary>Interface of Admin; it names what callers use through it.</summary>
    public interface IUserAdmin
    {
    }
}
