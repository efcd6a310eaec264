namespace com.renvonix.design
{
    /// <summary>Interface of ConstraintMating; it names what callers use through it.</summary>
    public interface IConstraintMating : IMating
    {
    }
}
