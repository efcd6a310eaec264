namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationAxisXYZ; it names what callers use through it.</summary>
    public interface IApplicationAxisXYZ
    {
    }
}
