namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintAngleUV; it names what callers use through it.</summary>
    public interface IConstraintAngleUV : com.renvonix.constraint.IConstraintPairUV
    {
    }
}
