/*
 * Builds a sheet-metal flange along a picked edge and unions it into the part's solid.
 * applyBooleanToPart resolves the picked edge and pairs it with the other layer edge on the
 * adjoining non-layer face. It then lays out a closed 2D cross-section (bend arcs plus a straight
 * leg, using the part's sheet thickness) in a plane anchored at the layer edge. That profile is
 * extruded along the edge's length and passed to applyToolToPart, which combines it with the union
 * operator set in the constructor. The private helpers scan an edge's faces or edges and return
 * the first match, or null.
 */
using System;

using vjco = com.ms.vjsharp.cor;

using com.fenvovio.jgl;

using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;

namespace com.renvonix.design.ops
{
	public class MockFlangeOperation : BooleanOperation, IMockFlangeOperation
	{
		private OperationTargetProxy proxy;
		private DoubleParameter length;
		private DoubleParameter bendRadius;
		private com.renvonix.parametrics.server.AngleParameter bendAngle;
		private bool reversed;

		public MockFlangeOperation(DesignWorkspace workspace, OperationTargetProxy proxy, DoubleParameter length, DoubleParameter bendRadius, com.renvonix.parametrics.server.AngleParameter bendAngle, bool isReversed):
			base(workspace, com.renvonix.topology.BooleanOperator.UNION_OPERATOR)
		{
			// assign the member variables
			this.proxy = proxy;
			this.length = length;
			this.bendRadius = bendRadius;
			this.bendAngle = bendAngle;
			reversed = isReversed;

		}

		protected internal override void applyBooleanToPart(DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			MockFlangeOperation thisOperation = this;
			DesignPart part = (DesignPart) getWorkspace().getOwnedDesignLocal();
			com.renvonix.topology.server.SolidBody blankBody = part.getSolidBodyLocal();
			if (blankBody == null)
			{
				throw new SolidBodyNotFoundException(this);
			}

			com.renvonix.topology.IEdge clickedEdge = (com.renvonix.topology.IEdge) proxy.findTopologyTarget(getWorkspace());
			// reversed swaps the roles: normally the picked edge is the layer edge and its
			// opposing edge is the base, and when reversed it is the other way round.
			com.renvonix.topology.IEdge layerEdge = !reversed ? clickedEdge : thisOperation.getOpposingLayerEdge(clickedEdge);
			com.renvonix.topology.IEdge baseEdge = !reversed ? thisOperation.getOpposingLayerEdge(clickedEdge) : clickedEdge;

			// If either edge cannot be found, the part is left unchanged and no error is raised.
			if (baseEdge == null || layerEdge == null)
				return;

			IFace layerFace = thisOperation.getLayerFace(layerEdge);
			IFace nonLayerFace = thisOperation.getNonLayerFace(layerEdge);

			double thickness = ((DesignPart)thisOperation.getDesign()).getSheetMetalAnchor().getThickness().getDoubleValue();

            // The edge's end point becomes the profile's start and its start point becomes the
            // end, so the profile plane is anchored at the layer edge's end point.
            PointXYZ layerStart = layerEdge.getEndPoint();
            PointXYZ layerEnd = layerEdge.getStartPoint();

            PointXYZ baseStart = baseEdge.getEndPoint();
            PointXYZ baseEnd = baseEdge.getStartPoint();

            // The cross product of the non-layer normal and the layer normal gives the bend
            // direction, which becomes one in-plane axis of the profile plane.
            VectorXYZ bendNormal = nonLayerFace.getNormal().crossProduct(layerFace.getNormal());

			double radius = bendRadius.getDoubleValue();
			double angle = bendAngle.getAngle().getRadians();
			double flexLength = length.getDoubleValue();
            

            // Worked case with radius 2, angle 90 degrees, length 10 and thickness 1: the arc
            // centre is (0,2), the base arc runs from (0,0) to (2,2), the base leg ends at (2,12),
            // the layer arc (radius 3) runs from (0,-1) to (3,2), and the layer leg ends at
            // (3,12).
            PointUV cornerPointLayer = new PointUV(0, radius);
			PointUV bendStartBase = new PointUV(java.lang.Math.sin(angle) * radius, radius - java.lang.Math.cos(angle) * radius);
			PointUV bendEndBase = new PointUV(bendStartBase.u + java.lang.Math.cos(angle) * flexLength, bendStartBase.v + java.lang.Math.sin(angle) * flexLength);
            
			double layerDistance = radius + thickness;
			PointUV bendStartLayer = new PointUV(java.lang.Math.sin(angle) * layerDistance, radius - java.lang.Math.cos(angle) * layerDistance);
			PointUV bendEndLayer = new PointUV(bendStartLayer.u + java.lang.Math.cos(angle) * flexLength, bendStartLayer.v + java.lang.Math.sin(angle) * flexLength);

            CircularArcUV basePointArc = new CircularArcUV(cornerPointLayer, new PointUV(0, 0), bendStartBase, true);
			LineUV basePointLine = new LineUV(bendStartBase, bendEndBase);
            CircularArcUV layerPointArc = new CircularArcUV(cornerPointLayer, new PointUV(0, -thickness), bendStartLayer, true);
			LineUV layerPointLine = new LineUV(bendStartLayer, bendEndLayer);
			// The two straight closing lines join the arcs at the root and the legs at the tip, so
			// the six figures form one closed loop for getClosedFigures.
			LineUV connectingLine = new LineUV(new PointUV(0, 0), new PointUV(0, -thickness));
			LineUV outerLine = new LineUV(bendEndBase, bendEndLayer);
            
            CompositeFigureUV costCross = new CompositeFigureUV();
			costCross.addFigure(basePointArc);
			costCross.addFigure(basePointLine);
			costCross.addFigure(layerPointArc);
			costCross.addFigure(layerPointLine);
			costCross.addFigure(connectingLine);
			costCross.addFigure(outerLine);

			// The profile plane is built from layerStart, the bend direction and the non-layer
			// face normal, so the UV section is placed at the layer edge's end.
			PlaneXYZ pl = new PlaneXYZ(layerStart, bendNormal, nonLayerFace.getNormal());

			SolidBody flange = SolidBodyFactory.getSingleton().newPlanarBodyByFigures(transaction, pl, costCross.getClosedFigures());
			// The profile is extruded against the plane normal by the distance between the layer
			// edge's endpoints, so the flange spans the whole edge.
			SolidBody toolBody = SolidBodyFactory.getSingleton().extrudeAlongVector(transaction, flange, pl.normal.reverse().scale(layerStart.distance(layerEnd)), AngleUV.ZERO, null);

			thisOperation.applyToolToPart(state, transaction, toolBody);
		}

		/// <summary>
		/// Returns the first adjacent face that reports isLayerFace, or null when there is none.
		/// </summary>
		private IFace getLayerFace(com.renvonix.topology.IEdge edge)
		{
			ForwardIterator faceIterator = edge.getFaces().start();

			while (!faceIterator.atEnd())
			{
				IFace face = (IFace) faceIterator.nextElement();
				if (face.isLayerFace())
					return face;
			}

			return null;
		}

		/// <summary>
		/// Returns the first adjacent face that is not a layer face, or null when there is none.
		/// </summary>
		private IFace getNonLayerFace(com.renvonix.topology.IEdge edge)
		{
			ForwardIterator faceIterator = edge.getFaces().start();

			while (!faceIterator.atEnd())
			{
				IFace face = (IFace) faceIterator.nextElement();
				if (!face.isLayerFace())
					return face;
			}

			return null;
		}
        
		/// <summary>
		/// Finds the base edge by walking the picked edge's non-layer face and returning the first
		/// other layer edge on it; it returns null when there is no such face or edge.
		/// </summary>
		private com.renvonix.topology.IEdge getOpposingLayerEdge(com.renvonix.topology.IEdge edge)
		{
			MockFlangeOperation  thisOperation = this;
			IFace baseFace = thisOperation.getNonLayerFace(edge);
			if (baseFace == null)
				return null;

			Sequence edges = baseFace.getEdges();
			ForwardIterator iterator = edges.start();
			while (!iterator.atEnd())
			{
				com.renvonix.topology.IEdge e = (com.renvonix.topology.IEdge) iterator.nextElement();
				// The Equals test keeps the input edge itself from being returned as its own
				// opposite.
				if (e.isLayerEdge() && !edge.Equals(e))
					return e;
			}

			return null;
		}
	}
}
