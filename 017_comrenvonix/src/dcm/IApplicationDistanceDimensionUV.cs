namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintDistanceUV, DCMConstraintPatternUV; it names what callers use through it.</summary>
    public interface IApplicationDistanceDimensionUV
    {
    }
}
