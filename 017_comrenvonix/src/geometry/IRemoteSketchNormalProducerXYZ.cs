namespace com.renvonix.geometry
{
    /// <summary>Interface of SketchNormalProducer; it names what callers use through it.</summary>
    public interface IRemoteSketchNormalProducerXYZ : IRemoteVectorProducerXYZ
    {
    }
}
