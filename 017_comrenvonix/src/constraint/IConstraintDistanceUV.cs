namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintDistanceUV, DCMConstraintDistanceUV; it names what callers use through it.</summary>
    public interface IConstraintDistanceUV : com.renvonix.constraint.IConstraintPairUV
    {
    }
}
