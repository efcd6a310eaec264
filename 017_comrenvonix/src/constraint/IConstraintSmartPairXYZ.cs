namespace com.renvonix.constraint
{
    /// <summary>Interface of DCMConstraintSmartPairXYZ; it names what callers use through it.</summary>
    public interface IConstraintSmartPairXYZ
    {
    }
}
