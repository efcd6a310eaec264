namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationAxisUV; it names what callers use through it.</summary>
    public interface IApplicationAxisUV
    {
    }
}
