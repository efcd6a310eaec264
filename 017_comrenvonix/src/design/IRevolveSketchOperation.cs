namespace com.renvonix.design
{
    /// <summary>Interface of RevolveSketchOperation; it names what callers use through it.</summary>
    public interface IRevolveSketchOperation
    {
        IDesignSketch getSketch();
        com.renvonix.parametrics.IAngleParameter getRevolveAngle();
        com.renvonix.topology.BooleanOperator getOperator();
        com.renvonix.geometry.IRemoteAxisProducerXYZ getRevolveAxisProducer();
    }
}
