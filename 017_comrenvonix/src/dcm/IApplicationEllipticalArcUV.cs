namespace com.renvonix.dcm
{
    /// <summary>Interface of ApplicationEllipticalArcUV; it names what callers use through it.</summary>
    public interface IApplicationEllipticalArcUV
    {
    }
}
