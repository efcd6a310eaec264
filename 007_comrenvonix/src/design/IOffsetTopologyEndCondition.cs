/*
 * Declares a boundary condition given by a topology member, a remote target and a double offset.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOffsetTopologyEndCondition : IBoundaryCondition
    {
        IDesignMember getTopologyMember();
        double getTopologyOffset();
        com.renvonix.net.IRemote getTopologyTarget();
    }
}
