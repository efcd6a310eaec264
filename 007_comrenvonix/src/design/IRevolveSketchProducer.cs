/*
 * Combines the boolean, sketch and thin producer contracts with a revolve angle, the revolve axis
 * both as a remote producer and as an AxisXYZ value, and a dimension style.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IRevolveSketchProducer : IBooleanProducer, IDesignSketchProducer, IThinProducer
    {
        com.renvonix.engineering.DimensionStyle getDefaultDimensionStyle();
        com.renvonix.parametrics.IAngleParameter getRevolveAngle();
        com.renvonix.geometry.IRemoteAxisProducerXYZ getRevolveAxisProducer();
        com.renvonix.geometry.AxisXYZ getRevolveAxis();
    }
}
