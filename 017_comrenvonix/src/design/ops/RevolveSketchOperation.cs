/*
 * Builds revolve operations: a sketch's closed figures become a planar body that is swept around
 * an axis by an angle parameter, while ThinSketchOperation supplies the offsets, gap type and
 * boolean operator. The axis comes from an axis proxy resolved against the workspace; when nothing
 * resolves, revolveAxisCache is used instead. Building the tool body refreshes that cache from the
 * proxy. copyTransform and mirror choose among three paths: a version-gated path that wraps the
 * moved axis in a new primary axis, a geometry-pattern path that relies on the moved cache alone,
 * and a default path driven by the axis producer. A nested RevolveException reports axis failures.
 */
namespace com.renvonix.design.ops
{
	using System;

	using DesignPrimaryAxis = com.renvonix.design.server.DesignPrimaryAxis;
	using DesignSketch = com.renvonix.design.server.DesignSketch;
	using DesignWorkspace = com.renvonix.design.server.DesignWorkspace;
	using SolidBody = com.renvonix.topology.server.SolidBody;
	using AngleUV = com.renvonix.geometry.AngleUV;
	using AxisXYZ = com.renvonix.geometry.AxisXYZ;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using IAxisProducerXYZ = com.renvonix.geometry.IAxisProducerXYZ;
	using IRemoteAxisProducerXYZ = com.renvonix.geometry.IRemoteAxisProducerXYZ;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using VectorXYZ = com.renvonix.geometry.VectorXYZ;
	using IRevolveSketchProducer = com.renvonix.design.IRevolveSketchProducer;
	using AngleParameter = com.renvonix.parametrics.server.AngleParameter;
	using DoubleParameter = com.renvonix.parametrics.server.DoubleParameter;
	using RevolveSketchConsort = com.renvonix.design.RevolveSketchConsort;
	using ErrorHandling = com.renvonix.utils.ErrorHandling;
	using ProductVersion = com.renvonix.utils.ProductVersion;
	using TopologyException = com.renvonix.topology.TopologyException;
	using BooleanOperator = com.renvonix.topology.BooleanOperator;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;

	using Sequence = com.fenvovio.jgl.Sequence;
	using HashMap = com.fenvovio.jgl.HashMap;



	/// <summary> This is a convenience class for for doing Revolve operations.</summary>
	[JavaInterfaces("1;com/renvonix/design/IRevolveSketchOperation;")]
	public partial class RevolveSketchOperation : ThinSketchOperation, IRevolveSketchOperation, IRevolveSketchProducer
	{
		/// <summary>
		/// Null when the operation was built without an axis target, as copies made for geometry
		/// pattern instances are.
		/// </summary>
		private OperationTargetProxy axisProxy;
		private AngleParameter angle;
		/// <summary>
		/// Last known axis, possibly supplied by a constructor. It is the fallback when no producer
		/// resolves and the only axis source for geometry pattern instances.
		/// </summary>
		private AxisXYZ revolveAxisCache = null;

		/// <param name="sketch">The sketch specifying the revolve operation.</param>
		public RevolveSketchOperation(DesignSketch sketch, OperationTargetProxy axisProxy, AngleParameter angle, DoubleParameter outsideOffset, DoubleParameter insideOffset, int gapType, BooleanOperator @operator) : this(sketch, axisProxy, angle, outsideOffset, insideOffset, gapType, @operator, null)
		{
		}

		public RevolveSketchOperation(DesignSketch sketch, OperationTargetProxy axisProxy, AngleParameter angle, DoubleParameter outsideOffset, DoubleParameter insideOffset, int gapType, BooleanOperator @operator, AxisXYZ revolveAxisCache) : base(sketch, outsideOffset, insideOffset, gapType, @operator)
		{
			this.axisProxy = axisProxy;
			this.angle = angle;
			// The angle parameter is claimed by this operation as its owner.
			angle.setOwner(this);
			this.revolveAxisCache = revolveAxisCache;
		}

		private RevolveSketchOperation(DesignSketch sketch, AxisXYZ actualAxis, AngleParameter angle, DoubleParameter outsideOffset, DoubleParameter insideOffset, int gapType, BooleanOperator @operator) : base(sketch, outsideOffset, insideOffset, gapType, @operator)
		{
			this.angle = angle;
			angle.setOwner(this);
		}

		public override Sequence getParameters()
		{
			// Appends the angle to the base parameters so it is listed alongside the offset
			// parameters.
			Sequence retval = base.getParameters();
			retval.add(this.angle);
			return retval;
		}

		public virtual com.renvonix.engineering.DimensionStyle getDefaultDimensionStyle()
		{
			return this.getWorkspace().getDefaultDimStyle();
		}

		public virtual com.renvonix.parametrics.IAngleParameter getRevolveAngle()
		{
			return this.angle;
		}


		public virtual IRemoteAxisProducerXYZ getRevolveAxisProducer()
		{
			// Null when there is no proxy, or when the proxy finds no axis target in the
			// workspace.
			return axisProxy == null ? null : axisProxy.findAxisTarget(getWorkspace());
		}

		/// <summary>
		/// The target axis moved by its proxy's transform; without a target, the cached axis.
		/// </summary>
		public virtual AxisXYZ getRevolveAxis()
		{
			IRemoteAxisProducerXYZ producer = getRevolveAxisProducer();
			if (producer == null)
			{
				return this.revolveAxisCache;
			}
			// The producer's axis is mapped through the proxy's transform, so the result is the
			// axis in the proxy's placed position.
			return axisProxy.getTransform().transform(producer.getAxis());
		}

		public virtual AxisXYZ getRevolveAxisCache()
		{
			return this.revolveAxisCache;
		}


		/// <param name="transform">The prescribed transformation.</param>
		/// <returns> an TopologyOperation that performs the prescribed transformation.</returns>
		public override TopologyOperation copyTransform(TransformXYZ transform)
		{
			// A plain copy is neither a geometry pattern instance nor tied to a pattern version,
			// so the final non-instance branch runs.
			TopologyOperation @operator = this.copyTransform(transform, false, null);
			return @operator;
		}
		public override TopologyOperation copyTransform(TransformXYZ transform, bool isGeometryPatternInstance, ProductVersion patternVersion)
		{
			TopologyOperation newOp = null;

			DesignSketch newSketch = ((DesignSketch) this.getSketch()).copyTransform(transform);
			// The angle is copied by value into a new parameter, so the copy does not share the
			// original's parameter object.
			AngleParameter newAngle = new AngleParameter(AngleUV.fromRadians(this.angle.getAngle().getRadians()));

			// Taken only for pattern versions younger than the fixed threshold, and only when the
			// copy is not a geometry instance. The current axis is moved and wrapped in a new
			// primary axis, and no cache is passed.
			if (patternVersion != null && patternVersion.isYoungerThan(new ProductVersion("PRODUCTVERSION 6,0,0,6000")) && !isGeometryPatternInstance)
			{
				AxisXYZ revolveAxis = this.getRevolveAxis();
				if (revolveAxis == null)
				{
					// With no axis available, the assertion is reported and the X axis through the
					// origin is used so that a copy can still be built.
					ErrorHandling.assert(false, "Unknown targetProxy type");
					revolveAxis = new AxisXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_X);
				}
				AxisXYZ actualAxis = transform.transform(revolveAxis);
				OperationTargetProxy newTargetProxy = new OperationTargetProxy(new DesignPrimaryAxis(this.getWorkspace(), actualAxis, "CopyPattern"));
				newOp = new RevolveSketchOperation(newSketch, newTargetProxy, newAngle, this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(), this.getGapType(), this.getOperator(), null);

			}
			else
			{
				if (isGeometryPatternInstance)
				{
					// Geometry instances carry no proxy, so their axis is only the transformed
					// cache. That cache stays null if the original had none, and
					// newClosedFigureToolBody then throws PatternException.
					AxisXYZ newRevolveAxisCache = null;
					if (this.revolveAxisCache != null)
					{
						newRevolveAxisCache = transform.transform(this.revolveAxisCache);
					}
					newOp = new RevolveSketchOperation(newSketch, null, newAngle, this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(), this.getGapType(), this.getOperator(), newRevolveAxisCache);
				}
				else
				{

					IRemoteAxisProducerXYZ producer = this.getRevolveAxisProducer();
					AxisXYZ actualAxis = null;
					// Only axes produced from sketch lines are moved by the transform, matching
					// the moved sketch; axes from any other producer are kept unchanged.
					if (producer is com.renvonix.design.server.SketchLineAxisProducer)
					{
						AxisXYZ axis = producer.getAxis();
						actualAxis = transform.transform(axis);
					}
					else if (producer != null)
					{
						actualAxis = producer.getAxis();
					}
					// If the producer is null, actualAxis stays null, and both the new primary
					// axis and the cache are built from null.
					OperationTargetProxy newTargetProxy = new OperationTargetProxy(new DesignPrimaryAxis(this.getWorkspace(), actualAxis, "CopyPattern"));
					newOp = new RevolveSketchOperation(newSketch, newTargetProxy, newAngle, this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(), this.getGapType(), this.getOperator(), actualAxis);
				}

				if (newOp != null)
				{
					if (isGeometryPatternInstance)
					{
						// Marks the copy as a geometry pattern instance and records the transform
						// used to place it.
						newOp.setGeometryPatternInstanceTrue();
						newOp.setGeometryPatternTransform(transform);
					}
				}
			}
			return newOp;
		}
		public override Sequence getTargetProxies()
		{
			Sequence retval = base.getTargetProxies();
			if (this.axisProxy != null)
			{
				retval.add(this.axisProxy);
			}
			return retval;
		}
		public override TopologyOperation mirror(PlaneXYZ plane)
		{
			TopologyOperation @operator = this.mirror(plane, false, null);
			return @operator;
		}
		public override TopologyOperation mirror(PlaneXYZ plane, bool isGeometryPatternInstance, ProductVersion patternVersion)
		{
			TopologyOperation newOp = null;

			DesignSketch newSketch = ((DesignSketch) this.getSketch()).mirror(plane);
			TransformXYZ mirrorTransform = plane.mirrorAbout();
			// Mirroring reverses the sweep sense, so the angle is negated: π/2 radians becomes
			// -π/2.
			AngleParameter newAngle = new AngleParameter(AngleUV.fromRadians(-1 * this.angle.getAngle().getRadians()));

			if (patternVersion != null && patternVersion.isYoungerThan(new ProductVersion("PRODUCTVERSION 6,0,0,6000")) && !isGeometryPatternInstance)
			{
				AxisXYZ revolveAxis = this.getRevolveAxis();
				if (revolveAxis == null)
				{
					ErrorHandling.assert(false, "Unknown targetProxy type");
					revolveAxis = new AxisXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_X);
				}
				// Same version-gated path as copyTransform, except the axis is moved by the mirror
				// transform and the new axis is labeled "MirroredAxis".
				AxisXYZ actualAxis = mirrorTransform.transform(revolveAxis);
				OperationTargetProxy newTargetProxy = new OperationTargetProxy(new DesignPrimaryAxis(this.getWorkspace(), actualAxis, "MirroredAxis"));
				newOp = new RevolveSketchOperation(newSketch, newTargetProxy, newAngle, this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(), this.getGapType(), this.getOperator(), null);

			}
			else
			{

				if (isGeometryPatternInstance)
				{
					AxisXYZ newRevolveAxisCache = null;
					if (this.revolveAxisCache != null)
					{
						newRevolveAxisCache = mirrorTransform.transform(this.revolveAxisCache);
					}
					newOp = new RevolveSketchOperation(newSketch, null, newAngle, this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(), this.getGapType(), this.getOperator(), newRevolveAxisCache);
				}
				else
				{

					IRemoteAxisProducerXYZ producer = this.getRevolveAxisProducer();
					AxisXYZ actualAxis = null;
					if (producer is com.renvonix.design.server.SketchLineAxisProducer)
					{
						AxisXYZ axis = producer.getAxis();
						actualAxis = mirrorTransform.transform(axis);
					}
					else if (producer != null)
					{
						actualAxis = producer.getAxis();
					}
					// On this path the new axis is labeled "CopyPattern", the same label
					// copyTransform uses.
					OperationTargetProxy newTargetProxy = new OperationTargetProxy(new DesignPrimaryAxis(this.getWorkspace(), actualAxis, "CopyPattern"));
					newOp = new RevolveSketchOperation(newSketch, newTargetProxy, newAngle, this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(), this.getGapType(), this.getOperator(), actualAxis);
				}
				if (newOp != null)
				{
					if (isGeometryPatternInstance)
					{
						newOp.setGeometryPatternInstanceTrue();
						// The instance records the mirror transform derived from the plane, not
						// the plane itself.
						newOp.setGeometryPatternTransform(mirrorTransform);
					}
				}
			}
			return newOp;
		}

		public virtual OperationTargetProxy getAxisProxy()
		{
			return this.axisProxy;
		}


		public override void updateDependencies()
		{
			base.updateDependencies();
			IRemoteAxisProducerXYZ radialAxisProducerXYZ = this.getRevolveAxisProducer();
			DesignWorkspace dw = this.getWorkspace();
			// Dimensions are rebuilt on every call: a fresh consort is made from the workspace's
			// distance and angle formats, unit options and default dimension style, and its
			// dimensions replace the operation's.
			RevolveSketchConsort newRevolveSketchConsort = new RevolveSketchConsort(this, dw.getDistanceFactory().newFormat(), dw.getAngleFactory().newFormat(), dw.getUnitOptions(), dw.getDefaultDimStyle());
			newRevolveSketchConsort.updateDimensions();
			this.setDimensions(newRevolveSketchConsort.getAllDimensions());
		}
		[JavaFlags(4), JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		protected internal override SolidBody newClosedFigureToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap)
		{
			SolidBody body = this.createPlanarBody(transaction, plane, figure);
			AxisXYZ revolveAxis = null;
			// Geometry pattern instances do not resolve an axis target. They rely on the cached
			// axis and fail with PatternException when there is none.
			if (this.getIsGeometryPatternInstance())
			{
				if (this.revolveAxisCache == null)
				{
					throw new PatternOperation.PatternException("SERVER_DEPENDENT_GEOMETRY_NOT", true);
				}
				else
				{
					revolveAxis = this.revolveAxisCache;
				}
			}
			else
			{
				// Non-instance operations need axisProxy set and able to resolve a target here.
				IAxisProducerXYZ producer = this.axisProxy.findAxisTarget(this.getWorkspace());
				revolveAxis = producer.getAxis();
				// the cache is updated even if the operation fails below.
				this.revolveAxisCache = revolveAxis;
			}
			if (revolveAxis == null)
			{
				throw new RevolveSketchOperation.RevolveException("SERVER_AXIS_OF_REVOLUTION", true);
			}
			// Sweeps around the axis origin and direction by the angle. A loop ID map passed in
			// takes priority; otherwise the sketch's own map is used.
			return com.renvonix.topology.server.SolidBodyFactory.getSingleton().sweepAroundAxis(transaction, body, revolveAxis.origin, revolveAxis.direction, this.angle.getAngle(), (loopIdMap != null) ? loopIdMap : this.getSketch().getLoopIdMap());
		}

		/// <summary>
		/// Reports revolve failures such as a missing axis; the message is given as a resource ID.
		/// </summary>
		[JavaFlags(41)]
		public class RevolveException : TopologyException
		{
			[JavaFlags(0)]
			public RevolveException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
			{
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone;
				clone = base.MemberwiseClone();
				return clone;
			}
		}
	}
}
