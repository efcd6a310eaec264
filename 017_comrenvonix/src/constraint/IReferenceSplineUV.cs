namespace com.renvonix.constraint
{
    /// <summary>Interface of ApplicationSplineUV; it names what callers use through it.</summary>
    public interface IReferenceSplineUV
    {
    }
}
