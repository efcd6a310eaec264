/*
 * Paints a 2D wireframe figure and a list of text objects inside a bordered panel, and offers
 * static helpers that trace or fill a FigureUV on any Graphics. Content arrives through setFigure,
 * setTexts or setAnnotation, and each of these invalidates the control so that onPaint redraws it.
 * onPaint switches to HIMETRIC, derives a scale and an origin from the control size and the two
 * offsets, then draws the texts first and the figure over them. Control ID calls are delegated to
 * a LocalizableControlAggregate built over this control.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Microsoft.VisualBasic;

namespace com.renvonix.ui
{
	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
	public class FigureBox : Panel, ILocalizableControl
	{
        /// <summary>
        /// Horizontal origin shift in half-widths of the control: 0 centres the origin, 1 moves it
        /// to the right edge, -1 to the left edge.
        /// </summary>
        [JavaFlags(0)]
		public double xOffset = 0;
        /// <summary>
        /// Vertical origin shift in half-heights, with positive values moving it up: 1 puts the
        /// origin at the top edge, -1 at the bottom.
        /// </summary>
        [JavaFlags(0)]
		public double yOffset = 0;
		private readonly LocalizableControlAggregate aggregate;
		private FigureUV figure;
		/// <summary>
		/// Starts as an empty sequence; setTexts may replace it with null, and onPaint then skips
		/// the text pass.
		/// </summary>
		private Sequence texts = new com.fenvovio.jgl.Array();
		public FigureBox() : base()
		{
			aggregate = new LocalizableControlAggregate(this);
			setBorderStyle(BorderStyle.FIXED_SINGLE);
		}
		public static void drawFigure(Graphics graphics, FigureUV figure, Point offset, double xScale, double yScale)
		{
			// Vertex data is read with a stride of three floats; only the first two become x and
			// y, and the extra increment skips the third. Face data is a run of records, each a
			// count followed by that many vertex indices.
			float[] vertexData = figure.getVertexData().get();
			int[] faceData = figure.getFaceData().get();
			Point[] vertexPoints = new Point[figure.getVertexCount()];
			int i = 0;
			for (int v = 0; v < vertexPoints.Length; v++)
			{
				double x = vertexData[i++] * xScale;
				double y = vertexData[i++] * yScale;
                {
                    i++;
					vertexPoints[v] = new Point(Utilities.doubleToInt(x) +
						offset.x, Utilities.doubleToInt(y) + offset.y);
				}
			}
			for (int f = 0; f < faceData.Length; )
			{
				int l = faceData[f++];
				if (l > 0)
				{
					Point[] linePoints = new Point[l];
					for (int p = 0; p < linePoints.Length; p++)
					{
						linePoints[p] = vertexPoints[faceData[f++]];
					}
					// Each face is drawn as an open polyline through its vertices; a count of zero
					// or less consumes only the count itself.
					graphics.drawLines(linePoints);
				}
			}
		}
		public static void drawFillColor(DrawItemEvent @event, Color fillColor)
		{
			Region region = Region.createRectangular(@event.rect);
			Brush brush = new Brush(fillColor);
			@event.graphics.fill(region, brush);
		}
		public static void drawFilledFigure(Graphics graphics, FigureUV figure, Point offset, double xScale, double yScale)
		{
			float[] vertexData = figure.getVertexData().get();
			int[] faceData = figure.getFaceData().get();
			Point[] vertexPoints = new Point[figure.getVertexCount()];
			int i = 0;
			for (int v = 0; v < vertexPoints.Length; v++)
			{
				double x = vertexData[i++] * xScale;
				double y = vertexData[i++] * yScale;
                {
                    i++;
					vertexPoints[v] = new Point(Utilities.doubleToInt(x) +
						offset.x, Utilities.doubleToInt(y) + offset.y);
				}
			}
			// The fill colour is taken from the current pen, so callers pick it by setting the pen
			// before calling.
			Brush brush = new Brush(graphics.getPen().getColor());
			for (int f = 0; f < faceData.Length; )
			{
				int l = faceData[f++];
				if (l > 0)
				{
					Point[] linePoints = new Point[l];
					for (int p = 0; p < linePoints.Length; p++)
					{
						linePoints[p] = vertexPoints[faceData[f++]];
					}
					Region region = Region.createPolygonal(linePoints);
					graphics.fill(region, brush);
					// Each face gets its own polygonal region, which is disposed once it has been
					// filled.
					region.dispose();
				}
			}
		}
		public virtual int getAttributes()
		{
			 return 2;
		}
		public virtual string getControlID()
		{
			 return aggregate.getControlID();
		}
		public virtual void setBackgroundPainter(PaintEventHandler handler)
		{
		}
		public virtual void setControlID(string controlID)
		{
			aggregate.setControlID(controlID);
		}
		public virtual FigureUV getFigure()
		{
			 return figure;
		}
		public virtual void setFigure(FigureUV figure)
		{
			this.figure = figure;
			invalidate();
		}
		public virtual void setTexts(Sequence texts)
		{
			this.texts = texts;
			invalidate();
		}
		public virtual void setOffset(double xOffset, double yOffset)
		{
			// Unlike the other setters this does not invalidate, so a new offset only shows at the
			// next repaint.
			this.xOffset = xOffset;
			this.yOffset = yOffset;
		}
		public virtual void setAnnotation(Annotation annotation)
		{
			figure = annotation.getFigure().copy();
			// The y flip is applied to the result of copy(), and onPaint then draws with a
			// negative y scale as well.
			figure.applyTransform(TransformUV.newScale(1.0, -1.0));
			texts = annotation.getTextObjects();
			this.invalidate();
		}
		[JavaFlags(4)]
		public override void onPaint(PaintEvent @event)
		{
			base.onPaint(@event);
			Graphics graphics = @event.graphics;
			graphics.setCoordinateSystem(CoordinateSystem.HIMETRIC);
			// Conversion factor from figure units to HIMETRIC logical units: the logical height of
			// 1 divided by 72.
			double meshScale = graphics.getLogicalSizeY(1f) / 72;
			// Example: with both offsets 0 on a 200x100 control the origin is device point (100,
			// 50); with xOffset 1 it moves to (200, 50).
			Point meshOffset = graphics.getLogicalPoint(new Point(Utilities.doubleToInt(0.5 * (1 + xOffset) * getSize().x),
				 Utilities.doubleToInt(0.5 * (1 - yOffset) * getSize().y)));
            if (texts != null)
            {
                drawText(graphics, meshOffset, meshScale);
            }
			if (figure != null)
			{
                // The negative y scale makes figure y grow upward on screen.
                drawFigure(graphics, figure, meshOffset, meshScale, -meshScale);
			}
		}
		private void drawText(Graphics graphics, Point meshOffset, double meshScale)
		{
			ForwardIterator it = texts.start();
			while (!it.atEnd())
			{
				Text text = (Text)it.get();
				string val = text.getString();
				// Text anchors are scaled by the same factor, but their v is added without the
				// negation that the figure gets.
				PointUV anchorPoint = text.getAnchorPoint().scale(meshScale);
				Point textPointUV = new Point();
				com.ms.wfc.ui.Font originalFont = graphics.getFont();
				com.ms.wfc.ui.Font textFont = text.getBundle().getFont().getFont();
				graphics.setFont(textFont);
				textPointUV.x = Utilities.doubleToInt(anchorPoint.u) + meshOffset.x;
				textPointUV.y = Utilities.doubleToInt(anchorPoint.v) + meshOffset.y;
				Point size = graphics.getTextSize(val);
				// RIGHT shifts the text left by its full width and CENTER by half its width; any
				// other format draws from the anchor.
				if (text.getBundle().getFormat() == com.renvonix.utils.TextBundle.RIGHT)
				{
					textPointUV.x = textPointUV.x - size.x;
				}
				if (text.getBundle().getFormat() == com.renvonix.utils.TextBundle.CENTER)
				{
					textPointUV.x = textPointUV.x - size.x / 2;
				}
				// The text is moved down by half its height.
				textPointUV.y = textPointUV.y + size.y / 2;
				graphics.drawString(val, textPointUV);
				// The original font is restored for each text, and the font obtained from the
				// text's bundle is disposed after use.
				graphics.setFont(originalFont);
                textFont.dispose();
                it.advance();
			}
		}
        [JavaFlags(41)]
		public  new  class ClassInfo : com.ms.wfc.ui.Control.ClassInfo
		{
			public ClassInfo()
			{
			}
		}
		
	}
}
