namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintEllipticalMinorRadiusUV; it names what callers use through it.</summary>
    public interface IApplicationEllipticalMinorRadiusDimensionUV
    {
    }
}
