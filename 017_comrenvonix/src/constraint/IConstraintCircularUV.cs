namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintCircularUV; it names what callers use through it.</summary>
    public interface IConstraintCircularUV : com.renvonix.constraint.IConstraintUV
    {
    }
}
