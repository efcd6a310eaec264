/*
 * A 3D figure defined by a base plane stored in a plane holder owned by this figure, so setting
 * the plane through the holder resets this figure's cache. Transforming the figure and changing
 * the normal both build a new plane and store it through setBasePlane.
 */
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
namespace com.renvonix.geometry
{
	public class PlanarFigureXYZ : FigureXYZ
	{
		public PlanarFigureXYZ(PlaneXYZ basePlane)
		{
			// The holder is created with PLANE_XY before setBasePlane runs, because setBasePlane
			// writes into the existing holder.
			basePlaneHolder = new PlaneHolderXYZ(PlaneXYZ.PLANE_XY, this);
			setBasePlane(basePlane);
		}
		
		public PlanarFigureXYZ()
		{
			basePlaneHolder = new PlaneHolderXYZ(PlaneXYZ.PLANE_XY, this);
		}
		
		public override void applyTransform(TransformXYZ transform)
		{
			setBasePlane(transform.transform(getBasePlane()));
		}
		
		public PlaneHolderXYZ basePlaneHolder;
		
		public virtual PlaneXYZ getBasePlane()
		{
			return basePlaneHolder.getPlane();
		}
		
		public virtual IPlaneHolderXYZ getBasePlaneHolder()
		{
			return basePlaneHolder;
		}
		
		public override PointXYZ getCentroid()
		{
			// Start, end and centroid here are each a new point at (0,0,0), independent of the
			// base plane.
			return new PointXYZ(0.0, 0.0, 0.0);
		}

		public override PointXYZ getEnd()
		{
			return new PointXYZ(0.0, 0.0, 0.0);
		}

		public override PointXYZ getStart()
		{
			return new PointXYZ(0.0, 0.0, 0.0);
		}
		
		public virtual VectorXYZ getNormal()
		{
			return basePlaneHolder.getPlane().normal;
		}
		
		public virtual void  setNormal(VectorXYZ normal)
		{
			setBasePlane(new PlaneXYZ(getBasePlane().origin, normal));
		}
		
		public virtual void  setBasePlane(PlaneXYZ basePlane)
		{
			basePlaneHolder.setPlane(basePlane);
		}
		
		public virtual void  setBasePlaneHolder(PlaneHolderXYZ basePlaneHolder)
		{
			this.basePlaneHolder = basePlaneHolder;
			basePlaneHolder.setOwner(this);
		}
		
		public override void generateMeshData()
		{
		}
	}
}
