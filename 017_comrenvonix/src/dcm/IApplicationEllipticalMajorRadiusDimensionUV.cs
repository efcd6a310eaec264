namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintEllipticalMajorRadiusUV; it names what callers use through it.</summary>
    public interface IApplicationEllipticalMajorRadiusDimensionUV
    {
    }
}
