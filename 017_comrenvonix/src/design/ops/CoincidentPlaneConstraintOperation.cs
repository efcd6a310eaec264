/*
 * Mates two planes across designs with coincident constraints. getStartProxyFromRemote finds the
 * start proxy from a remote sketch or associated plane. newReferenceFigures builds three
 * first/second pairs of figures: the plane origins as points, axes along each plane's u-vector and
 * axes along each normal. Each figure is moved by its own mate target's transform. newConstraints
 * returns three coincident constraints, matching the three pairs in count.
 */
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

#pragma warning disable 108, 114

namespace com.renvonix.design.ops {

	/**
	* For inter-document operations.
	*/
	public class CoincidentPlaneConstraintOperation : InterDesignOperation {

		public CoincidentPlaneConstraintOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DesignInclusion firstTargetInclusion, DesignInclusion secondTargetInclusion, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, Guid currentSlaveGuid) : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid) {
		}


/** @java.lang.Override */
		public override OperationTargetProxy getStartProxyFromRemote() {
			// Stays null when the first target is neither a sketch nor an associated plane.
			OperationTargetProxy result = null;
			object firstTarget = getFirstTarget();
			if (firstTarget is IDesignSketch) {
				IDesignSketch remoteSketch = (IDesignSketch) firstTarget;
				// A sketch supplies its first proxy directly.
				result = (OperationTargetProxy) remoteSketch.getAllProxies().at(0);
			} else if (firstTarget is IDesignAssociatedPlane) {
				IDesignAssociatedPlane remoteDatum = (IDesignAssociatedPlane) firstTarget;
				IGeometryProducer producer = remoteDatum.getGeometryProducer();
				// An associated plane supplies the first proxy of its geometry producer.
				result = (OperationTargetProxy) producer.getAllProxies().at(0);
			}
			return result;
		}


/** @java.lang.Override */
		public override Sequence newConstraints() /*throws com/renvonix/constraint/ConstraintException*/ {

			Array result = new Array();
			// Three coincident constraints are made with the same call, one for each pair of
			// figures.
			result.add(getContext().newCoincidentConstraint());
			result.add(getContext().newCoincidentConstraint());
			result.add(getContext().newCoincidentConstraint());

			return result;

		}


/**
 * @java.lang.Override
 * @com.ms.vjsharp.cor.JavaFlags 4
 */
		public override Sequence newReferenceFigures() /*throws com/renvonix/constraint/ConstraintException*/ {

			Array result = new Array();

			object firstTarget = getFirstTarget();

			object secondTarget = getSecondTarget();

			// Each target's figures are moved by that target's own mate transform, so both planes
			// end up in the mate's frame.
			TransformXYZ firstTransform = getFirstMateTarget().getTransform();

			TransformXYZ secondTransform = getSecondMateTarget().getTransform();

			// Both targets are cast to plane producers, so this requires each target to provide a
			// plane.
			PlaneXYZ firstTargetPlane = ((IRemotePlaneProducerXYZ)firstTarget).getPlane();
			PlaneXYZ secondTargetPlane = ((IRemotePlaneProducerXYZ)secondTarget).getPlane();

			// This bit involves some ambiguity - which is the outward normal?
			// We assume that our plane has a u-vector and our normal doesn't matter.
			// The others are based on their outward normal

			AxisXYZ firstTargetOrigin = new AxisXYZ(firstTargetPlane.origin, firstTargetPlane.getUvector());
			// The second axis of each plane runs along its normal from the same origin.
			AxisXYZ firstTargetNormal = new AxisXYZ(firstTargetPlane.origin, firstTargetPlane.normal);

			AxisXYZ secondTargetOrigin = new AxisXYZ(secondTargetPlane.origin, secondTargetPlane.getUvector());
			AxisXYZ secondTargetNormal = new AxisXYZ(secondTargetPlane.origin, secondTargetPlane.normal);

			// The plane origins become the point figures.
			IReferenceFigureXYZ firstPoint = getContext().newReferencePoint(firstTransform.transform(firstTargetPlane.origin));
			IReferenceFigureXYZ secondPoint = getContext().newReferencePoint(secondTransform.transform(secondTargetPlane.origin));

			IReferenceFigureXYZ firstOriginAxis = getContext().newReferenceAxis(firstTransform.transform(firstTargetOrigin));
			IReferenceFigureXYZ secondOriginAxis = getContext().newReferenceAxis(secondTransform.transform(secondTargetOrigin));

			IReferenceFigureXYZ firstNormalAxis = getContext().newReferenceAxis(firstTransform.transform(firstTargetNormal));
			IReferenceFigureXYZ secondNormalAxis = getContext().newReferenceAxis(secondTransform.transform(secondTargetNormal));

  	  		// The figures are ordered as points, then u-vector axes, then normal axes, each with
  	  		// the first target before the second.
  	  		result.add(firstPoint);
  	  		result.add(secondPoint);
  			result.add(firstOriginAxis);
  			result.add(secondOriginAxis);
  			result.add(firstNormalAxis);
  			result.add(secondNormalAxis);

			return result;
		}

	
	}
}
