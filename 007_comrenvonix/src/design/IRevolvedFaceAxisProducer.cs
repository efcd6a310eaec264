/*
 * Declares a geometry producer exposing one source face and its member.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IRevolvedFaceAxisProducer : IGeometryProducer
    {
        com.renvonix.topology.IFace getSourceFace();
        IMember getFaceMember();
    }
}
