namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintCollinearUV; it names what callers use through it.</summary>
    public interface IConstraintCollinearUV : com.renvonix.constraint.IConstraintPairUV
    {
    }
}
