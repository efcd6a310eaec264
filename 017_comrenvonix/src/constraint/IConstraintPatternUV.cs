namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintPatternUV, DCMConstraintPatternUV; it names what callers use through it.</summary>
    public interface IConstraintPatternUV : com.renvonix.constraint.IConstraintPairUV
    {
    }
}
