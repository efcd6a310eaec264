/*
 * Writes an ordinate dimension into a DWG block. exportDimension scales and offsets the start, end
 * and text points, then gathers layer, line type, colour and annotation fields and adds the entity
 * through the database. Tolerance data and the picture block are written only when a handle comes
 * back.
 */
using com.renvonix.geometry;
namespace com.renvonix.dwg
{
	public class OrdinateDimensionConverter : DimensionConverter
	{
		/// <summary>
		/// Registers for the ordinate dimension entity type and the OrdinateDimensionUV class.
		/// </summary>
		public OrdinateDimensionConverter() : base(DwgConstants.ORDINATE_DIMENSION, java.lang.Class.FromType(typeof(com.renvonix.engineering.OrdinateDimensionUV)))
		{
		}

		public sealed override void exportDimension(DWGUTILSLib.IDWGPlaceHolder pBlockHandle, com.renvonix.engineering.DimensionUV source, PointUV offset, double scale)
		{
			com.renvonix.engineering.OrdinateDimensionUV dim = (com.renvonix.engineering.OrdinateDimensionUV) source;
			// Scaling is applied before the offset, so the offset is in output units; (2, 3) at
			// scale 10 with offset (5, 0) becomes (25, 30).
			PointUV start = dim.getStartPoint().scale(scale).add(offset);
			PointUV end = dim.getEndPoint().scale(scale).add(offset);
			double textRotation = dim.getTextOrientationAngle().getRadians();
			PointUV textLocation = getTextMidPoint(dim, offset, scale); 
			string fields = getAllFields(dim.getMeasurementAnnotation());
			DWGUTILSLib.IDWGPlaceHolder layerHandle = getDimensionLayerHandle(dim);
			double lineTypeScale = getDimensionLineTypeScale(dim);
			DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle = getDimOverrideLineTypeHandle(dim);
			int overrideColorIndex = getDimOverrideColorIndex(dim);
			// The database call takes the end point, the text location and the start point in that
			// order.
			DWGUTILSLib.IDWGPlaceHolder blockHandle = getDatabase().addOrdinateDimensionToBlock((DWGUTILSLib.DWGPlaceHolder) pBlockHandle, (DWGUTILSLib.DWGPlaceHolder) layerHandle, (DWGUTILSLib.DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale,
				fields, textRotation, end.u, end.v, textLocation.u, textLocation.v, start.u, start.v);
			if (blockHandle != null)
			{
				exportToleranceInfo(dim, blockHandle, scale);
				// export block picture
				createDimensionPictureBlock(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex,
					lineTypeScale, dim, offset, scale);
			}
		}
	}
}
