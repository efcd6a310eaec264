namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationPointXYZ; it names what callers use through it.</summary>
    public interface IApplicationPointXYZ
    {
    }
}
