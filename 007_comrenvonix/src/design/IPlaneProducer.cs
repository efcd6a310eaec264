/*
 * Declares a remote object that computes a PlaneXYZ and exposes an offset parameter and an angle
 * parameter.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPlaneProducer : IRemote
    {
        com.renvonix.geometry.PlaneXYZ calculatePlane();
        com.renvonix.parametrics.IDoubleParameter getOffset();
        com.renvonix.parametrics.IAngleParameter getAngle();
    }
}
