namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationSetUV; it names what callers use through it.</summary>
    public interface IApplicationSetUV
    {
    }
}
