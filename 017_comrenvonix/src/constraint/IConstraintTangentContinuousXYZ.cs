namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintTangentContinuousXYZ, DCMConstraintTangentContinuousXYZ; it names what callers use through it.</summary>
    public interface IConstraintTangentContinuousXYZ : com.renvonix.constraint.IConstraintPairXYZ
    {
    }
}
