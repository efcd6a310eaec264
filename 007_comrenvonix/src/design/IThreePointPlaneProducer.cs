/*
 * Declares a plane producer on three source points, where getPointMember1 to getPointMember3 give
 * the member for the point of the same number; all the point getters are listed before the member
 * getters.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IThreePointPlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ, IGeometryProducer
    {
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint1();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint2();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint3();
        IMember getPointMember1();
        IMember getPointMember2();
        IMember getPointMember3();
    }
}
