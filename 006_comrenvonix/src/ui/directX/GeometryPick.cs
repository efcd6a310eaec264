/*
 * Holds the result of a pick as a sequence of paths, each itself a sequence, and hands them out
 * through the GeometryPickPath view. Each path lists its frames, ending with the picked
 * MeshAdapter. Next comes a Pair holding the pick point and an ignore-distance flag, and last a
 * Double threshold. The nested PickPath reads these entries by offsets from the end. debugDump
 * prints the paths for tracing.
 */
using java.lang;
using java.util;

using com.ms.vjsharp.cor;

using com.renvonix.geometry;
using com.renvonix.utils;

using com.fenvovio.jgl;

namespace com.renvonix.ui.directX
{

public class GeometryPick
{
    /// <summary>
    /// Offsets counted from the end of a path; the accessors below use the same values as literals.
    /// </summary>
    private const int        LAST_FRAME_OFFSET   = -4;
    private const int        MESH_OFFSET         = -3;
    private const int        POINT_OFFSET        = -2;
    private const int        THRESHOLD_OFFSET    = -1;

    private Sequence         pickPaths;

    [JavaFlags(0)]
    public    GeometryPick(Sequence pickPaths)
    {
        this.pickPaths = pickPaths;
    }

	public virtual int countPickPaths()
	{
		return this.pickPaths.size();
	}

	public virtual GeometryPickPath getPickPath(int index)
	{
		// Each call wraps the path in a new PickPath, so a mesh ID set through overrideMeshID on
		// one returned object is not seen on the next.
		return new GeometryPick.PickPath((Sequence) this.pickPaths.at(index));
	}

	public virtual void debugDump(string prefixString)
	{
		if (prefixString == null)
		{
			prefixString = "";
		}
		java.lang.System.@out.println(prefixString+ApplicationContext.getShortClassNameAndHash(this));
		prefixString = prefixString+"   ";
		if (this.pickPaths.isEmpty())
		{
			java.lang.System.@out.println(prefixString+"Contains NO objects");
		}
		else
		{
			java.lang.System.@out.println(prefixString+"Contains "+this.pickPaths.size()+" picked objects");
		}
		Enumeration pickPathEnumeration = this.pickPaths.elements();
		// Paths are numbered from 1 in the output.
		int pickPathNumber = 1;
		while (pickPathEnumeration.hasMoreElements())
		{
			java.lang.System.@out.println("pickPaths["+pickPathNumber+"]: ");
			Sequence pathAdaptors = (Sequence) pickPathEnumeration.nextElement();
			Enumeration pathAdaptorEnumeration = pathAdaptors.elements();
			while (pathAdaptorEnumeration.hasMoreElements())
			{
				object pathAdaptor = pathAdaptorEnumeration.nextElement();
				java.lang.System.@out.println("   "+ApplicationContext.getShortClassNameAndHash(pathAdaptor));
			}
			pickPathNumber++;
		}
	}
    private class PickPath:GeometryPickPath
    {
        private Sequence                 path;
        [JavaFlags(0)]
        public    PickPath(Sequence path)
        {
            this.path       = path;
        }

		public override  int countFrames()
		{
			// Everything before the point pair counts as a frame, the mesh adapter included: a
			// path of 6 entries gives 6 - 4 + 2 = 4 frames, indices 0 to 3, so getLastFrame
			// returns the MeshAdapter at index 3.
			return this.path.size() + -4 + 2;
		}

		public override  void  debugDump(string prefixString)
		{
			if (prefixString == null)
			{
				prefixString = "";
			}
			java.lang.System.@out.println(prefixString+ApplicationContext.getShortClassNameAndHash(this));
			prefixString = prefixString+"   ";
			if (this.path == null)
			{
				java.lang.System.@out.println(prefixString+"patn is null");
			}
			else if (this.path.isEmpty())
			{
				java.lang.System.@out.println(prefixString+"path contains NO objects");
			}
			else
			{
				java.lang.System.@out.println(prefixString+"path contains "+this.path.size()+" objects");
			}
			Enumeration pickPathEnumeration = this.path.elements();
			int pathIndex = 0;
			while (pickPathEnumeration.hasMoreElements())
			{
				object pathEelement = pickPathEnumeration.nextElement();
				java.lang.System.@out.println(prefixString+"   ["+pathIndex+"]: "+ApplicationContext.getShortClassNameAndHash(pathEelement));
				// For adapters, the source each one wraps is printed beneath it.
				if (pathEelement is IVisualAdapter)
				{
					IVisualAdapter visualAdapter = (IVisualAdapter) pathEelement;
					object source = visualAdapter.getSource();
					if (source != null)
					{
						java.lang.System.@out.println(prefixString+"      source = "+ApplicationContext.getShortClassNameAndHash(source));
					}
				}
				pathIndex++;
			}
		}
		public override  IVisualAdapter getFrame(int index)
		{
			// The cast fails for an index beyond the frames, such as the index of the Pair.
			return (IVisualAdapter) this.path.at(index);
		}
		public override  int getPathMeshID()
		{
			// The mesh adapter sits third from the end.
			return ((MeshAdapter) this.path.at(this.path.size() + -3)).getID();
		}
		public override  PointXYZ getPickPoint()
		{
			Pair pickPointAndFlag = (Pair) this.path.at(this.path.size() + -2);
			return (PointXYZ) pickPointAndFlag.first;
		}
		public override  bool getIgnoreDistance()
		{
			Pair pickPointAndFlag = (Pair) this.path.at(this.path.size() + -2);
			// True only when the flag is Boolean.TRUE; a null or false flag gives false.
			return Boolean.TRUE.Equals(pickPointAndFlag.second);
		}
		public override  double getPickThreshold()
		{
			// The threshold is the last entry, stored as a java.lang.Double.
			return ((Double) this.path.at(this.path.size() + -1)).doubleValue();
		}

		public override  bool isPrecise()
		{
			return true;
		}
    }
}
}
