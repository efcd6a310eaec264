namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationCircularArcUV; it names what callers use through it.</summary>
    public interface IApplicationCircularArcUV
    {
    }
}
