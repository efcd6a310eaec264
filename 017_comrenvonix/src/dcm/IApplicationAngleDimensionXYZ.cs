namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintAngleXYZ; it names what callers use through it.</summary>
    public interface IApplicationAngleDimensionXYZ
    {
    }
}
