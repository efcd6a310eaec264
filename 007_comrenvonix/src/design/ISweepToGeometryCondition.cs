/*
 * Declares a sweep termination condition given by a geometry member, a remote target and a double
 * offset.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISweepToGeometryCondition : ISweepTerminationCondition
    {
        double getGeometryOffset();
        IDesignMember getGeometryMember();
        com.renvonix.net.IRemote getGeometryTarget();
    }
}
