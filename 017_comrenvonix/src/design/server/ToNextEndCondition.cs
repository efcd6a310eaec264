/*
 * Measures how far a feature can run from its root point along its direction before it meets a
 * face of the part's solid body. isValid casts a ray from every source point (the sketch's
 * critical points, or just the root point) and requires each ray to hit some face.
 * getPositiveDepth, reached through getActualDepth, picks one hit distance measured from the root
 * point alone. Both read the solid body from the workspace's owned design, and give up with false
 * or 0 when that design is not a DesignPart or has no body.
 */
using System;
using System.Runtime.Remoting;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	public class ToNextEndCondition : BoundaryCondition, IToNextEndCondition
	{
		/// <summary>
		/// Distances at or below this are treated as the root touching a face, not as a real hit;
		/// getPositiveDepth uses it to pick among hits.
		/// </summary>
		public const double MIN_DEPTH = 0.000001;

		public ToNextEndCondition(DesignWorkspace designWorkspace, IPointProducerXYZ rootPointProducer, IVectorProducerXYZ directionProducer, bool isDepthNegative)
			: base(designWorkspace, rootPointProducer, directionProducer, isDepthNegative)
		{
		}

		/// <summary>
		/// With keepProducers the original root producer is kept and the transformed point is
		/// dropped; otherwise the copy holds a fixed PointHolderXYZ of the transformed point. The
		/// direction producer is always copied through its own copyTransform, and a null transform
		/// leaves the root point as it is.
		/// </summary>
		public override IBoundaryCondition copyTransform(TransformXYZ transform, bool keepProducers)
		{
			PointXYZ rootPoint = this.getRootPoint();
			if ((transform != null))
			{
				rootPoint = transform.transform(rootPoint);
			}
			PointHolderXYZ rootPointProducer = new PointHolderXYZ(rootPoint);
			return new ToNextEndCondition(this.getWorkspace(), ((keepProducers) ? this.getRootPointProducer() : rootPointProducer), this.getDirectionProducer().copyTransform(transform), this.getIsDepthNegative());
		}

		public override bool isValid()
		{
			return this.isValid(null);
		}

		public virtual bool isValid(BooleanOperator booleanOperator)
		{
			// An operation code of 1 skips the ray test and counts as valid.
			if ((booleanOperator != null) && (booleanOperator.operationCode == 1))
			{
				return true;
			}
			Design design = this.getWorkspace().getOwnedDesignLocal();
			if (!(design is DesignPart))
			{
				return false;
			}
			SolidBody solidBody = ((DesignPart)design).getSolidBodyLocal();
			if ((solidBody == null))
			{
				return false;
			}
			VectorXYZ direction = this.getDirection();
			Sequence sourcePoints = null;
			IPointProducerXYZ rootProducer = this.getRootPointProducer();
			if ((rootProducer is ISketchCentroidProducerXYZ))
			{
				sourcePoints = ((ISketchCentroidProducerXYZ)this.getRootPointProducer()).getCriticalPoints();
			}
			else
			{
				sourcePoints = new Array();
                sourcePoints.add(rootProducer.getPoint());
			}
			ForwardIterator sp_iter;
			// One source point whose ray misses every face makes the whole condition invalid. An
			// empty point sequence never enters the loop and returns true.
			for (sp_iter = sourcePoints.start(); sp_iter.hasMoreElements(); sp_iter.advance())
			{
				PointXYZ sourcePoint = (PointXYZ)sp_iter.get();
				double distanceToHit = 0;
				PointXYZ hitPoint = PointXYZ.ORIGIN_XYZ;
				PointHolderXYZ hitPointHolder = new PointHolderXYZ(hitPoint);
				bool hitOccurred = false;
				ForwardIterator iter;
				for (iter = solidBody.getFaces().start(); !iter.atEnd(); iter.advance())
				{
					IFace f = (IFace)(iter.get());
					bool foundIntercept = f.getIntersectionPoint(sourcePoint, direction, false, hitPointHolder);
					if (foundIntercept)
					{
						hitOccurred = true;
						break;
					}
				}
				if (!hitOccurred)
				{
					return false;
				}
			}
			return true;
		}

		public override double getActualDepth()
		{
			return this.getPositiveDepth();
		}

		public virtual double getPositiveDepth()
		{
			Design design_ = this.getWorkspace().getOwnedDesignLocal();
			if (!(design_ is DesignPart))
			{
				return 0;
			}
			SolidBody solidBody = ((DesignPart)design_).getSolidBodyLocal();
			if ((solidBody == null))
			{
				return 0;
			}
			VectorXYZ directionPerhaps = this.getDirection();
			// Only the root point is used here, even when the root producer offers the several
			// critical points that isValid tests.
			PointXYZ sourcePoint = this.getRootPointProducer().getPoint();
			double distanceToHit = 0;
			PointXYZ hitPoint = PointXYZ.ORIGIN_XYZ;
			PointHolderXYZ hitPointHolder = new PointHolderXYZ(hitPoint);
			// The first hit is taken as it is, even if it is near zero, and later hits go through
			// the rule below. With no hit at all the result stays 0.
			bool firstHit = true;
			ForwardIterator iter;
			for (iter = solidBody.getFaces().start(); !iter.atEnd(); iter.advance())
			{
				IFace f = (IFace)(iter.get());
				bool foundIntercept = f.getIntersectionPoint(sourcePoint, directionPerhaps, false, hitPointHolder);
				if (foundIntercept)
				{
					double newDistance = sourcePoint.distance(hitPointHolder.getPoint());
					if (firstHit)
					{
						firstHit = false;
						distanceToHit = newDistance;
					}
					else
					{
						// A new distance replaces the current one unless the current one is both
						// smaller and above MIN_DEPTH, so a near-zero hit (for example 0.0000005
						// at the root's own face) yields to the next hit such as 12.0. A new
						// near-zero hit never replaces the current one.
						distanceToHit = ((distanceToHit < newDistance && distanceToHit > MIN_DEPTH) || newDistance <= MIN_DEPTH) ? distanceToHit : newDistance;
					}
				}
			}
			return distanceToHit;
		}
	}
}
