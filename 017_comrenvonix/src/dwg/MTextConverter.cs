/*
 * Turns a DWG multiline text entity into tagged text fields in the viewport's UV space.
 * importEntity reads the text and its placement, re-encodes the text with the session code page,
 * and splits it into rich text strings. Each string becomes a TaggedFieldDefinition that shares
 * one font bundle and one rotation and is placed from a top-middle anchor. When the split yields
 * more than two strings, each piece is measured and offset from the one before it.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.ms.wfc.ui;
namespace com.renvonix.dwg
{
	public sealed class MTextConverter : EntityConverter
	{
		public MTextConverter() : base(DwgConstants.MTEXT)
		{
		}
		private const string DELIMITER = @"\";
		private const int MAXIMUM_LINE_COUNT = 25;
		/// <summary>
		/// Increments for every tag this instance creates, so names run "MText0", "MText1" and so
		/// on across all imported entities.
		/// </summary>
		private int tagCounter = 0;
		/// <summary>
		/// Returns a Sequence with one tag per rich text string. It returns null on empty text or
		/// on any exception, which is printed rather than rethrown.
		/// </summary>
		public sealed override object importEntity(DwgEntity entity)
		{
			try
			{
				double[] height = new double[1];
				int[] attachment = new int[1];
				double[] longitude = new double[1];
				double[] latitude = new double[1];
				double[] elevation = new double[1];
				double[] textAngle = new double[1];
				double[] width = new double[1];
				bool[] hasFormatting = new bool[1];
				double[] directionX = new double[1];
				double[] directionY = new double[1];
				double[] directionZ = new double[1];
				string rtfString;
				rtfString = getDatabase().getMTextData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref longitude[0], ref latitude[0],
					ref elevation[0], ref height[0], ref attachment[0], ref width[0],
					ref textAngle[0], ref hasFormatting[0], ref directionX[0],
					ref directionY[0], ref directionZ[0]);
				if (rtfString.Length == 0 || rtfString.Equals(""))
				{
					return null;
				}
				if (! com.renvonix.utils.StringHelper.containsCharacters(rtfString))
				{
					return null;
				}
				// A missing or non-Integer "codepage" property falls back to code page 0.
				Object innerObj = entity.getParentSpace().getDwgDrawing().getDwgSession().getProperty("codepage");
				int codePage = innerObj is java.lang.Integer ? ((java.lang.Integer) innerObj).intValue() : 0;
				string mbStr = com.renvonix.utils.CharacterEncoder.getMBCSString(rtfString, 0);			
				string outStr = com.renvonix.utils.CharacterEncoder.getUnicodeString(mbStr, codePage);
				string decodedString = TextConverterHelper.getRenvonixString(outStr, false);
				
				// Atan2 of the direction vector gives the baseline angle; the vector (0, 1) yields
				// pi/2 radians.
				AngleUV direction = AngleUV.fromRadians(System.Math.Atan2(directionY[0], directionX[0]));			
				TransformUV projTransform = entity.getParentSpace().getViewportTransform();
				PlaneXYZ projPlane = entity.getParentSpace().getViewportProjectionPlane();
				double unitConversionFactor = entity.getParentSpace().getUnitConversionFactor();
				PointUV location = getProjectedPoint(longitude[0], latitude[0], elevation[0], projTransform, projPlane);
				double frontFontSizeInPoints = getFontSizeInPoints(height[0], unitConversionFactor, projTransform.getVScale());
				com.renvonix.utils.FontDescription font = new com.renvonix.utils.FontDescription(com.renvonix.utils.FontDescription.DEFAULT_UNICODE);
				// Metrics are realized at 144 points before the font takes its real size, and they
				// are used below only as ratios.
				font.setSizeInPoints(144);
				FontMetrics calculatedMetrics = font.getRealizedMetrics();
				font.setSizeInPoints((float)frontFontSizeInPoints);
				int metricsVerticalAlignment = DwgMText.getTextAlignment(attachment[0]);
				com.renvonix.utils.TextBundle tb = new com.renvonix.utils.TextBundle(font, metricsVerticalAlignment);
				DwgMText mtext = new DwgMText(decodedString, frontFontSizeInPoints*0.35277777777777775, metricsVerticalAlignment);
				double topMiddleY = location.v;
				if (tb.getVerticalFormat() == 16)
				{
					// Raises the anchor by the text height times leading over ascent; height 2,
					// leading 20 and ascent 100 give +0.4.
					topMiddleY += ((height[0] * (calculatedMetrics.externalLeading + calculatedMetrics.internalLeading))/calculatedMetrics.ascent);
				}
				else if (tb.getVerticalFormat() == 64)
				{
					// Lowers the anchor by the text height times descent over ascent; height 2,
					// descent 25 and ascent 100 give -0.5.
					topMiddleY -= (height[0]*calculatedMetrics.descent/calculatedMetrics.ascent);
				}
				PointUV topMiddle = new PointUV(location.u, topMiddleY);
				com.fenvovio.jgl.Sequence textStrings = mtext.getAsRichTextStrings(0);
				com.fenvovio.jgl.Sequence tags = new com.fenvovio.jgl.Array();
				PointUV offsetPoint = PointUV.ORIGIN_UV;
				TransformUV rTransform = TransformUV.newRotation(direction);
				com.fenvovio.jgl.ForwardIterator xtextStrings = textStrings.start();
				while (xtextStrings.hasMoreElements())
				{
					com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) xtextStrings.nextElement();
					string xtextString = (string) pair.first;
					PointUV placePoint = topMiddle; 
					// The test is on the whole sequence, so once it has three or more entries
					// every piece is measured and offset.
					if (textStrings.size() > 2) // Handle fractions, which return 3 elements
					{
						// find the scale and size of the fraction
						Metafile mf = new com.ms.wfc.ui.Metafile();
						mf.getGraphics().setCoordinateSystem(CoordinateSystem.LOMETRIC);
						com.renvonix.utils.RtfToMetafile rtfToMF = new com.renvonix.utils.RtfToMetafile();
						rtfToMF.rtfToGraphics(xtextString, mf.getGraphics());
						com.ms.wfc.ui.Point size = mf.getSize();
						mf.dispose();
						mf = null;
						PointUV twoSize = new PointUV(size.x * 0.35277777777777775, size.y * 0.35277777777777775);
						twoSize = twoSize.scale(1 / unitConversionFactor);
						PointUV scaleOffset = PointUV.ORIGIN_UV;
						// Any other part code leaves scaleOffset at the origin, so the piece sits
						// at topMiddle and its measured size becomes the next offsetPoint.
						switch (((java.lang.Integer) pair.second).intValue())
						{
							// Steps halfway across the previous and current widths and a quarter
							// of the previous height up. twoSize is reset so offsetPoint stays as
							// it was. With no rotation, previous (10, 4) and current (6, 3) give
							// (8, 1).
							case 1:
								scaleOffset = new PointUV((offsetPoint.u*0.5) + (twoSize.u*0.5), offsetPoint.v * 0.25);
								scaleOffset = rTransform.transform(scaleOffset);
								twoSize = offsetPoint;
								break;
							// Uses the same horizontal step but a quarter of the previous height
							// down. Previous (10, 4) and current (6, 3) give (8, -1), and
							// offsetPoint becomes (6, 3).
							case 2:
								scaleOffset = new PointUV((offsetPoint.u*0.5) + (twoSize.u*0.5), offsetPoint.v * -0.25);
								scaleOffset = rTransform.transform(scaleOffset);
								break;
						}
						placePoint = topMiddle.add(scaleOffset);
						offsetPoint = twoSize;
						// After part 2 the anchor moves by one and a half times its offset, so (8,
						// -1) moves it by (12, -1.5) and later pieces start past the fraction.
						if (((java.lang.Integer) pair.second).intValue() == 2)
						{
							topMiddle = topMiddle.add(scaleOffset.scale(1.5));
						}
					}
					com.renvonix.engineering.server.TaggedFieldDefinition tag = new com.renvonix.engineering.server.TaggedFieldDefinition(
						entity.getParentSpace().getHeaderProperties(entity),
						true, xtextString, placePoint, "", "MText" + tagCounter++,
						"", -1, tb, direction);
					tags.add(tag);
				}
				return tags;
			}
			catch (System.Exception exc)
			{
				java.lang.Throwable jt = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
				jt.printStackTrace();
			}
			return null;
		}
	}
}
