/*
 * Associates a point that is offset from a source point with that point. The constructor registers
 * the producer's point proxy as the single second target. getSecondSetReferenceFigures evaluates
 * the producer's offset point and wraps it as a reference point on that target. newConstraints
 * returns one coincident constraint, which execute applies between the owner's figure and the new
 * point. removeReferenceFigures releases only the figures whose created flags execute has set.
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
using com.renvonix.topology;

namespace com.renvonix.design.ops
{
	public class AssociateOffsetPointOperation
        : AssociateMateOperation
	{
		public AssociateOffsetPointOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base(ownerProxy, workspace)
		{
			DesignAssociatedPoint point = (DesignAssociatedPoint)getAssociatedGeometry();
			OffsetPointProducer producer = (OffsetPointProducer)point.getGeometryProducer();
			// With just one second target, the figure-building and removal code can safely read
			// index 0.
			addSecondTarget(new MateOperation.MateTarget(this, this, producer.getPointProxy()));
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
        public override Sequence getSecondSetReferenceFigures()
		{
			Sequence targets = getSecondTargetSet();
			Sequence refFigures = new Array();
			DesignAssociatedPoint point = (DesignAssociatedPoint)getAssociatedGeometry();
			try
			{
				MateOperation.MateTarget target = (MateOperation.MateTarget)targets.at(0);
				OffsetPointProducer producer = (OffsetPointProducer)point.getGeometryProducer();
				// The reference point is the producer's computed offset position, not the source
				// point itself, so coincidence places the owner at the offset location.
				PointXYZ pt = (PointXYZ)producer.calculateGeometry();
				IReferenceFigureXYZ refFigure = getContext().newReferencePoint(pt);
				target.addReferenceFigure(refFigure);
				refFigures.add(refFigure);
			}
			catch (TopologyException)
			{
				// The rethrow sends topology failures to execute, which records them on the mating
				// and rolls back.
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
			// The flags guard each removal, so a first or second figure that was never created is
			// not removed.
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
