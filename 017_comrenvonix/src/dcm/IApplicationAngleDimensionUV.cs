namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintAngleUV; it names what callers use through it.</summary>
    public interface IApplicationAngleDimensionUV
    {
    }
}
