/*
 * Declares a sketch editing session built on IBlockDefinitionSession and
 * IDesignSketchSessionReplicated. It links back to its owning IDesignSession and its IDesignSketch
 * and holds an actual plane that can be read and replaced.
 */
using com.renvonix;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.repository;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
    public interface IDesignSketchSession : IBlockDefinitionSession, IDesignSketchSessionReplicated
    {
        void cancelSketch();
        Pair findSourceMemberPairForPrimitive(IBlockPrimitive primitive);
        PlaneXYZ getActualPlane();
        IDesignSession getDesignSession();
        IDesignSketch getDesignSketch();
        bool isProjectionToSketchValid(IRemote context, IRemote source, bool checkForValidFace);
        void setActualPlane(PlaneXYZ actualPlane);
    }
}
