namespace com.renvonix.design
{
    /// <summary>Interface of EdgePlaneProducer; it names what callers use through it.</summary>
    public interface IEdgePlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ
    {
    }
}
