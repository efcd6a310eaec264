namespace com.renvonix.admin
{
    /// <summary>Interface of its callers; it names what callers use through it.</summary>
    public interface IAdminAuxiliaryFunction
    {
    }
}
