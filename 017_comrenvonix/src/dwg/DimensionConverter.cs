/*
 * Converts dimensions between AutoCAD drawings and Renvonix documents through the toolkit handle
 * held by DwgAdapter, which must be set with DwgAdapter.setDatabase before importEntity,
 * exportToleranceInfo or createDimensionPictureBlock runs. Import fetches a dimension's block and
 * edited text position and re-inserts that block as a Renvonix block instance in the viewport.
 * Export is left to subclasses through exportDimension. The protected helpers give them a
 * dimension's font size, layer, line type, colour and line type scale, build a block holding its
 * MText and geometry, and push tolerance and style settings. Outgoing sizes are converted with the
 * exporter's unit conversion factor.
 */
using System;
using java.lang;
using com.renvonix;
using com.renvonix.dwg;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using DWGUTILSLib;
namespace com.renvonix.dwg
{
	public abstract class DimensionConverter:EntityConverter
	{
		public const int AD_DIMTYPE_ROTATED = 0;
		public const int AD_DIMTYPE_ALIGNED = 1;
		public const int AD_DIMTYPE_ANGULAR = 2;
		public const int AD_DIMTYPE_DIAMETER = 3;
		public const int AD_DIMTYPE_RADIUS = 4;
		public const int AD_DIMTYPE_ANGULAR3PT = 5;
		public const int AD_DIMTYPE_ORDINATE = 6;
		public const int AD_DIMTYPE_XORDDIM = 64;
		public const int AD_DIMTYPE_TEXTPOS = 128;
		
		public const double DEFAULT_DIMENSION_TEXT_SIZE = 0.18;
		public const double DEFAULT_ARROW_SIZE = 0.18;
		public const double DEFAULT_EXTENSIONLINE_OVERSHOOT = 0.18;
		public const double DEFAULT_TEXT_GAP = 0.09;
		public const double DEFAULT_EXTENSIONLINE_GAP = 0.0625;
		
		private System.Double unitConversionFactor;
		
		/// <summary>
		/// Each concrete converter writes one dimension into the DWG block pBlockHandle. The
		/// helpers below take the same offset and viewport scale, scaling Renvonix coordinates
		/// first and then shifting by offset.
		/// </summary>
		public abstract void  exportDimension(DWGUTILSLib.IDWGPlaceHolder pBlockHandle, DimensionUV source, PointUV offset, double scale);
		
		public DimensionConverter(int type, Class sponsorClass):base(type, sponsorClass)
		{
			unitConversionFactor = 1.0f;
		}
		
		//====================================
		// Method: importEntity
		//====================================
		/// <summary> Implements EntityConverter.importEntity().
		/// Imports this Dimension to the Renvonix document as the corresponding block instance
		/// </summary>
		public override System.Object importEntity(DwgEntity entity)
		{
			// gets the transform that express the view in space coordinate entity.getOwner().getParentSpace().getViewportTransform();
			TransformUV ucsTransform = entity.getParentSpace().getViewportTransform();
			PlaneXYZ viewplane = entity.getParentSpace().getViewportProjectionPlane();
			double scale = entity.getParentSpace().getViewportScale();
			
			// One-element arrays serve as the ref targets that getDimensionData fills with the
			// dimension type code and the text position x and y.
			int[] dimType = new int[1];
			double[] x = new double[1];
			double[] y = new double[1];
			// get the block instance from Autocad
			DWGUTILSLib.IDWGPlaceHolder ih = DwgAdapter.getDatabase().getDimensionData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref dimType[0], ref x[0], ref y[0]);
			DwgInsert insert = DwgSpaceFactory.createInsert(entity.getParentSpace().getDwgDrawing(), ih, entity.getParentSpace());
			PlaneXYZ viewPlane = entity.getParentSpace().getViewportProjectionPlane();
			PlaneXYZ OCSplane = entity.getEntityHeader().getOCSPlane();
			
			
			// Only an exact zero dot product is rejected; a nearly orthogonal OCS still passes and
			// is projected.
			if (OCSplane.normal.dotProduct(viewPlane.normal) == 0)
			{
				// OCS normal orthogonal to the viewplane, no proper representation in Renvonix
				return null;
			}
			
			else
			{
				// Mapping the point from the OCS plane
				PointXYZ OCSpoint = PointXYZ.ORIGIN_XYZ;
				// A type code above zero makes the toolkit's text position the insertion point,
				// mapped from OCS coordinates into space. Zero or negative codes keep the OCS
				// origin.
				if (dimType[0] > 0)
				{
					// try to reproduct the text position as it has been edited by uesr in Autocad
					PointUV extText = new PointUV(x[0], y[0]);
					OCSpoint = OCSplane.mapUVtoXYZ(extText);
				}
				// and to the WCS plane
				PointUV start2d = getProjectedPoint(OCSpoint, ucsTransform, viewPlane).scale(insert.getParentSpace().getUnitConversionFactor());
				
				EntityHeaderProperties spaceBlockEntityProperties = insert.getParentSpace().getBlockInstanceHeaderProperties();
				// The instance gets the layer the insert resolves for this entity and is built on
				// the space's block instance header properties.
				EntityHeaderProperties headerProperties = new EntityHeaderProperties(insert.getEntityLayer(entity, entity.getEntityHeader()).getId(), spaceBlockEntityProperties);
				// The viewport scale applies equally to u and v, with no rotation and an identity
				// transform, so the block keeps its proportions.
				insert.importAsBlockInstance(headerProperties, start2d, scale, scale, AngleUV.ZERO, TransformUV.IDENTITY_TRANSFORM);
				// Both branches return null. The import happens through importAsBlockInstance, so
				// the return value does not tell a skipped dimension from an imported one.
				return null;
			}
		}
		
		
		/// <summary> Computes the textPosition in UV coordinates of the optional annotation text</summary>
		/// <param name="">dimension The dimension whose text position is returned
		/// </param>
		/// <param name="">offset The offset of the block in which the dimension resides
		/// </param>
		/// <param name="">viewScale The scale of the viewport in which the block resides.
		/// </param>
		/// <returns> PointUV Returns the text position in UV coordinates
		/// </returns>
		[JavaFlags(4)]
		public virtual PointUV getTextMidPoint(DimensionUV dimension, PointUV offset, double viewScale)
		{
			double unitConversionFactor = DwgConverter.getDwgExporter().getUnitConversionFactor();
			DimensionAnnotation annotation = dimension.getMeasurementAnnotation();
			Sequence textObjects = annotation.getTextObjects();
			Text text = (Text) textObjects.front();
			PointUV textAnchor = text.getAnchorPoint().scale(viewScale).add(offset);
			PointUV dimTextShift = ((dimension.getTextPoint().scale(viewScale).add(offset)).add((annotation.getAnchorPoint().getPoint().get2DPoint().scale(viewScale))));
			
			
			// Both summed points include the offset. With text point (1, 0), annotation anchor (0,
			// 0), text anchor (0, 1), viewScale 2 and offset (10, 10), the shift is (12, 10), the
			// anchor (10, 12) and the result (22, 22). Only the first text object is used.
			return (dimTextShift.add(textAnchor));
		}
		
		[JavaFlags(4)]
		public virtual void  exportToleranceInfo(DimensionUV dimension, DWGUTILSLib.IDWGPlaceHolder pDimensionId, double scale)
		{
			DimensionAnnotation annotation = dimension.getMeasurementAnnotation();
			Tolerance tol = annotation.getPrimaryMeasurement().getTolerance();
			double unitConversionFactor = DwgConverter.getDwgExporter().getUnitConversionFactor();
			
			// Plus-minus, plus-plus and minus-minus annotations all set the plus-minus flag, and a
			// limit annotation sets the limit flag. Any other annotation leaves both false.
			bool plusMinusTol = (annotation is PlusMinusToleranceAnnotation || annotation is PlusPlusToleranceAnnotation || annotation is MinusMinusToleranceAnnotation);
			bool limitTol = (annotation is LimitToleranceAnnotation);
			// Tolerances are divided by the exporter's factor, so 0.5 with factor 25.4 gives about
			// 0.0197.
			double upperTol = tol.getToleranceUpper() / unitConversionFactor;
			double lowerTol = tol.getToleranceLower() / unitConversionFactor;
			double fontSize = getDimensionFontSize(dimension);
			
			String fontName = ((Text) dimension.getMeasurementAnnotation().getTextObjects().front()).getBundle().getFont().getFontName();
			bool firstDimLineSuppressed = dimension.getSuppressFirstDimensionLine();
			bool secondDimLineSuppressed = dimension.getSuppressSecondDimensionLine();
			bool firstExtLineSuppressed = dimension.getSuppressFirstExtensionLine();
			bool secondExtLineSuppressed = dimension.getSuppressSecondExtensionLine();
			bool separateArrows = true;
			// Text is reset to its home position only for thirty-degree or radial placement, which
			// the dimensions here don't have: their placements are DimensionConstants'
			// ANNOTATION_PLACEMENT_ values, horizontal or parallel, on or above the line.
			bool resetTextToHome = false;
			int precision = dimension.getFormat().getPrimaryPrecision();
			
			// The gap is multiplied by the viewport scale before the factor division: a gap of 1.5
			// at scale 2 with factor 25.4 gives about 0.118.
			double extLineOffset = dimension.getExtensionGap() * scale / unitConversionFactor;
			double arrowSize = dimension.getFirstArrowHead().getLength() * scale / unitConversionFactor;
			int unused = 0;
			// The toolkit takes these values by position, so the order must match its
			// setDimensionStyle parameter list. The zero fills the slot after precision.
			DwgAdapter.getDatabase().setDimensionStyle((DWGUTILSLib.DWGPlaceHolder) pDimensionId, plusMinusTol, limitTol, lowerTol, upperTol, precision, unused, firstDimLineSuppressed, secondDimLineSuppressed, firstExtLineSuppressed, secondExtLineSuppressed, separateArrows, resetTextToHome, extLineOffset, fontName, fontSize);
		}
		
		/// <summary>. Computes the font size of the optional annotation text</summary>
		/// <param name="">DimensionUV - returns the dimension is size</param>
		/// <returns> Double - the dimension size in meters</returns>
		[JavaFlags(4)]
		public virtual double getDimensionFontSize(DimensionUV dimension)
		{
			
			DimensionAnnotation annotation = dimension.getMeasurementAnnotation();
			Sequence textObjects = annotation.getTextObjects();
			// 25.4/72 is millimetres per point, and dividing by the exporter's factor gives
			// drawing units. With factor 25.4, one point becomes 1/72.
			double unitConversionFactor = 25.4d / 72.0d / DwgConverter.getDwgExporter().getUnitConversionFactor();
			Text text = ((Text) textObjects.front());
			FontDescription fontdesc = text.getBundle().getFont();
			FontDescription bigFontDesc = new FontDescription(fontdesc);
			// Metrics are read at a fixed 144 points, so heightScale is the same ratio whatever
			// size the text itself uses.
			bigFontDesc.setSizeInPoints(144);
			com.ms.wfc.ui.FontMetrics fm = bigFontDesc.getRealizedMetrics();
			// heightScale is the ascent's share of the full line height, so the size follows the
			// glyph ascent rather than the nominal point size.
			double heightScale = (fm.ascent / (double) (fm.externalLeading + fm.internalLeading + fm.height));
			// Example: 12 pt with ascent 120, height 150, internal leading 20 and no external
			// leading gives 12 × 120/170 ≈ 8.47 pt. That is about 2.99 mm, returned as 2.99 when
			// the factor is 1.
			double fontSize = ((fontdesc.getSizeInPoints() * heightScale) * unitConversionFactor);
			
			return fontSize;
		}
		
		/// <summary>. Computes the arrow size of the optional annotation text</summary>
		/// <param name="">DimensionUV - returns the dimension is size</param>
		/// <returns> Double - the dimension size in meters</returns>
		[JavaFlags(4)]
		public virtual double getDimensionArrowSize(DimensionUV dimension)
		{
			// Only the first arrowhead's length is used, multiplied by the exporter's factor: 0.18
			// with factor 25.4 gives 4.572.
			return ((double) dimension.getFirstArrowHead().getLength()) * DwgConverter.getDwgExporter().getUnitConversionFactor();
		}
		
		/// <summary>.  Get the layer handle on which the text of this dim must be placed</summary>
		/// <param name="">dimension - the dimension are the data comes from</param>
		/// <returns> IDWGPlaceHolder - the layer handle as an IDWGPlaceHolder</returns>
		[JavaFlags(4)]
		public virtual DWGUTILSLib.IDWGPlaceHolder getDimensionLayerHandle(DimensionUV dimension)
		{
			EntityLayerManager layerMgr = DwgConverter.getDwgExporter().getEntityLayerManager();
			// The layer is looked up by the header's layer id, and the handle returned is whatever
			// exportEntityLayer produces for it.
			EntityLayer layer = layerMgr.getEntityLayerById(dimension.getHeaderProperties().getLayerID());
			return DwgConverter.getDwgExporter().exportEntityLayer(layer);
		}
		
		[JavaFlags(4)]
		public virtual DWGUTILSLib.IDWGPlaceHolder getDimOverrideLineTypeHandle(DimensionUV dimension)
		{
			// The handle stays null, meaning no override, unless the header, its overridable part
			// and a line pattern are all present. Only then is the pattern exported.
			DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle = null;
			EntityHeaderProperties headerProperties = dimension.getHeaderProperties();
			if (headerProperties != null)
			{
				EntityHeaderOverridable headerOverridable = headerProperties.getHeaderOverridable();
				if (headerOverridable != null)
				{
					LinePattern dimOverrideLinePattern = headerOverridable.getLinePattern();
					if (dimOverrideLinePattern != null)
					{
						overrideLineTypeHandle = DwgConverter.getDwgExporter().exportLinePattern(dimOverrideLinePattern);
					}
				}
			}
			return overrideLineTypeHandle;
		}
		
		[JavaFlags(4)]
		public virtual int getDimOverrideColorIndex(DimensionUV dimension)
		{
			// -1 marks no colour override and is returned when the header or its overridable part
			// is missing. Otherwise the override colour becomes the nearest AutoCAD index by
			// summed RGB difference.
			int overrideColorIndex = -1;
			EntityHeaderProperties headerProperties = dimension.getHeaderProperties();
			if (headerProperties != null)
			{
				EntityHeaderOverridable headerOverridable = headerProperties.getHeaderOverridable();
				if (headerOverridable != null)
				{
					DwgColorConverter colorConverter = DwgConverter.getDwgExporter().getDwgColorConverter();
					overrideColorIndex = colorConverter.getAutocadColorIndex(headerOverridable.getColor());
				}
			}
			return overrideColorIndex;
		}
		
		[JavaFlags(4)]
		public virtual double getDimensionLineTypeScale(DimensionUV dimension)
		{
			EntityHeaderProperties headerProperties = dimension.getHeaderProperties();
			double lineTypeScale;
			// No header gives 1.0, and a header without overrides takes the scale of its layer. An
			// override supplies its own pattern scale even when it sets no line pattern.
			if (headerProperties != null)
			{
				EntityHeaderOverridable headerOverridable = headerProperties.getHeaderOverridable();
				if (headerOverridable == null)
				{
					EntityLayerManager entityLayerManager = DwgConverter.getDwgExporter().getEntityLayerManager();
					EntityLayer layer = entityLayerManager.getEntityLayerById(headerProperties.getLayerID());
					lineTypeScale = layer.getLineScale();
				}
				else
				{
					lineTypeScale = headerOverridable.getlinePatternScale();
				}
			}
			else
			{
				lineTypeScale = 1.0d;
			}
			return lineTypeScale;
		}
		
		/// <summary>.  Creates the dimension as a block holding its text and geometry.</summary>
		[JavaFlags(4)]
		public virtual DWGUTILSLib.IDWGPlaceHolder createDimensionPictureBlock(DWGUTILSLib.IDWGPlaceHolder dimensionEntityId, DWGUTILSLib.IDWGPlaceHolder layerHandle, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, DimensionUV dimension, PointUV offset, double viewScale)
		{
			int[] tempVar = new int[1];
			double[] tempVar2 = new double[1];
			double[] tempVar3 = new double[1];
			// Create an ARX block
			DWGUTILSLib.IDWGPlaceHolder acDbBlockHandle = DwgAdapter.getDatabase().getEmptyDimensionBlock((DWGUTILSLib.DWGPlaceHolder) dimensionEntityId);
			
			// Compute text position in cad.
			DimensionAnnotation anno = dimension.getMeasurementAnnotation();
			
			double fontScaleAdjust = 25.4d / 72.0d / DwgConverter.getDwgExporter().getUnitConversionFactor();
			
			// The text origin is the text point scaled by viewScale and shifted by offset, plus
			// the annotation anchor's x and y taken unscaled.
			double startX = (dimension.getTextPoint().u * viewScale) + offset.u + anno.getAnchorPoint().getPoint().x;
			double startY = (dimension.getTextPoint().v * viewScale) + offset.v + anno.getAnchorPoint().getPoint().y;
			
			AngleUV rotationAngle = anno.getRotationAngle();
			double cosval = rotationAngle.getCosine();
			double sinval = rotationAngle.getSine();
			
			// Get the string and match its case to what is passed out.
			ForwardIterator iter = anno.getTextObjects().start();
			// Each text object becomes its own MText entity, and texts whose MText string is empty
			// are skipped.
			while (!iter.atEnd())
			{
				Text text = ((Text)iter.nextElement());
				FontDescription bigFontDesc = new FontDescription(text.getBundle().getFont());
				bigFontDesc.setSizeInPoints(144);
				com.ms.wfc.ui.FontMetrics fm = bigFontDesc.getRealizedMetrics();
				double heightScale = (fm.ascent / (double) (fm.externalLeading + fm.internalLeading + fm.height));
				// This uses the same ascent-based size as getDimensionFontSize, computed per text
				// so texts in different fonts keep their own heights.
				double fontSize = text.getBundle().getFont().getSizeInPoints() * heightScale * fontScaleAdjust;
				
				// Symbols are swapped for AutoCAD codes before the rich text formatting is wrapped
				// around the string.
				String textString = getDimensionStringForCAD(text.getString());
				textString = com.renvonix.utils.RichTextHelper.makeRichText(textString, text.getBundle().getHorizontalFormat(), text.getBundle().getFont());
				DwgRichText rt = new DwgRichText(textString);
				
				// Only plain text takes its alignment from the text bundle; rich text is not given
				// one here.
				if (!rt.isRichText())
				{
					rt.setAlignment(text.getBundle().getHorizontalFormat());
				}
				String mText = rt.getAsMtextString(false);
				
				TransformUV tT = TransformUV.newRotationAboutPoint(rotationAngle, PointUV.ORIGIN_UV);
				// The anchor is scaled by the font factor and then rotated about the origin, so it
				// turns with the annotation. With factor 1, (72, 0) at 90 degrees becomes about
				// (0, 25.4).
				PointUV relUV = new PointUV(text.getAnchorPoint().u * fontScaleAdjust, text.getAnchorPoint().v * fontScaleAdjust);
				relUV = tT.transform(relUV);
				if (mText != null && mText.Length > 0)
				{
					int attachPoint = DwgMText.getAttachPoint(32, rt.getAlignment());
					int drawingDir = 1;
					DwgAdapter.getDatabase().addMTextEntityToBlock((DWGUTILSLib.DWGPlaceHolder) acDbBlockHandle, (DWGUTILSLib.DWGPlaceHolder) layerHandle, (DWGUTILSLib.DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, startX + relUV.u, startY + relUV.v, mText, fontSize, 0.0, attachPoint, drawingDir, cosval, sinval);
				}
			}
			// The literal equals 25.4/72, so the first argument reduces to 1 / (exporter factor ×
			// viewScale): factor 1 and viewScale 2 give 0.5.
			FigureUV figure = dimension.getFigure(((fontScaleAdjust / viewScale) / 0.35277777777777775d), dimension.getClipperSet(), true).copy();
			// Scaling comes before translation, so the offset stays unscaled: (1, 1) with
			// viewScale 2 and offset (5, 0) ends at (7, 2), where the reverse order would give
			// (12, 2).
			figure.applyTransform(TransformUV.newScale(viewScale));
			figure.applyTransform(TransformUV.newTranslation(offset.u, offset.v));
			
			// The geometry goes into the same block with the same layer, line type, colour and
			// line type scale as the texts.
			DwgExporter.export(acDbBlockHandle, (DWGUTILSLib.DWGPlaceHolder)layerHandle, (DWGUTILSLib.DWGPlaceHolder)overrideLineTypeHandle, overrideColorIndex, lineTypeScale, figure);
			return acDbBlockHandle;
		}
		
		[JavaFlags(4)]
		public virtual System.String getAllFields(DimensionAnnotation annotation)
		{
			// This joins upper text, prefix, AutoCAD's measured-value placeholder <>, suffix and
			// lower text, each stripped of formatting. Prefix R and suffix mm alone give R<>mm.
			StringBuffer fields = new StringBuffer();
			DwgRichText temp = new DwgRichText(annotation.getUpperText());
			fields.append(temp.getAsMtextStringWithoutFormatting(true));
			String prefix = "";
			
			temp = new DwgRichText(annotation.getPrefixString());
			prefix = temp.getAsMtextStringWithoutFormatting(true);
			
			// A trailing MText paragraph break is dropped from the prefix so the measurement stays
			// on the prefix's line.
			if (prefix.EndsWith("\\P"))
			{
				prefix = prefix.Substring(0, (prefix.Length - 2) - (0));
			}
			
			String suffix = "";
			
			temp = new DwgRichText(annotation.getSuffixString());
			
			suffix = temp.getAsMtextStringWithoutFormatting(true);
			
			prefix = new StringBuffer().append(prefix).append("<>").append(suffix).ToString();
			fields.append(prefix);
			temp = new DwgRichText(annotation.getLowerText());
			fields.append(temp.getAsMtextStringWithoutFormatting(true));
			String fieldString = fields.ToString();
			
			return fieldString;
		}
		
		/// <summary>. Returns the dimension string with its symbols replaced by AutoCAD control codes</summary>
		/// <param name="">dimString The dimension string
		/// </param>
		/// <returns> cleanString A clean string to pass
		/// </returns>
		private System.String getDimensionStringForCAD(System.String dimString)
		{
			// Null and empty input both yield an empty string.
			if (dimString == null || dimString.Length == 0)
				return "";
			
			//Replace RTF diameter marks with the AutoCAD diameter code
			int charIndex = dimString.IndexOf("\\'d8");
			// Each pass rewrites the first remaining RTF diameter escape and searches again,
			// ending once none is left.
			while (charIndex != - 1)
			{
				// After a backslash or space, the four escape characters are replaced by the code
				// directly.
				if (dimString.ToCharArray()[charIndex - 1] == '\\' || dimString.ToCharArray()[charIndex - 1] == ' ')
				{
					dimString = new StringBuffer().append(dimString.Substring(0, (charIndex) - (0))).append("%%c").append(dimString.Substring(charIndex + 4, (dimString.Length) - (charIndex + 4))).ToString();
				}
				else
				{
					String firstHalf = dimString.Substring(0, (charIndex) - (0));
					// The preceding text is split on backslash and space with the delimiters kept
					// as tokens, and the loop leaves token holding the second-to-last one.
					java.util.StringTokenizer Toks = new java.util.StringTokenizer(firstHalf, "\\ ", true);
					
					System.Object token = "";
					System.Object lastToken = "";
					while (Toks.hasMoreTokens())
					{
						token = lastToken;
						lastToken = Toks.nextToken();
					}
					
					// A backslash there means the text before the escape is a backslash word, so a
					// space separates the code from it: \b2 followed by the escape becomes \b2
					// %%c.
					if (token.ToString().Equals("\\"))
					{
						dimString = new StringBuffer().append(firstHalf).append(" %%c").append(dimString.Substring(charIndex + 4, (dimString.Length) - (charIndex + 4))).ToString();
					}
					else
					{
						dimString = new StringBuffer().append(firstHalf).append("%%c").append(dimString.Substring(charIndex + 4, (dimString.Length) - (charIndex + 4))).ToString();
					}
				}
				
				charIndex = dimString.IndexOf("\\'d8");
			}
			
			charIndex = 0;
			String cleanString = "";
			
			// Literal diameter, degree and plus-minus characters become %%c, %%d and %%p; every
			// other character is copied unchanged.
			for (int i = 0; i < dimString.Length; i++)
			{
				switch (dimString.ToCharArray()[i])
				{
					case (char) (0x00D8):
						cleanString += "%%c";
						break;
					
					case (char) (0x00B0):
						cleanString += "%%d";
						break;
					
					case (char) (0x00B1):
						cleanString += "%%p";
						break;
					
					default: 
						cleanString += System.Convert.ToString(dimString.ToCharArray()[i]);
						break;
					
				}
			}
			return cleanString;
		}
		
		private double getDisplayUnitConversionFactor(DimensionAnnotation annotation)
		{
			return annotation.getPrimaryMeasurement().getFormat().getDisplayUnitConversionFactor();
		}
	}
}
