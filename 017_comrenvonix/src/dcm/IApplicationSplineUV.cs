namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationSplineUV; it names what callers use through it.</summary>
    public interface IApplicationSplineUV
    {
    }
}
