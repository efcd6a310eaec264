namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintDirectionXYZ, DCMConstraintPairXYZ, DCMConstraintSmartPairXYZ; it names what callers use through it.</summary>
    public interface IApplicationPairedDimensionXYZ
    {
    }
}
