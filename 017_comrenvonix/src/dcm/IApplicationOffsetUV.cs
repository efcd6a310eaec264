namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationOffsetUV; it names what callers use through it.</summary>
    public interface IApplicationOffsetUV
    {
    }
}
