/*
 * Declares a geometry producer built on three source planes numbered 1 to 3, each paired with the
 * plane member of the same number.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IThreePlanePointProducer : IGeometryProducer
    {
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane1();
        IMember getPlaneMember1();
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane2();
        IMember getPlaneMember2();
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane3();
        IMember getPlaneMember3();
    }
}
