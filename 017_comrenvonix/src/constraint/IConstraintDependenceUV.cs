namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintDependenceUV, DCMConstraintDependenceUV; it names what callers use through it.</summary>
    public interface IConstraintDependenceUV : com.renvonix.constraint.IConstraintUV
    {
    }
}
