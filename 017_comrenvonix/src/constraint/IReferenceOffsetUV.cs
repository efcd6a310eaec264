namespace com.renvonix.constraint
{
    /// <summary>Interface of ApplicationOffsetUV; it names what callers use through it.</summary>
    public interface IReferenceOffsetUV
    {
    }
}
