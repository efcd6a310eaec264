namespace com.renvonix.constraint
{
    /// <summary>Interface of DCMConstraintDiameterUV; it names what callers use through it.</summary>
    public interface IConstraintDiameterUV
    {
    }
}
