/*
 * Associates a point at the centre of an edge with that edge. The constructor registers the
 * producer's edge proxy as the only second target. getSecondSetReferenceFigures evaluates the
 * producer's current centre point and turns it into a reference point. It attaches that point to
 * the edge target, and newConstraints supplies a single coincident constraint for execute to apply
 * between the owner's figure and that point. removeReferenceFigures releases the figures that
 * execute's flags record as created.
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
    public class AssociateCenterPointOperation
        : AssociateMateOperation
    {
        public AssociateCenterPointOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base(ownerProxy, workspace)
        {
            DesignAssociatedPoint point = (DesignAssociatedPoint)getAssociatedGeometry();
            CenterPointProducer producer = (CenterPointProducer)point.getGeometryProducer();
            // This single target is the one read back at index 0 when building and removing
            // figures.
            addSecondTarget(new MateOperation.MateTarget(this, this, producer.getEdgeProxy()));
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
                MateTarget target = (MateTarget)(targets.at(0));
                CenterPointProducer producer = (CenterPointProducer)point.getGeometryProducer();
                // The centre is recomputed from the producer on each call, so the figure reflects
                // the edge's current geometry; a topology failure here propagates to execute.
                PointXYZ pt = (PointXYZ)(producer.calculateGeometry());
                IReferenceFigureXYZ refFigure = getContext().newReferencePoint(pt);
                target.addReferenceFigure(refFigure);
                refFigures.add(refFigure);
            }
            catch (TopologyException)
            {
                // The catch only rethrows, so a TopologyException reaches execute, which records
                // it on the mating and cleans up.
                throw;
            }
            return refFigures;
        }

        [JavaFlags(4)]
        public override Sequence newConstraints()
        {
            // One constraint matches the one reference figure returned above; execute's lockstep
            // loop would ignore any extra constraint.
            Sequence constraints = new Array();
            constraints.add(getContext().newCoincidentConstraint());
            return constraints;
        }

        [JavaFlags(4)]
        public override void removeReferenceFigures()
        {
            // Each removal is guarded by its flag, so a run that failed before creating the second
            // figure does not try to remove it.
            if (firstFigureCreated)
            {
                first.removeReferenceFigure();
                firstFigureCreated = false;
            }
            if (secondFigureCreated)
            {
                ((MateTarget)getSecondTargetSet().at(0)).removeReferenceFigure();
                secondFigureCreated = false;
            }
        }
    }
}
