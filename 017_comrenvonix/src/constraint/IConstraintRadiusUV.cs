namespace com.renvonix.constraint
{
    /// <summary>Interface of DCMConstraintRadiusUV; it names what callers use through it.</summary>
    public interface IConstraintRadiusUV
    {
    }
}
