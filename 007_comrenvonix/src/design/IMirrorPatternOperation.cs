/*
 * Declares a pattern operation that also supplies a plane producer and that plane's design member.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IMirrorPatternOperation : IPatternOperation
    {
        com.renvonix.geometry.IRemotePlaneProducerXYZ getPlane();
        IDesignMember getPlaneMember();
    }
}
