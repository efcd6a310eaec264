/*
 * Renders annotation text and line figures into GDI metafiles and returns them with a placement
 * origin as PositionedBitmap. Millimetre extents are scaled by 100 times the image scale to size
 * the metafile frame in hundredths of a millimetre, and by 2.8346 times the scale to points for
 * the origin. Plain text is first converted to RTF, then every item is drawn through
 * RtfToMetafile. Figures are drawn as polylines from packed vertex and face arrays. All working
 * state lives in static fields set during a call, so one rasterization must finish before another
 * starts.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	using Rectangle = com.ms.wfc.ui.Rectangle;
	using Point = com.ms.wfc.ui.Point;
	using Color = com.ms.wfc.ui.Color;
	using Array = com.fenvovio.jgl.Array;
	
	[JavaFlags(32)]
	public class AnnotationRasterizer
	{
        /// <summary>
        /// Both constants are GDI flags passed in getCharacterPositions: baseline text alignment
        /// and kerning-aware character placement.
        /// </summary>
        private const int TA_BASELINE = 24;
        private const int GCP_USEKERNING = 8;
        
        /// <summary>
        /// One point is 25.4/72 mm, about 0.3528 mm, which is 35.28 hundredths of a millimetre.
        /// </summary>
        [JavaFlags(16)]
        public const double POINTS_TO_HIMETRIC = 35.27777777777778;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.PIXEL_TO_POINT_RATIO"]/*' />
        [JavaFlags(0)] public static double PIXEL_TO_POINT_RATIO;
        
        /// <summary>
        /// 72 points per inch divided by 25.4 mm per inch.
        /// </summary>
        [JavaFlags(16)]
        public const double MM_TO_POINT_RATIO = 2.834645669291339;
		
        /// <summary> Graphics operation re-uses the singleton DisplayedAnnotation reference</summary>
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.displayedAnnotation"]/*' />
        [JavaFlags(8)] private static Annotation displayedAnnotation;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.is3DMode"]/*' />
        [JavaFlags(8)] private static bool is3DMode = false;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.logicalFactor"]/*' />
        [JavaFlags(8)] private static PointUV logicalFactor;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.scaleFactor"]/*' />
        [JavaFlags(8)] private static double scaleFactor = 1;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.rtfToMetafile"]/*' />
        [JavaFlags(8)] private static RtfToMetafile rtfToMetafile = null;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.leading"]/*' />
        [JavaFlags(8)] private static int leading = 0;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.trailing"]/*' />
        [JavaFlags(8)] private static int trailing = 0;
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.width"]/*' />
        [JavaFlags(8)] private static int width = 0;

		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.getPositionedImage"]/*' />
        [JavaFlags(8)]
        public static PositionedBitmap getPositionedImage(Text text, ExtentUV textExtents, double imageScale, bool useFontScaleFactor)
		{
            try
            {
                if (imageScale == 0 || textExtents.isEmpty())
                {
                    return null;
                }

                scaleFactor = imageScale;
                com.ms.wfc.ui.Metafile metafile = createMetafile(textExtents);

                metafile.getHandle();

                // The single Text is wrapped in a one-item sequence and drawn in black without
                // forced color or flipping.
                drawText(metafile.getGraphics(), new com.fenvovio.jgl.Array(1, text), Color.BLACK, false, false, useFontScaleFactor);

                return new PositionedBitmap(metafile, getPositionedOrigin(textExtents));
            }
            catch (com.ms.wfc.core.WFCException wfce)
            {
                com.renvonix.utils.ApplicationContext.report(wfce);
                return new PositionedBitmap(null, new Point(0, 0));
            }
		}
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.getPositionedImage_0"]/*' />
        [JavaFlags(8)]
        public static PositionedBitmap getPositionedImage(Annotation annotation, ExtentUV mmExtentWithoutLeader, PointUV logicalToPhysicalDisplayFactor, Pen pen, bool forceTextToPenColor, double imageScale, bool showShoulder, AngleUV rotationAngle, Color textColor, double attachPointScale)
		{
            try
            {
                if (imageScale == 0 || mmExtentWithoutLeader.isEmpty())
                {
                    return null;
                }

                scaleFactor = imageScale;
                double shoulderPtLength = POINTS_TO_HIMETRIC * scaleFactor;

                logicalFactor = logicalToPhysicalDisplayFactor;
                displayedAnnotation = annotation;
                double shoulderLength = 0;
                int direction = 0;

                if (showShoulder)
                {
                    // The shoulder points toward the leader: +1 to the right, -1 to the left.
                    direction = (annotation.isLeaderToTheRight()) ? 1 : -1;
                    shoulderLength = 1.5 * annotation.getScale() * direction;
                    // Example: annotation scale 2 with the leader to the right gives
                    // shoulderLength 3 and shift about 1.058, so the extent grows by about 0.529
                    // and moves 0.529 to the right to make room for the shoulder.
                    double shift = shoulderLength / MM_TO_POINT_RATIO;
                    mmExtentWithoutLeader = mmExtentWithoutLeader.expand(System.Math.Abs(shift / 2), 0);
                    mmExtentWithoutLeader = mmExtentWithoutLeader.offset(shift / 2, 0);
                }

                ExtentUV ptsExtentWithoutLeader = mmExtentWithoutLeader.scale(scaleFactor * MM_TO_POINT_RATIO);
                // Origin in points is minus the rounded left edge and the rounded top edge;
                // lower.u of -10 mm at scale 1 is -28.35 points, giving x = 28.
                Point origin = new Point(-(int)java.lang.Math.round(ptsExtentWithoutLeader.lower.u), (int)java.lang.Math.round(ptsExtentWithoutLeader.upper.v));

                ExtentUV pixels = mmExtentWithoutLeader.scale(100.0 * scaleFactor);
                // Frame in hundredths of a millimetre with v negated, so upper.v becomes the top
                // of the rectangle.
                Rectangle rectangle = new Rectangle((int)pixels.lower.u, (int)-pixels.upper.v, (int)pixels.getWidth(), (int)pixels.getHeight());
                com.ms.wfc.ui.Metafile metafile = new com.ms.wfc.ui.Metafile(rectangle);

                metafile.getHandle();

                com.ms.wfc.ui.Graphics graphics = metafile.getGraphics();
                // Points per device pixel, taken from the device's horizontal pixels-per-inch
                // (index 88, LOGPIXELSX); at 96 per inch this is 0.75.
                PIXEL_TO_POINT_RATIO = 72.0 / Gdi32.GetDeviceCaps(graphics.getHandle(), 88);

                Pen currentPen = graphics.getPen();

                graphics.setPen(pen);
                graphics.setTextColor(textColor);
                graphics.setOpaque(false);
                graphics.setCoordinateSystem(2);//2 is the proper value for Cad stuff

                rtfToMetafile = null;
                // Text is flipped only for a FinishAnnotation whose getFlipText is set.
                drawText(graphics, annotation.getTextObjects(), textColor, forceTextToPenColor, annotation is FinishAnnotation && ((FinishAnnotation)annotation).getFlipText(), false);
                // Figure coordinates are multiplied by 35.28 times the scale, the same factor used
                // for text positions.
                drawFigure(graphics, shoulderPtLength, annotation.getFigure());

                if (showShoulder)
                {
                    PointUV attachmentPoint = annotation.getAttachmentPoint();
                    // The attachment point is scaled by attachPointScale; a null point puts the
                    // shoulder at the origin.
                    attachmentPoint = (attachmentPoint != null) ? attachmentPoint.scale(attachPointScale) : PointUV.ORIGIN_UV;
                    LineUV shoulder = new LineUV(attachmentPoint, attachmentPoint.offset(shoulderLength, 0));
                    drawFigure(graphics, shoulderPtLength, shoulder);
                }

                //Rotate image returned if rotation is non-zero (finish annotation case used to rotate its text)
                if (!AngleUV.ZERO.Equals(rotationAngle) && rtfToMetafile != null)
                {
                    // Uses the RtfToMetafile from this annotation's last rich-text draw; rotation
                    // is skipped when this annotation drew no rich text.
                    Point textSize = rtfToMetafile.getSize(metafile, true);
                    textSize = new Point((int)(textSize.x * PIXEL_TO_POINT_RATIO), (int)(textSize.y * PIXEL_TO_POINT_RATIO));
                    PointUV textCenter = new PointUV(textSize.x / 2.0, textSize.y / 2.0);

                    // Rotates the origin about the text centre: it is taken relative to the centre
                    // with v flipped, rotated, then moved back. With centre (50,10), origin (0,0)
                    // and 180 degrees, OCS (-50,10) becomes (50,-10), giving origin (100,20).
                    PointUV OCS = new PointUV(origin.x - textCenter.u, textCenter.v - origin.y);
                    TransformUV rotateTransform = TransformUV.newRotation(rotationAngle);
                    PointUV shiftedOCS = rotateTransform.transform(OCS);
                    origin = new Point((int)(textCenter.u + shiftedOCS.u), (int)(textCenter.v - shiftedOCS.v));
                }

                // The pen that was current before drawing is put back.
                graphics.setPen(currentPen);
                displayedAnnotation = null;
                return new PositionedBitmap(metafile, origin);
            }
            catch (com.ms.wfc.core.WFCException wfce)
            {
                com.renvonix.utils.ApplicationContext.report(wfce);
                displayedAnnotation = null;
                return new PositionedBitmap(null, new Point(0, 0));
            }
		}
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.setIs3DMode"]/*' />
        [JavaFlags(8)]
        public static void setIs3DMode(bool is3DMode)
		{
            AnnotationRasterizer.is3DMode = is3DMode;
		}

        [JavaFlags(8)]
        private static com.ms.wfc.ui.Metafile createMetafile(ExtentUV extents)
		{
            // Extents in millimetres become hundredths of a millimetre; (0,0)-(20,5) at scale 1
            // gives the rectangle (0,-500,2000,500).
            ExtentUV pixels = extents.scale(100.0 * scaleFactor);
			
            double xExtent = pixels.getWidth();
            double yExtent = pixels.getHeight();
			
            Rectangle frameRect = new Rectangle(
                (int)pixels.lower.u,
                (int)(-pixels.upper.v),
                (int)xExtent,
                (int)yExtent);

            com.ms.wfc.ui.Metafile mf = new com.ms.wfc.ui.Metafile(frameRect);
			
            return mf;
		}

        [JavaFlags(8)]
        private static void drawFigure(com.ms.wfc.ui.Graphics graphics, double scale, FigureUV figure)
		{
			if (figure != null)
			{
                graphics.setCoordinateSystem(2);

                // Vertex data holds three floats per vertex; the third is skipped. Face data is a
                // run of counts, each followed by that many vertex indices.
                float[] data = figure.getVertexData().get();
                int[] intData = figure.getFaceData().get();

                Point[] points = new Point[figure.getVertexCount()];

                for (int i = 0, j = 0; i < points.Length; i++)
                {
                    double x = data[j++] * scale;
                    double y = data[j++] * scale;
                    j++;

                    // Adding 0.5 before the cast rounds positive coordinates to the nearest unit.
                    points[i] = new Point((int)(x + 0.5), (int)(y + 0.5));
                }

                for (int j = 0; j < intData.Length; )
                {
                    int count = intData[j++];

                    if (count > 0)
                    {
                        Point[] linePoints = new Point[count];

                        for (int k = 0; k < linePoints.Length; k++)
                            linePoints[k] = points[intData[j++]];

                        graphics.drawLines(linePoints);
                    }
                }
			}
		}

        [JavaFlags(8)]
        private static void drawText(com.ms.wfc.ui.Graphics graphics, Sequence textObjects, Color textColor, bool forceTextColor, bool flipTextRequired, bool useFontScaleFactor)
		{
			if (textObjects != null)
			{
				graphics.setOpaque(false);
				graphics.setTextColor(textColor);
                graphics.setCoordinateSystem(2);//2 is the proper value for Cad stuff

                Sequence rtfList = new Array();
                Sequence textList = new Array();

                com.fenvovio.jgl.ForwardIterator it = textObjects.start();

                // Empty strings are dropped; strings starting with an RTF header go straight to
                // the RTF list, and all others are queued for conversion.
                while (!it.atEnd())
                {
                    Text textObject = (Text)it.get();
                    string content = textObject.getString();

                    if (!content.Equals(""))
                    {
                        if (content.StartsWith(@"{\rtf"))
                            rtfList.add(textObject);
                        else
                            textList.add(textObject);
                    }

                    it.advance();
                }

                com.fenvovio.jgl.ForwardIterator it2 = textList.start();

                while (!it2.atEnd())
                {
                    Text textObject = (Text)it2.get();

                    TextBundle bundle = textObject.getBundle();
                    string rtf = RichTextHelper.simpleMakeRichText(textObject.getString(), bundle.getFormat(), bundle.getFont());

                    // Converted plain text is appended after the original RTF items, so those are
                    // drawn first, and it keeps the anchor point and bundle of its source.
                    rtfList.add(new Text(textObject.getAnchorPoint(), bundle, rtf));

                    it2.advance();
                }

                com.fenvovio.jgl.ForwardIterator it3 = rtfList.start();

                while (!it3.atEnd())
                {
                    Text textObject = (Text)it3.get();

                    double xScale = POINTS_TO_HIMETRIC * scaleFactor;
                    double yScale = POINTS_TO_HIMETRIC * scaleFactor;
                    ExtentUV extent = textObject.getExtents();
                    PointUV lower = extent.lower;
                    PointUV upper = extent.upper;
                    lower = new PointUV(lower.u * xScale, lower.v * yScale);
                    upper = new PointUV(upper.u * xScale, upper.v * yScale);

                    extent = new ExtentUV(lower, upper);
                    if (!extent.isEmpty())
                    {
                        // The item is placed at its left edge and top edge in hundredths of a
                        // millimetre, rounded by adding 0.5.
                        Point location = new Point((int)(extent.lower.u + 0.5), (int)(extent.upper.v + 0.5));

                        // A fresh converter is made per drawn item, so the static field keeps the
                        // last one; getPositionedImage later measures rotated text with it.
                        rtfToMetafile = new RtfToMetafile();
                        // Text color is overridden only when forceTextColor is set; otherwise null
                        // is passed.
                        rtfToMetafile.rtfToGraphics(textObject.getString(), graphics, (float)(scaleFactor), location, forceTextColor ? textColor : null, flipTextRequired, useFontScaleFactor);
                    }

                    it3.advance();
                }
			}
		}

        [JavaFlags(8)]
        public static void drawCross(com.ms.wfc.ui.Graphics graphics, Point location, bool isText)
		{
			// Draws a red marker: a horizontal arm of 2504 units to the right and a vertical arm
			// of the same length, upward in y for text and downward otherwise.
			graphics.setPen(new Pen(Color.RED));
			graphics.drawLine(location, new Point(location.x + 2504, location.y));
            if (isText) graphics.drawLine(location, new Point(location.x, location.y - 2504));
            else graphics.drawLine(location, new Point(location.x, location.y + 2504));
		}
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.getCharacterPositions"]/*' />
        [JavaFlags(8)]
        private static int[] getCharacterPositions(com.ms.wfc.ui.Graphics graphics, String string_Renamed, Font tempFont)
		{
			int hDCmem = Gdi32.CreateCompatibleDC(graphics.getHandle());
			if (hDCmem == 0)
			{
				// A failed memory DC creation is reported with the last Win32 error code.
				throw new Win32Exception(DllLib.getLastWin32Error());
			}
			com.ms.wfc.ui.Graphics graphicsmem = new com.ms.wfc.ui.Graphics(hDCmem);
			graphicsmem.setFont(tempFont);
			graphicsmem.getTextSize(" ");
			Gdi32.SetTextAlign(graphicsmem.getHandle(), TA_BASELINE);
			int charCount = string_Renamed.Length;
			// Global buffer of one 4-byte int per character, zeroed before GetCharacterPlacement
			// fills in the advance widths.
			int lpDx = DllLib.allocHGlobal(4 * charCount);

			for (int i = 0;i < charCount; i++)
			{
				DllLib.write4(lpDx, i * 4, 0);
			}
			GCP_RESULTS results = new GCP_RESULTS();
			results.lpDx = lpDx;
			results.nGlyphs = charCount;
			Gdi32.GetCharacterPlacement(graphicsmem.getHandle(), string_Renamed, charCount, 0, results, GCP_USEKERNING);
			int[] positions = new int[charCount];

            width = 0;
			for (int i = 0; i < charCount; i++)
			{
				int position = DllLib.read4(lpDx, i * 4);
				positions[i] = position;
                width = width + position;
			}

            calculateABCValues(graphicsmem, string_Renamed);
            // Example: advances 10, 12 and 9 sum to 31; with leading 1 and trailing 2, width
            // becomes 28.
            width = width - leading - trailing;

            // The memory DC and the global buffer are released only after width has been computed.
            Gdi32.DeleteDC(hDCmem);
			if (lpDx != 0)
			{
				DllLib.freeHGlobal(lpDx);
			}
			return positions;
		}
		
		/// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.getPositionedOrigin"]/*' />
        [JavaFlags(8)]
        private static Point getPositionedOrigin(ExtentUV extents)
		{
            // Same conversion as in the Annotation overload: millimetres times scale times 2.8346
            // give points, then the left and top edges are negated and rounded.
            ExtentUV points = extents.scale(scaleFactor * MM_TO_POINT_RATIO);
            return new Point(-(int)java.lang.Math.round(points.lower.u), (int)java.lang.Math.round(points.upper.v));
		}

        [JavaFlags(8)]
        public static void calculateABCValues(com.ms.wfc.ui.Graphics graphics, String text)
        {
            // leading takes the A width (space before the glyph) of the first character and
            // trailing the C width (space after the glyph) of the last. If either GDI call fails,
            // the static keeps its value from an earlier call.
            ABC abc = new ABC();
            if (!Gdi32.GetCharABCWidths(graphics.getHandle(), text[0], text[0], abc))
            {
                return;
            }

            leading = abc.abcA * 1;

            int index = text.Length - 1;
            if (!Gdi32.GetCharABCWidths(graphics.getHandle(), text[index], text[index], abc))
            {
                return;
            }

            trailing = abc.abcC * 1;
        }
        
        /// <include file='doc\AnnotationRasterizer.uex' path='docs/doc[@for="AnnotationRasterizer.AnnotationRasterizer"]/*' />
        [JavaFlags(0)]
        public AnnotationRasterizer()
		{
        }
	}
}
