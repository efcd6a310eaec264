namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationSetXYZ; it names what callers use through it.</summary>
    public interface IApplicationSetXYZ
    {
    }
}
