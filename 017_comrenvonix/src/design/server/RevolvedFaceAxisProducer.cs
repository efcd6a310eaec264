/*
 * Produces the symmetry axis of a face reached through a proxy, mapped by the proxy's transform.
 * calculateGeometry returns the axis, or null when the face has none. getLine clips the axis to
 * the face's extents and then lengthens the segment at both ends. Face lookups go through the base
 * class and so depend on its workspace.
 */
using System;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Summary description for RevolvedFaceAxisProducer.
	/// </summary>
	[Serializable]
	[JavaInterfaces(
		 "1;com/renvonix/design/IRevolvedFaceAxisProducer;")]
	public class RevolvedFaceAxisProducer : ReferenceGeometryProducer, IRevolvedFaceAxisProducer
	{
		private OperationTargetProxy faceProxy;

		/// <summary>
		/// Each end of the line from getLine moves outward by (EXPAND_RATIO - 1) times the clipped
		/// length.
		/// </summary>
		private readonly double EXPAND_RATIO = 1.3; // 30%
		
		public RevolvedFaceAxisProducer(OperationTargetProxy faceProxy)
		{
			this.faceProxy = faceProxy;
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ calculateGeometry()
		{
			AxisXYZ axisBeforeTransform = this.getFaceProducer(this.faceProxy).getSymmetryAxis();
			return (axisBeforeTransform != null) ? this.faceProxy.getTransform().transform(axisBeforeTransform) : null;
		}
		
		public override LineXYZ getLine()
		{
			{
				try
				{
					IFace face = this.getFaceProducer(this.faceProxy);
					AxisXYZ axisBeforeTransform = face.getSymmetryAxis();
					
					// When the result is not null, indices 0 and 1 are read as the two points
					// where the axis meets the face extents.
					PointXYZ[] intersections = face.getExtents().getIntersections(axisBeforeTransform);
					if ((intersections != null))
					{
						// transform points
						intersections[0] = this.faceProxy.getTransform().transform(intersections[0]);
						intersections[1] = this.faceProxy.getTransform().transform(intersections[1]);
						
						// use vector extension while preserving direction of "natural" mid-point->end-point vector
						double length = intersections[0].distance(intersections[1]);
						// Example: ends 10 apart give an extendLength of 3, so the returned line
						// is 16 long.
						double extendLength = length * (EXPAND_RATIO - 1);
						VectorXYZ axisDir = this.faceProxy.getTransform().transform(axisBeforeTransform).direction;
						// The transformed axis direction is flipped if it points from end 1 back
						// toward end 0. That way, subtracting from end 0 and adding to end 1
						// lengthens the line instead of shortening it.
						if (axisDir.dotProduct(intersections[1].subtract(intersections[0]).asVector()) < 0.0)
							axisDir = axisDir.negate();
						VectorXYZ extend = axisDir.normalize().scale(extendLength);

						return new LineXYZ(intersections[0].subtract(extend.asPoint()), intersections[1].add(extend.asPoint()));
					}
					return null;
				}
				catch (TopologyException te)
				{
					TopologyException t = te;
					TopologyException jPROverloadLift0 = te;
					return null;
				}
			}
		}
		public override Sequence getAllProxies()
		{
			Array arr = new Array();
			arr.add(this.faceProxy);
			return arr;
		}
		public override string getAttributeName()
		{
			return "_RevolvedFaceAxisProducer";
		}
		public override Sequence getParameters()
		{
			return new Array();
		}
		public virtual OperationTargetProxy getFaceProxy()
		{
			return this.faceProxy;
		}
		public virtual IFace getSourceFace()
		{
			{
				try
				{
					return this.getFaceProducer(this.faceProxy);
				}
				catch (TopologyException te)
				{
					TopologyException t = te;
					TopologyException jPROverloadLift4 = te;
					return null;
				}
			}
		}
		public virtual IMember getFaceMember()
		{
			return this.faceProxy.getMemberOriginal();
		}
	}
}
