namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationPointUV; it names what callers use through it.</summary>
    public interface IApplicationPointUV
    {
    }
}
