namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintPairUV; it names what callers use through it.</summary>
    public interface IApplicationPairedDimensionUV
    {
    }
}
