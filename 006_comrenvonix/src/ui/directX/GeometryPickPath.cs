/*
 * Abstract view of one pick path: subclasses supply the frames, the mesh ID, the pick point and
 * the threshold. getMeshID lets a caller replace the mesh ID without touching the underlying path.
 */
using java.lang;

using com.ms.vjsharp.cor;

using com.renvonix.geometry;

namespace com.renvonix.ui.directX
{

public abstract class GeometryPickPath
{
    private int             overrideID;
    private bool            overrideSet;

    public abstract int countFrames();
    public virtual void debugDump(string prefix)
    {
        java.lang.System.@out.println("debugDump() ... NOT IMPLEMENTED");
    }
    public abstract IVisualAdapter getFrame(int index);
    public virtual IVisualAdapter getLastFrame()
    {
        // With no frames, this asks for index -1.
        return getFrame(countFrames() - 1);
    }

    [JavaFlags(1028)]
    public abstract int getPathMeshID();

    [JavaFlags(0x11)]
    public           int getMeshID()
    {
        // Once overrideMeshID has run, the override wins from then on, because nothing clears
        // overrideSet.
        return overrideSet ? overrideID : getPathMeshID();
    }

    public abstract bool getIgnoreDistance();
    public abstract PointXYZ getPickPoint();
    public abstract double getPickThreshold();

    public virtual void overrideMeshID(int overrideID)
    {
        this.overrideID = overrideID;
        this.overrideSet = true;
    }

    public abstract bool isPrecise();
}
}
