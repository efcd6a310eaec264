using System;
using com.ms.vjsharp;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.utils;

namespace com.renvonix.dwg
{

	/// <summary> Converts to and from Renvonix Design and DWG text
	/// 
	/// </summary>
	public sealed class TextConverter:EntityConverter
	{
		/// <summary>
		/// Gives each imported text a unique tag, "Text0", "Text1" and so on, per converter
		/// instance.
		/// </summary>
		private int tagCounter = 0;

		public TextConverter():base(DWGUTILSLib.DWGEntityType.kDWGText)
		{
		}
		
		/// <summary> The object model knows about EngineeringDrawings and EngineeringSpaces.
		/// This interface's purpose is to give EntityConverters a method to
		/// import objects from their appropriate parent objects.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override System.Object  importEntity(DwgEntity entity)
		{
			double[] x = new double[1];
			double[] y = new double[1];
			double[] z = new double[1];
			double[] height = new double[1];
			double[] width = new double[1];
			double[] rotAngle = new double[1];

			String rawText = DwgAdapter.getDatabase().getTextData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref x[0], ref y[0], ref z[0], ref height[0], ref width[0], ref rotAngle[0]);
			String newString = TextConverterHelper.getRenvonixString(rawText);

			// Text that converts to empty, or has no characters by
			// StringHelper.containsCharacters, yields no field.
			if ((System.Object) (newString) == null || newString.Length == 0 || newString.Equals(""))
			{
				return null;
			}

			if (!StringHelper.containsCharacters(newString))
				return null;

			TransformUV transform = entity.getParentSpace().getViewportTransform();
			PlaneXYZ projectionPlane = entity.getParentSpace().getViewportProjectionPlane();

			PointUV lowerLeft = getProjectedPoint(x[0], y[0], z[0], transform, projectionPlane);

			double measureVal = entity.getParentSpace().getUnitConversionFactor();
			// The DWG height is in drawing units; it is converted with the unit factor and
			// vertical view scale.
			double sizeInPoints = getFontSizeInPoints(height[0], measureVal, transform.getVScale());

			FontDescription font = new FontDescription(FontDescription.DEFAULT_UNICODE);
			font.setSizeInPoints((float) (sizeInPoints));
			TextBundle newText = new TextBundle(font, 32);

			// AutoCAD seems to have its text lineheights wrong... they seem to use the
			// descent rather than the ascent.
			com.ms.wfc.ui.FontMetrics metrics = font.getRealizedMetrics();
			// Shifts the insertion point up by height times descent/ascent, scaled to the view;
			// e.g. height 10, descent 2, ascent 8, scale 1 gives 2.5.
			lowerLeft = lowerLeft.offset(0.0, height[0] * metrics.descent / metrics.ascent * transform.getVScale());

			System.String ann_tag = (new System.Text.StringBuilder().Append("Text").Append(tagCounter++)).ToString();
			System.Object vcodepage = entity.getParentSpace().getDwgDrawing().getDwgSession().getProperty("codepage");
			// A missing or non-Integer codepage session property becomes 0.
			int codePage = (!(vcodepage is java.lang.Integer))?0:((java.lang.Integer) vcodepage).intValue();
			newString = RichTextHelper.simpleMakeRichText(newString, newText.getFormat(), newText.getFont(), codePage);
			return new com.renvonix.engineering.server.TaggedFieldDefinition(entity.getParentSpace().getHeaderProperties(entity), true, newString, lowerLeft, "", ann_tag, "", - 1, newText, com.renvonix.geometry.AngleUV.fromRadians(rotAngle[0]));
		}

	}

}
