namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintCircularXYZ, DCMConstraintRadiusXYZ; it names what callers use through it.</summary>
    public interface IApplicationRadiusDimensionXYZ
    {
    }
}
