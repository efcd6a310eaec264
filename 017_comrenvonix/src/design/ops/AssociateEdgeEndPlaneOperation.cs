/*
 * Associates a plane at the start of an edge with that edge and an adjoining face. The constructor
 * adds the edge target first and the face target second. getSecondSetReferenceFigures resolves
 * both targets in the workspace and takes the edge's coedge start tangent on that face. It moves
 * the tangent into absolute coordinates and builds a reference plane from it, which is attached to
 * the edge target only. Only one figure and one coincident constraint are produced, so execute's
 * lockstep loop runs once and the face target serves only to pick the coedge.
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
	public class AssociateEdgeEndPlaneOperation
        : AssociateMateOperation
	{
		public AssociateEdgeEndPlaneOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base(ownerProxy, workspace)
		{
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			EdgeEndPlaneProducer producer = (EdgeEndPlaneProducer)plane.getGeometryProducer();
			OperationTargetProxy edge = (OperationTargetProxy)producer.getEdgeProxy();
			OperationTargetProxy face = (OperationTargetProxy)producer.getFaceProxy();
			addSecondTarget(new MateOperation.MateTarget(this, this, edge));
			addSecondTarget(new MateOperation.MateTarget(this, this, face));
		}

		[JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
        public override Sequence getSecondSetReferenceFigures()
		{
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			EdgeEndPlaneProducer producer = (EdgeEndPlaneProducer)plane.getGeometryProducer();
			Sequence refFigures = new Array();
			Sequence targets = getSecondTargetSet();
			MateOperation.MateTarget target1 = (MateOperation.MateTarget)targets.at(0);
			OperationTargetProxy edgeProxy = target1.getProxy();
			MateOperation.MateTarget target2 = (MateOperation.MateTarget)targets.at(1);
			OperationTargetProxy faceProxy = target2.getProxy();
			// Both proxies must resolve to an edge and a face respectively; the casts below throw
			// if the found objects are of another type.
			object edge = edgeProxy.findTarget(getWorkspace());
			object face = faceProxy.findTarget(getWorkspace());
			IEdge e = (IEdge)edge;
			IFace f = (IFace)face;
			// The face handle selects which coedge of the edge is used, and the producer's
			// reversed flag is passed through to choose the tangent's orientation.
			AxisXYZ axis = e.getCoedgeStartTangent(f.getHandle(), producer.isReversed());
			AxisXYZ absAxis = axis;
			// The tangent is in the edge's local coordinates, so the edge proxy's transform is
			// applied before the plane is built; without it the plane would sit at the
			// untransformed position.
			absAxis = edgeProxy.getTransform().transform(absAxis);
			// The plane is built from the transformed tangent's origin and direction, so it sits
			// at the coedge start.
			PlaneXYZ plane1 = new PlaneXYZ(absAxis.origin, absAxis.direction);
			IReferenceFigureXYZ refFigure = getContext().newReferencePlane(plane1);
			target1.addReferenceFigure(refFigure);
			refFigures.add(refFigure);
			return refFigures;
		}

		[JavaFlags(4)]
        public override void removeReferenceFigures()
		{
			if (firstFigureCreated)
			{
				first.removeReferenceFigure();
				firstFigureCreated = false;
			}
			if (secondFigureCreated)
			{
                Sequence targets = getSecondTargetSet();
				((MateOperation.MateTarget)targets.at(0)).removeReferenceFigure();
				secondFigureCreated = false;
			}
		}

		[JavaFlags(4)]
        public override Sequence newConstraints()
		{
			Sequence constraints = new Array();
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			EdgeEndPlaneProducer producer = (EdgeEndPlaneProducer)plane.getGeometryProducer();
			// A single coincident constraint matches the single plane figure built above.
			constraints.add(getContext().newCoincidentConstraint());
			return constraints;
		}
	}
}
