/*
 * Declares a geometry producer built from two source points, each with its member, plus a double
 * ratio.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IMidRatioPointProducer : IGeometryProducer
    {
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint1();
        IMember getPointMember1();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint2();
        IMember getPointMember2();
        double getRatio();
    }
}
