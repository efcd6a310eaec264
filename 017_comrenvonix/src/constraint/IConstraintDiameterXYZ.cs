namespace com.renvonix.constraint
{
    /// <summary>Interface of DCMConstraintDiameterXYZ; it names what callers use through it.</summary>
    public interface IConstraintDiameterXYZ
    {
    }
}
