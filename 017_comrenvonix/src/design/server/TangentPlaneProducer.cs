/*
 * Reference-geometry producer for the plane tangent to a face at a point. calculateGeometry
 * fetches the point and the face through their two proxies, finds the tangent plane in the face's
 * own frame and returns it in world coordinates, with its normal reversed when requested. getPlane
 * casts that result. The getSource methods turn topology errors into null, while calculateGeometry
 * lets them propagate.
 */
namespace com.renvonix.design.server
{
	using System;
	using JCLCloneSupportAttribute = com.ms.vjsharp.cor.JavaCloneSupportAttribute;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	using Array = com.fenvovio.jgl.Array;
	
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ITangentPlaneProducer;")]
	public class TangentPlaneProducer : ReferenceGeometryProducer, ITangentPlaneProducer
	{
		private OperationTargetProxy faceProxy;
		
		private OperationTargetProxy pointProxy;
		
		private bool reversePlane;
		
		public TangentPlaneProducer(OperationTargetProxy faceProxy, OperationTargetProxy pointProxy)
		{
			reversePlane = false;
			this.faceProxy = faceProxy;
			this.pointProxy = pointProxy;
		}
		
		public virtual void setPlaneReverseRequired(bool reversePlane)
		{
			this.reversePlane = reversePlane;
		} //end setPlaneReverseRequired
		
		public virtual bool getPlaneReverseRequired()
		{
			return reversePlane;
		} //end getPlaneReverseRequired
		
		/// <summary>The plane that calculateGeometry produces.</summary>
		public virtual PlaneXYZ getPlane()
		{
		    return (PlaneXYZ)calculateGeometry();
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ calculateGeometry()
		{
			// The point is first taken into world coordinates with its own proxy's transform.
			PointXYZ point = pointProxy.getTransform().transform(getPointProducer(pointProxy).getPoint());
			TransformXYZ faceTransform = faceProxy.getTransform();
			// The face works in its local frame, so the world point is carried there by the
			// inverse of the face transform before the tangent plane is asked for.
			PlaneXYZ planeGeomertry = getFaceProducer(faceProxy).getSurfaceTangentPlane(faceTransform.invert().transform(point));
			if (planeGeomertry == null)
			{
				// When there is no tangent plane at that point the result is null, and getPlane
				// passes that null on.
				return null;
			}
			else
			{
				// The plane found in face-local coordinates is brought back to world coordinates,
				// undoing the inverse used above.
				planeGeomertry = faceTransform.transform(planeGeomertry);
				if (reversePlane)
				{
					// Only the normal is flipped; the origin and the U vector are kept, so the
					// plane's position and in-plane axis stay the same.
					planeGeomertry = new PlaneXYZ(planeGeomertry.origin, planeGeomertry.normal.reverse(), planeGeomertry.getUvector());
				}
				return planeGeomertry;
			}
		} //end calculateGeometry
		
		public override Sequence getAllProxies()
		{
			// The order is face, then point, matching the constructor arguments.
			Array list = new Array();
			list.add(faceProxy);
			list.add(pointProxy);
			return list;
		} //end getAllProxies
		
		public override String getAttributeName()
		{
			return "_TangentPlaneProducer";
		} //end getAttributeName
		
		public override Sequence getParameters()
		{
			return new Array();
		} //end getParameters
		
		public virtual IMember getBasefaceMember()
		{
			return faceProxy.getMemberOriginal();
		} //end getBasefaceMember
		
		public virtual IMember getPointMember()
		{
			return pointProxy.getMemberOriginal();
		} //end getPointMember
		
		public virtual OperationTargetProxy getFaceProxy()
		{
			return faceProxy;
		} //end getFaceProxy
		
		public virtual void setFaceProxy(OperationTargetProxy newFaceProxy)
		{
			faceProxy = newFaceProxy;
		} //end setFaceProxy
		
		public virtual OperationTargetProxy getPointProxy()
		{
			return pointProxy;
		} //end getPointProxy
		
		public virtual void setPointProxy(OperationTargetProxy newPointProxy)
		{
			pointProxy = newPointProxy;
		} //end setPointProxy
		
		public virtual IFace getSourceFace()
		{
			 try
			{
				// A TopologyException while resolving the face gives null here instead of an
				// exception.
				return getFaceProducer(faceProxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourceFace
		
		public virtual IRemotePointProducerXYZ getSourcePoint()
		{
			 try
			{
				return getPointProducer(pointProxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePoint
	} //end TangentPlaneProducer
} //end com.renvonix.design.server
