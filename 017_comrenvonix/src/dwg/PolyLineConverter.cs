/*
 * Moves polylines between DWG and the UV model. Export flattens a PolyLineUV's points into
 * alternating u and v values for one polyline entity. Import walks the vertices, projects and
 * keeps the qualifying ones, and repeats the first vertex for closed polylines. It then adds one
 * LineUV per consecutive pair to an insert block.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using DWGUTILSLib;

namespace com.renvonix.dwg
{
	public sealed class PolyLineConverter : EntityConverter
	{
		public PolyLineConverter() : base(DwgConstants.POLYLINE, java.lang.Class.FromType(typeof(PolyLineUV)))
		{
		}

		public sealed override void exportEntity(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle,
			DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex,
			double lineTypeScale, object exportObject)
		{
			PolyLineUV pl = (PolyLineUV) exportObject;
			Sequence points = pl.getPointHolders();
			// Zero or one point leaves nothing to draw, so no entity is written.
			if (points.size() <= 1)
			{
				return;
			}
			// Each point takes two slots: three points give the six values u0, v0, u1, v1, u2, v2.
			double[] pointCoordinates = new double[2*points.size()];
			int counter = 0;
			ForwardIterator iter = points.start();
			while (! iter.atEnd())
			{
				OwnedPointHolderUV newPoint = (OwnedPointHolderUV) iter.nextElement();
				pointCoordinates[counter++] = newPoint.getPoint().u;
				pointCoordinates[counter++] = newPoint.getPoint().v;
			}
			getDatabase().addPolyLineEntityToBlock((DWGPlaceHolder) blockHandle, (DWGPlaceHolder) layerHandle, (DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, 
				lineTypeScale, pointCoordinates);
		}
		public sealed override object importEntity(DwgEntity entity)
		{
			int[] flags = new int[1];
			int[] polyType = new int[1];
			bool[] polyClosed = new bool[1];

			DwgSpace space = entity.getParentSpace();
			// This call fills only the closed flag.
			getDatabase().getPolyLineData((DWGPlaceHolder) entity.entityID, ref polyClosed[0]);
			if (flags[0] != 0 || polyType[0] != 0)
			{
				entity.getParentSpace().getDwgDrawing().addOutArg(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NOT_SUPPORTED_POLYGON"));
				return null;
			}
			double[] vertX = new double[1];
			double[] vertY = new double[1];
			double[] vertZ = new double[1];
			bool[] has3DPt = new bool[1];

			Sequence points = new com.fenvovio.jgl.Array();

			bool[] isPolyPoint = new bool[1];
			bool isFirstAssigned = true;
			PointUV startingLocation = null;
			TransformUV projTransform = entity.getParentSpace().getViewportTransform();
			PlaneXYZ projPlane = entity.getParentSpace().getViewportProjectionPlane();
			IDwgEntityIterator dwgIterator;

			dwgIterator = getDatabase().startPolylineVertexGet((DWGPlaceHolder) entity.entityID);									
			while (dwgIterator.hasMoreEntities())
			{						
				IDWGPlaceHolder placeHolder =  dwgIterator.getNextEntity();
				getDatabase().getPolylineVertex((DWGPlaceHolder) placeHolder, ref vertX[0], ref vertY[0], ref vertZ[0], ref isPolyPoint[0], ref has3DPt[0]);
				PointUV p = getProjectedPoint(vertX[0], vertY[0], vertZ[0], projTransform, projPlane);

				// Vertices marked as poly points are always kept. Other vertices are kept only
				// when they have no 3D point, and the rest are skipped.
				if (isPolyPoint[0])
				{
					// For a closed polyline the first kept vertex is copied so it can be appended
					// again at the end.
					if (isFirstAssigned && polyClosed[0])
					{
						startingLocation = new PointUV(p);
						isFirstAssigned = false;
					}
					points.add(p);
					continue;
				}
				else if (! has3DPt[0])
				{
					points.add(p);
					if (isFirstAssigned && polyClosed[0])
					{
						startingLocation = new PointUV(p);
						isFirstAssigned = false;
					}
				}
			}
			// isFirstAssigned is false only for a closed polyline that kept a vertex; closed A, B,
			// C becomes A, B, C, A, which gives three segments.
			if (! isFirstAssigned)
				points.add(startingLocation); // close line if closed
			if (points.isEmpty())
				return null;

			DwgInsert block;
			// Outside an insert, a new insert is created at the origin with unit scales, zero
			// angle and the identity transform, on the entity's mapped layer. Segments therefore
			// keep their projected coordinates.
			if (! (entity.getParentSpace() is DwgInsert))
			{
				DWGPlaceHolder parentPlaceHolder;
				parentPlaceHolder = null;
				block = DwgSpaceFactory.createInsert(space.getDwgDrawing(), parentPlaceHolder, space);
				EntityHeaderProperties instHeader = space.getBlockInstanceHeaderProperties();
				EntityHeaderProperties blockHeader = new EntityHeaderProperties(block.getEntityLayer(entity, entity.getEntityHeader()).getId(), instHeader);
				block.setupBlockInstance(blockHeader, PointUV.ORIGIN_UV, 1.0, 1.0, AngleUV.ZERO, TransformUV.IDENTITY_TRANSFORM);
			}
			else
			{
				block = (DwgInsert) entity.getParentSpace();
			}
			// At least one vertex was kept, so popFront has an element.
			PointUV priorPoint = (PointUV) points.popFront();
			// Each pass joins the previous point to the next one, so a single kept point adds no
			// segment.
			while (! points.isEmpty())
			{
				PointUV curPoint = (PointUV) points.popFront();
				block.addFigure(new LineUV(priorPoint, curPoint), entity);
				priorPoint = curPoint;
			}
			// Null is returned because the segments were already added to the block.
			return null;
		}
	}
}
