/*
 * Abstract base for 3D figures that are paths; it adds nothing to FigureXYZ.
 */
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
namespace com.renvonix.geometry
{
	public abstract class PathXYZ : FigureXYZ
	{
		public PathXYZ() : base()
		{
		}
	}
}
