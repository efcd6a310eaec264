/*
 * Base for producers that derive geometry from a sketch reached through an operation target proxy;
 * subclasses supply calculateGeometry and getParameters. The sketch is resolved against the
 * workspace from getWorkspace on each lookup, and the plane given at construction serves as a
 * fallback when that lookup throws a TopologyException. The helper lookups resolve primitives and
 * reference points the same way, and sketchContainsTarget tests whether a target belongs to a
 * sketch's block definition.
 */
using System;
using java;
using com.renvonix.constraint;
using com.renvonix.design.ops;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	/// <summary>
	/// This abstract helper can be used to produce geometry from a given sketch.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ISketchGeometryProducer;")]
	public abstract class SketchReferenceGeometryProducer : ReferenceGeometryProducer, ISketchGeometryProducer
	{
		/// <summary>
		/// Thrown when a sketch entity named by a proxy can no longer be found; the message is the
		/// localized text followed by the proxy's string form.
		/// </summary>
		[JavaFlags(0x29)]
		public class PrimitiveUnavailableException : TopologyException
		{
			public PrimitiveUnavailableException(OperationTargetProxy proxy)
				: base(LString.getLocalizedString("SERVER_SKETCH_ENTITY_NO") + proxy, false)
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
		private PlaneXYZ sketchPlane;

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract override IGeometryXYZ calculateGeometry();
		public abstract override Sequence getParameters();

		public SketchReferenceGeometryProducer(OperationTargetProxy sketchProxy, PlaneXYZ sketchPlane)
		{
			this.sketchProxy = sketchProxy;
			this.sketchPlane = sketchPlane;
		}

		/// <summary>
		/// Prefers the live sketch plane; if resolving the sketch fails, the stored
		/// construction-time plane is returned, so callers still get a plane after the sketch is
		/// gone.
		/// </summary>
		virtual public PlaneXYZ getActualPlane()
		{
			try
			{
				return findSketch().getPlane();
			}
			catch (TopologyException e)
			{
				return sketchPlane;
			}
		}

		/// <summary>
		/// Returns null, rather than throwing, when the sketch cannot be resolved.
		/// </summary>
		virtual public IDesignSketch getSketch()
		{
			try
			{
				return findSketch();
			}
			catch (TopologyException e)
			{
				return null;
			}
		}

		virtual public PlaneXYZ getSketchPlane()
		{
			return sketchPlane;
		}

		virtual public OperationTargetProxy getSketchProxy()
		{
			return sketchProxy;
		}

		virtual public void setSketchProxy(OperationTargetProxy sketchProxy)
		{
			this.sketchProxy = sketchProxy;
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(0x4)]
		virtual public IBlockPrimitive findPrimitive(OperationTargetProxy proxy)
		{
			return proxy.findPrimitive(getWorkspace());
		}

		[JavaFlags(0x4)]
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		virtual public IReferencePointUV findReferencePoint(OperationTargetProxy proxy)
		{
			return proxy.findReferencePointUV(getWorkspace());
		}

		[JavaFlags(0x4)]
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		virtual public IDesignSketch findSketch()
		{
			return sketchProxy.findSketch(getWorkspace());
		}

		/// <summary>
		/// Reference points are checked only against the block's reference points; any other target
		/// matches if it is among the display primitives or, failing that, the guide primitives.
		/// </summary>
		[JavaFlags(0x4)]
		virtual public bool sketchContainsTarget(IDesignSketch sketch, object target)
		{
			if (target is IReferencePointUV)
			{
				Sequence seq = sketch.getBlockDefinition().getReferencePoints();
				return seq.contains(target);
			}
			Sequence seq2 = sketch.getBlockDefinition().getDisplayPrimitives();
			if (seq2.contains(target))
			{
				return true;
			}
			Sequence seq3 = sketch.getBlockDefinition().getGuidePrimitives();
			return seq3.contains(target);
		}
	}
}
