namespace com.renvonix.acis
{
    /// <summary>Interface of ACISMeshProducer; it names what callers use through it.</summary>
    public interface IACISMeshProducer
    {
    }
}
