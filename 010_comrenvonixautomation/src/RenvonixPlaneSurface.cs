using System;
using System.Runtime.InteropServices;
using java.lang;
using ValreVo;
using VectorXYZ = com.renvonix.geometry.VectorXYZ;
using PointXYZ = com.renvonix.geometry.PointXYZ;

namespace com.renvonix.automation
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>RenvonixPlaneSurface - A planar surface.</summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixPlaneSurface:RenvonixSurface, ValreVo.IADPlane
	{
		private RenvonixFace face;
		
        /// <summary>
		/// Creates a planar surface for the given face.
		/// </summary>
		/// <param name="face">
		///  The premier object wrapper for the RenvonixFace.
		/// </param>
		public RenvonixPlaneSurface(RenvonixFace face) : base(face)
		{
			// The face is kept so the plane geometry can be read from it when the properties below
			// are asked for.
			this.face = face;
		}
		
        /// <summary>
		/// Gets the surface type from the Renvonix API enumerator.
		/// </summary>
		/// <value>
		/// Type from the Renvonix API enumerator.
		/// </value>
		public virtual ADGeometryType SurfaceType
		{
			get
			{
				return ValreVo.ADGeometryType.AD_Plane;
			}
			
		}
		
        /// <summary>
		/// Gets the position of the plane face.
		/// </summary>
		/// <value>
		/// The position of the plane face.
		/// </value>
		public virtual IADPoint RootPoint
		{
			get
			{
				IADPoint point = null;
				// An invalid object yields null rather than an error, so callers must check for
				// null.
				if (isObjectValid())
				{
					PointXYZ pointXYZ = face.getFace().getPlaneRootPoint();
					// The back end may have no root point. That also gives null, so null covers
					// both cases.
					point = (pointXYZ == null)?null:new RenvonixPoint(pointXYZ);
				}
				return point;
			}
			
		}
		
        /// <summary>
		/// Gets the normal vector that is normal to the plane.
		/// </summary>
		/// <value>
		/// The normal vector that is normal to the plane.
		/// </value>
		public virtual IADVector Normal
		{
			get
			{
				IADVector vector = null;
				// As with RootPoint, null means either an invalid object or no normal from the
				// face.
				if (isObjectValid())
				{
					VectorXYZ vectorXYZ = face.getFace().getPlaneNormal();
					vector = (vectorXYZ == null)?null:new RenvonixVector(vectorXYZ);
				}
				return vector;
			}
			
		}

	}
}
