namespace com.renvonix.constraint
{
    /// <summary>Interface of ApplicationParametricUV; it names what callers use through it.</summary>
    public interface IReferenceParametricUV
    {
    }
}
