/*
 * Supplies the center of a toroidal face as reference geometry, mapped by the face proxy's
 * transform. The single face proxy is the only dependency it reports, and it has no parameters.
 */
using System;
using System.Runtime.Remoting;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.topology;
using com.renvonix.topology.server;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	[Serializable]
	public class ToroidPointProducer : ReferenceGeometryProducer, IToroidPointProducer
	{
		private OperationTargetProxy faceProxy = null;

		public ToroidPointProducer(OperationTargetProxy faceProxy)
			: base()
		{
			this.faceProxy = faceProxy;
		}

		public override IGeometryXYZ calculateGeometry()
		{
			{
				// Lookup errors are not caught here. getSourceFace, by contrast, turns a
				// TopologyException into null.
				TransformXYZ transform = faceProxy.getTransform();
				ToroidXYZ originRef = this.getFaceProducer(faceProxy).getToroid();
				return transform.transform(originRef.getCenter());
			}
		}

		public override Sequence getAllProxies()
		{
			{
				Array returnable = new Array();
				returnable.add(faceProxy);
				return returnable;
			}
		}

		public override string getAttributeName()
		{
			{
				return "_ToroidPointProducer";
			}
		}

		public override Sequence getParameters()
		{
			{
				return new Array();
			}
		}

		public virtual OperationTargetProxy getFaceProxy()
		{
			return this.faceProxy;
		}

		public virtual IFace getSourceFace()
		{
			// Exceptions other than TopologyException still propagate to the caller.
			try
			{
				return this.getFaceProducer(faceProxy);
			}
			catch (TopologyException)
			{
			}

			return null;
		}

		public virtual IMember getFaceMember()
		{
			return this.faceProxy.getMemberOriginal();
		}
	}
}
