namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintDistanceXYZ; it names what callers use through it.</summary>
    public interface IApplicationDistanceDimensionXYZ
    {
    }
}
