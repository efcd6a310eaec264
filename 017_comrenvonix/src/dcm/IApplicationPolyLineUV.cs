namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationPolyLineUV; it names what callers use through it.</summary>
    public interface IApplicationPolyLineUV
    {
    }
}
