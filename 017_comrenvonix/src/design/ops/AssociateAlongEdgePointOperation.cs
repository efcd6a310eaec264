/*
 * Associates a point that lies along an edge with its source edge. The constructor registers the
 * producer's edge proxy as the single second target. getSecondSetReferenceFigures evaluates the
 * producer's current point and wraps it as a reference point. It attaches that point to the edge
 * target, and newConstraints supplies the one coincident constraint that the base execute pairs
 * with it. removeReferenceFigures undoes only the figures that execute's flags mark as created.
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
using com.renvonix.utils;


namespace com.renvonix.design.ops
{
	public class AssociateAlongEdgePointOperation
        : AssociateMateOperation
	{
		public AssociateAlongEdgePointOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base(ownerProxy, workspace)
		{
			DesignAssociatedPoint point = (DesignAssociatedPoint)getAssociatedGeometry();
			AlongEdgePointProducer producer = (AlongEdgePointProducer)point.getGeometryProducer();
			// This is the only second target, so index 0 in the later methods always refers to the
			// edge.
			addSecondTarget(new MateOperation.MateTarget(this, this, producer.getEdgeProxy()));
		}

		[JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		[JavaFlags(4)]
        public override Sequence getSecondSetReferenceFigures()
		{
			Sequence targets = getSecondTargetSet();
			Sequence refFigures = new Array();
			DesignAssociatedPoint point = (DesignAssociatedPoint)getAssociatedGeometry();
			try
			{
				MateTarget target = (MateTarget)targets.at(0);
				AlongEdgePointProducer producer = (AlongEdgePointProducer)point.getGeometryProducer();
				// The point comes from the producer's current evaluation rather than from the edge
				// target itself, so the reference figure follows the producer's position along the
				// edge.
				PointXYZ pt = (PointXYZ)producer.calculateGeometry();
				IReferenceFigureXYZ refFigure = getContext().newReferencePoint(pt);
				target.addReferenceFigure(refFigure);
				refFigures.add(refFigure);
			}
			catch (System.Exception ee)
			{
				// The exception is wrapped only so its stack trace can be printed; the bare throw
				// then rethrows the original exception to execute, which records it on the mating.
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ee);
				t.printStackTrace();
				throw;
			}
			return refFigures;
		}

		[JavaFlags(4)]
        public override Sequence newConstraints()
		{
			Sequence constraints = new Array();
			constraints.add(getContext().newCoincidentConstraint());
			return constraints;
		}

		[JavaFlags(4)]
        public override void removeReferenceFigures()
		{
			// The flags are reset to false at the start of each execute and set as each figure is
			// made, so a run that failed before a figure existed skips removing it.
			if (firstFigureCreated)
			{
				first.removeReferenceFigure();
				firstFigureCreated = false;
			}
			if (secondFigureCreated)
			{
				((MateOperation.MateTarget)getSecondTargetSet().at(0)).removeReferenceFigure();
				secondFigureCreated = false;
			}
		}
	}
}
