namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintPlanarAngleXYZ, DCMConstraintPlanarAngleXYZ; it names what callers use through it.</summary>
    public interface IConstraintPlanarAngleXYZ : com.renvonix.constraint.IConstraintPairXYZ
    {
    }
}
