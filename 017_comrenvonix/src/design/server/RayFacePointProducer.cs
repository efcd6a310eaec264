/*
 * Locates a point by casting a ray onto a face reached through an operation-target proxy. The face
 * is resolved from the workspace on each call. The ray is intersected with the untransformed face,
 * and the hit point and its normal are then mapped through the proxy's transform. When the face
 * cannot be resolved or the ray misses, point results fall back to the origin rather than null, so
 * hasValidTopology is what tells whether a result is meaningful.
 */
using System;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;
using com.renvonix.acis;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Summary description for RayFacePointProducer.
	/// </summary>
	[Serializable]
	[JavaInterfaces(
		 "1;com/renvonix/design/IRayFacePointProducerXYZ;")]
	public class RayFacePointProducer : DesignComponent, IRayFacePointProducerXYZ
	{
		/// <summary>
		/// Used as-is against the untransformed face, so it is taken in the same frame as that
		/// face.
		/// </summary>
		private RayXYZ ray;
		private OperationTargetProxy faceProxy;
		
		public RayFacePointProducer(DesignWorkspace workspace, RayXYZ ray, OperationTargetProxy faceProxy) : base(workspace)
		{
			this.ray = ray;
			this.faceProxy = faceProxy;
		}
		public virtual IFace getFace()
		{
			{
				// A TopologyException while resolving the face becomes null, and the methods below
				// treat null as no face.
				try
				{
					return (IFace) this.faceProxy.findTopologyTarget(this.getWorkspace());
				}
				catch (TopologyException ie)
				{
					TopologyException e = ie;
					TopologyException jPROverloadLift0 = ie;
					return null;
				}
			}
		}
		public virtual DesignMember getMember()
		{
			return this.faceProxy.getMemberLocal();
		}
		public virtual VectorXYZ getNormal()
		{
			IFace face = this.getFace();
			if ((face == null))
				return null;
			// The normal is taken at the untransformed hit point and only then transformed, so the
			// point and the normal stay in the same frame.
			VectorXYZ normalBeforeTransform = face.findPointNormal(this.getPointBeforeTransform());
			return this.faceProxy.getTransform().transform(normalBeforeTransform);
		}
		
		public virtual PointXYZ getPoint()
		{
			return this.faceProxy.getTransform().transform(this.getPointBeforeTransform());
		}
		public virtual OperationTargetProxy getFaceProxy()
		{
			return this.faceProxy;
		}
		public virtual PointUV getPlanarPoint()
		{
			IFace face = this.getFace();
			// A non-planar or unresolved face gives ORIGIN_UV, not null.
			return ((face != null) && face.hasNormalPlane()) ? face.getPlane().getRayIntersectUV(this.ray) : PointUV.ORIGIN_UV;
		}
		public virtual RayXYZ getRay()
		{
			return this.ray;
		}
		public virtual bool hasValidTopology()
		{
			bool result;
			// Invalid when there is no ray, when the ray's vector has zero length, or when the
			// face cannot be resolved.
			if ((this.ray == null))
			{
				result = false;
			}
			else if ((this.ray.getVector().getLength() == 0))
			{
				result = false;
			}
			else
			{
				IFace face = this.getFace();
				result = (((face != null)) ? 1 : 0) != 0;
			}
			return result;
		}
		public virtual void setFace(IFace face)
		{
			// The new proxy is built from the face alone, with no member.
			this.faceProxy = new OperationTargetProxy(face);
		}
		
		public virtual void setRay(RayXYZ ray)
		{
			this.ray = ray;
		}
		public virtual PointXYZ getPointBeforeTransform()
		{
			PointXYZ rayStart = this.ray.start;
			VectorXYZ rayVector = this.ray.getVector();
			PointHolderXYZ holder = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
			IFace face = this.getFace();
			// On a miss or an unresolved face the origin is returned, so from this result alone a
			// failure looks the same as a real hit at the origin.
			return ((face != null) && face.getIntersectionPoint(rayStart, rayVector, true, holder)) ? holder.getPoint() : PointXYZ.ORIGIN_XYZ;
		}
		
		private static OperationTargetProxy newFaceProxy(DesignMember member, IFace face)
		{
			if ((face is IFace))
				return new OperationTargetProxy(member, face);
			else
				return null;
		}
	}
}
