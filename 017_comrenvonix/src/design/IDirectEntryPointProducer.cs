namespace com.renvonix.design
{
    /// <summary>Interface of DirectEntryPointProducer; it names what callers use through it.</summary>
    public interface IDirectEntryPointProducer : IGeometryProducer
    {
    }
}
