/*
 * A planar figure that stands for its base plane itself: its centroid, start and end are all the
 * plane's origin.
 */
using System.Runtime.CompilerServices;
namespace com.renvonix.geometry
{
	public class PlaneFigureXYZ : PlanarFigureXYZ
	{
		public PlaneFigureXYZ(PlaneXYZ plane) : base(plane)
		{ }
		
		public override PointXYZ getCentroid()
		{
			return getBasePlane().origin;
		}

		public override PointXYZ getEnd()
		{
			return getCentroid();
		}

		public override PointXYZ getStart()
		{
			return getCentroid();
		}
		
		public override VectorXYZ getNormal()
		{
			return basePlaneHolder.getPlane().normal;
		}
		
		public override void  setNormal(VectorXYZ normal)
		{
			setBasePlane(new PlaneXYZ(getBasePlane().origin, normal));
		}
		
		public override void  setBasePlane(PlaneXYZ basePlane)
		{
			basePlaneHolder.setPlane(basePlane);
		}
		
		public override void generateMeshData()
		{
			float[] vdata = new float[0];
			float[] ndata = new float[0];
			// The mesh has no vertices and no normals, and its face data holds a single 0.
			int[] fdata = new int[]{0};
			
			setMeshData(vdata, ndata, fdata);
		}
	}
}
