/*
 * Associates an axis built from a source axis and a plane with those sources. The constructor adds
 * the axis target and then the plane target. getSecondSetReferenceFigures makes a reference axis
 * from the producer's computed axis and attaches it to the axis target. It returns that axis
 * together with the plane target's own figure. newConstraints returns two coincident constraints,
 * one for each figure in that order. removeReferenceFigures removes every second target's figure
 * and then empties the owner's reference set.
 */
using System.Runtime;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using com.renvonix.topology;
using com.renvonix.utils;

namespace com.renvonix.design.ops
{
	public class AssociateAxisPlaneAxisOperation
        : AssociateMateOperation
	{
		public AssociateAxisPlaneAxisOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base(ownerProxy, workspace)
		{
			DesignAssociatedAxis axis = (DesignAssociatedAxis)getAssociatedGeometry();
			AxisPlaneAxisProducer producer = (AxisPlaneAxisProducer)axis.getGeometryProducer();
			OperationTargetProxy axisT = producer.getAxisProxy();
			OperationTargetProxy plane = producer.getPlaneProxy();
			addSecondTarget(new MateOperation.MateTarget(this, this, axisT));
			addSecondTarget(new MateOperation.MateTarget(this, this, plane));
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
        public override Sequence getSecondSetReferenceFigures()
		{
			Sequence refFigures = new Array();
			DesignAssociatedAxis axis = (DesignAssociatedAxis)getAssociatedGeometry();
			AxisPlaneAxisProducer producer = (AxisPlaneAxisProducer)axis.getGeometryProducer();
			try
			{
				AxisXYZ axis1 = producer.getSourceAxis().getAxis();
				PlaneXYZ plane = producer.getSourcePlane().getPlane();
				// The producer's calculated axis, not the raw source axis, becomes the reference
				// figure for the first target.
				AxisXYZ normAx = (AxisXYZ)producer.calculateGeometry();
				IReferenceFigureXYZ refAxis = getContext().newReferenceAxis(normAx);
				((MateOperation.MateTarget)getSecondTargetSet().at(0)).addReferenceFigure(refAxis);
				refFigures.add(refAxis);
				// The plane target contributes its own reference figure unchanged, so the second
				// coincident constraint binds the owner directly to the source plane.
				refFigures.add(((MateOperation.MateTarget)getSecondTargetSet().at(1)).getReferenceFigure());
			}
			catch (TopologyException)
			{
				throw;
            }
            Sequence result = refFigures;
			return result;
		}

		[JavaFlags(4)]
        public override void removeReferenceFigures()
		{
			DesignAssociatedAxis axis = (DesignAssociatedAxis)getAssociatedGeometry();
			// Unlike its sibling operations, this method ignores the created flags and clears
			// every second target, plus the owner axis's whole reference set.
			ForwardIterator refIter = getSecondTargetSet().start();
			while (!refIter.atEnd())
			{
				MateOperation.MateTarget target = (MateOperation.MateTarget)refIter.nextElement();
				target.removeReferenceFigure();
			}
			axis.getReferenceSet().removeAll();
		}

		[JavaFlags(4)]
        public override Sequence newConstraints()
		{
			// Two constraints are needed because execute pairs one with each of the two returned
			// figures; with fewer, the plane figure would go unconstrained.
			Sequence constraints = new Array();
			constraints.add(getContext().newCoincidentConstraint());
			constraints.add(getContext().newCoincidentConstraint());
			return constraints;
		}
	}
}
