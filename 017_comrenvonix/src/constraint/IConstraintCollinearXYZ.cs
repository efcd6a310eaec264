namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintCollinearXYZ, DCMConstraintCollinearXYZ; it names what callers use through it.</summary>
    public interface IConstraintCollinearXYZ : com.renvonix.constraint.IConstraintPairXYZ
    {
    }
}
