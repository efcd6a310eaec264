/*
 * Produces a plane at the start or end of a 3D sketch's figure, using the tangent there as the
 * plane's normal, for use as reference geometry. The proxied target must be a DesignSketchXYZ that
 * designSketchXYZExists accepts; otherwise calculateGeometry throws, and getPlane turns that
 * failure into null. The sketch proxy is the producer's only dependency, and it has no parameters.
 */
using System;
using java;
using com.renvonix.design.ops;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ISketchXYZEndPlaneProducer;")]
	public class SketchXYZEndPlaneProducer : ReferenceGeometryProducer, ISketchXYZEndPlaneProducer
	{
		/// <summary>
		/// Carries the localized message followed by the proxy's string form for a proxied target
		/// that has gone.
		/// </summary>
		[JavaFlags(0x29)]
		public class TargetUnavailableException : TopologyException
		{
			public TargetUnavailableException(OperationTargetProxy proxy) : base(LString.getLocalizedString("SERVER_TARGET_NO_LONGER") + proxy, false)
			{
			}

			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		private OperationTargetProxy sketchProxy;
		private bool atEnd;

		public SketchXYZEndPlaneProducer(OperationTargetProxy sketchProxy, bool isAtEnd)
		{
			this.sketchProxy = sketchProxy;
			atEnd = isAtEnd;
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ calculateGeometry()
		{
			object proxy = sketchProxy.getProxiedTarget();
			IGeometryXYZ local;
			if (proxy is DesignSketchXYZ)
			{
				DesignSketchXYZ sketchXYZ = (DesignSketchXYZ)proxy;
				if (sketchXYZ == null)
				{
					throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
				}
				if (!designSketchXYZExists(sketchXYZ))
				{
					throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
				}
				AxisXYZ tangent;
				if (atEnd)
				{
					tangent = sketchXYZ.getSketchXYZ().getFigure().getEndTangent();
				}
				else
				{
					tangent = sketchXYZ.getSketchXYZ().getFigure().getStartTangent();
				}
				// The figure's tangent is mapped through the proxy's transform, and the resulting
				// axis origin and direction become the plane's point and normal.
				TransformXYZ trans = sketchProxy.getTransform();
				tangent = trans.transform(tangent);
				PlaneXYZ tangentPlane = new PlaneXYZ(tangent.origin, tangent.direction);
				local = tangentPlane;
				return local;
			}
			else
			{
				throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
			}
		}

		/// <summary>
		/// Swallows the TopologyException from calculateGeometry and returns null when the sketch
		/// is missing or is not a 3D sketch.
		/// </summary>
		virtual public PlaneXYZ getPlane()
		{
			try
			{
				return (PlaneXYZ) calculateGeometry();
			}
			catch (TopologyException e)
			{
			}
			return null;
		}

		public override LineXYZ getLine()
		{
			return null;
		}

		/// <summary>
		/// A new one-element array holding the sketch proxy.
		/// </summary>
		public override Sequence getAllProxies()
		{
			Array seq = new Array();
			seq.add(sketchProxy);
			return seq;
		}

		public override string getAttributeName()
		{
			return "_SketchXYZEndPlaneProducer";
		}

		public override Sequence getParameters()
		{
			return new Array();
		}

		virtual public bool isAtEnd()
		{
			return atEnd;
		}

		/// <summary>
		/// Returns the proxied sketch only when it is a DesignSketchXYZ that designSketchXYZExists
		/// accepts, and null otherwise.
		/// </summary>
		virtual public IDesignSketchXYZ getSourceDesignSketch()
		{
			object proxy = sketchProxy.getProxiedTarget();
			if (proxy is DesignSketchXYZ && designSketchXYZExists((DesignSketchXYZ)proxy)) 
			{
				return (IDesignSketchXYZ) proxy;
			}
			return null;
		}

		virtual public OperationTargetProxy getSketchProxy()
		{
			return sketchProxy;
		}

		virtual public IMember getSketchMember()
		{
			return sketchProxy.getMemberOriginal();
		}
	}
}
