namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintAngleXYZ; it names what callers use through it.</summary>
    public interface IConstraintAngleXYZ : com.renvonix.constraint.IConstraintPairXYZ
    {
    }
}
