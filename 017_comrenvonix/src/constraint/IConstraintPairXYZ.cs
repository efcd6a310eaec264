namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintPairXYZ, DCMConstraintPairXYZ; it names what callers use through it.</summary>
    public interface IConstraintPairXYZ : com.renvonix.constraint.IConstraintXYZ
    {
    }
}
