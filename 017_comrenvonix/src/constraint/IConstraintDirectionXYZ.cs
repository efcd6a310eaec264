namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintDirectionXYZ, DCMConstraintDirectionXYZ; it names what callers use through it.</summary>
    public interface IConstraintDirectionXYZ : com.renvonix.constraint.IConstraintPairXYZ
    {
    }
}
