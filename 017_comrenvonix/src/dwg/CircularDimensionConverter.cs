/*
 * Writes a circular dimension into a DWG block as a radius, linear or diameter dimension, chosen
 * by the dimension's kind. Two points on the circle, one at the dimension-line angle and one
 * opposite it, are derived from the centre and radius. They are then scaled and offset the same
 * way as the text midpoint. Base-class helpers supply the fields, layer, line type, color and
 * scale. Tolerance and picture-block export follow only when the database returns a handle.
 */
using System;

using com.ms.vjsharp.cor;


using DWGUTILSLib;

namespace com.renvonix.dwg
{
	sealed public class CircularDimensionConverter:DimensionConverter
	{
		public CircularDimensionConverter():base(23, java.lang.Class.FromType(typeof(com.renvonix.engineering.CircularDimensionUV)))
		{
		}
		
		[JavaFlags(17)]
		public sealed override void  exportDimension(IDWGPlaceHolder pBlockHandle, com.renvonix.engineering.DimensionUV source, com.renvonix.geometry.PointUV offset, double scale)
		{
			com.renvonix.engineering.CircularDimensionUV dimension = (com.renvonix.engineering.CircularDimensionUV) source;
			com.renvonix.geometry.PointUV center = dimension.getCenterHolder().getPoint();
			com.renvonix.geometry.AngleUV dimensionLineAngle = dimension.getDimensionLineAngle(scale);
			com.renvonix.geometry.AngleUV counterAngle = dimensionLineAngle.add(com.renvonix.geometry.AngleUV.PI);
			double radius = dimension.getRadius();
			com.renvonix.geometry.PointUV dimensionPoint = center.getRadialPoint(dimensionLineAngle, radius);
			// counterAngle is half a turn from the dimension-line angle, so extensionPoint lies
			// opposite dimensionPoint. Example: centre (0, 0), radius 5 and angle 0 give (5, 0)
			// and (-5, 0). With scale 2 and offset (10, 5), (5, 0) then becomes (20, 5).
			com.renvonix.geometry.PointUV extensionPoint = center.getRadialPoint(counterAngle, radius);
			
			// calculate the dimensionPoint position with offset, scale
			com.renvonix.geometry.PointUV dimensionPointWithScale = dimensionPoint.scale(scale).add(offset);
			
			com.renvonix.geometry.PointUV midPoint = getTextMidPoint(dimension, offset, scale);
			
			System.String fields = getAllFields(dimension.getMeasurementAnnotation());
			IDWGPlaceHolder layerHandle = getDimensionLayerHandle(dimension);
			double lineTypeScale = getDimensionLineTypeScale(dimension);
			IDWGPlaceHolder overrideLineTypeHandle = getDimOverrideLineTypeHandle(dimension);
			int overrideColorIndex = getDimOverrideColorIndex(dimension);
			
			IDWGPlaceHolder pDimHandle = null;
			// A radial dimension uses the offset centre and one circle point. A linear diametric
			// dimension uses both circle points. Any other kind falls through to a diameter
			// dimension between the same two points.
			if (dimension.isRadial())
			{
				com.renvonix.geometry.PointUV centerWithOffsetPoint = center.scale(scale).add(offset);
				
				pDimHandle = DwgAdapter.getDatabase().addRadiusDimensionToBlock((DWGPlaceHolder) pBlockHandle, (DWGPlaceHolder) layerHandle, (DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, fields, 0.0, centerWithOffsetPoint.u, centerWithOffsetPoint.v, dimensionPointWithScale.u, dimensionPointWithScale.v, midPoint.u, midPoint.v, 0.0);
			}
			else if (dimension.isLinearDiametric())
			{
				com.renvonix.geometry.PointUV addedOffsetPoint = extensionPoint.scale(scale).add(offset);
				
				pDimHandle = DwgAdapter.getDatabase().addLinearDimensionToBlock((DWGPlaceHolder) pBlockHandle, (DWGPlaceHolder) layerHandle, (DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, fields, 0.0, dimensionPointWithScale.u, dimensionPointWithScale.v, addedOffsetPoint.u, addedOffsetPoint.v, midPoint.u, midPoint.v);
			}
			else
			{
				com.renvonix.geometry.PointUV addedOffsetPoint = extensionPoint.scale(scale).add(offset);
				
				pDimHandle = DwgAdapter.getDatabase().addDiameterDimensionToBlock((DWGPlaceHolder) pBlockHandle, (DWGPlaceHolder) layerHandle, (DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, fields, 0.0, dimensionPointWithScale.u, dimensionPointWithScale.v, addedOffsetPoint.u, addedOffsetPoint.v, midPoint.u, midPoint.v, 0.0);
			}
			
			// if we got an AutoCAD dim entity handle, we may want to set text rotation, text override
			if (pDimHandle != null)
			{
				// Both follow-up steps run only when the database returned a handle. With a null
				// handle, the dimension is written without tolerance data or a picture block.
				exportToleranceInfo(dimension, pDimHandle, scale);
				createDimensionPictureBlock(pDimHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, dimension, offset, scale);
			}
		}
	}
}
