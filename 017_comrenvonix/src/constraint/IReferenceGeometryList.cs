namespace com.renvonix.constraint
{
    /// <summary>Interface of ApplicationGeometryList; it names what callers use through it.</summary>
    public interface IReferenceGeometryList
    {
    }
}
