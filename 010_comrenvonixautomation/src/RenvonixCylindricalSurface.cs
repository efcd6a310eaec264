/*
 * Presents a RenvonixFace as a COM cylinder on top of the RenvonixSurface base. BasePoint and Axis
 * return null unless the face is valid and cylindrical; otherwise they read the centroid and the
 * axis direction from the face's cone. Radius reads the major radius without either check.
 */
using System;
using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.geometry;
using com.renvonix.topology;

namespace com.renvonix.automation
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("dc98f102-4120-47ff-b547-c22f83e1a8e8")]
	public class RenvonixCylindricalSurface : RenvonixSurface, IADCylinder
	{
		private RenvonixFace face;

		public RenvonixCylindricalSurface(RenvonixFace face) : base(face)
		{
			this.face = face;
		}

		public override ADGeometryType get_SurfaceType()
		{
			return (ADGeometryType)8;
		}

		public virtual IADPoint get_BasePoint()
		{
			if (this.isObjectValid() && this.getFace().isCylindrical())
			{
				var cone = this.getFace().getCone();
				var centroid = cone.getCentroid();
				return (centroid == null) ? null : new RenvonixPoint(centroid);
			}
			return null;
		}

		public virtual IADVector get_Axis()
		{
			if (this.isObjectValid() && this.getFace().isCylindrical())
			{
				var cone = this.getFace().getCone();
				var axis = cone.getAxis();
				// Only the axis direction is wrapped into the returned vector.
				return (axis == null) ? null : new RenvonixVector(axis.direction);
			}
			return null;
		}

		public virtual double get_Radius()
		{
			return this.getFace().getMajorRadius();
		}
		ValreVo.IADVector ValreVo.IADCylinder.Axis { get { return get_Axis(); } }
		ValreVo.IADPoint ValreVo.IADCylinder.BasePoint { get { return get_BasePoint(); } }
		double ValreVo.IADCylinder.Radius { get { return get_Radius(); } }
		/// <summary>
		/// Forwards to the override above, so the cylinder reports its own geometry type through
		/// the surface interface.
		/// </summary>
		ValreVo.ADGeometryType ValreVo.IADSurface.SurfaceType { get { return get_SurfaceType(); } }
	}
}
