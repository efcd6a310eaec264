namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintDistanceXYZ, DCMConstraintDistanceXYZ; it names what callers use through it.</summary>
    public interface IConstraintDistanceXYZ : com.renvonix.constraint.IConstraintPairXYZ
    {
    }
}
