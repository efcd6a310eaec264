/*
 * Keeps an overlay of a figure in screen coordinates on a GeometryCanvas. Subclasses supply the
 * figure through getFigure. The constructor places the overlay in the canvas's figure list or its
 * volatile list, and remove takes it out of that same list. render culls figures that lie off
 * screen, registers the overlay as onscreen, and draws it filled or outlined. isHit tests clicks
 * against the figure with a small tolerance.
 */
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.wfc.ui;
namespace com.renvonix.ui.directX
{
	public abstract partial class FigureOverlayAdapter : OverlayAdapter
	{
		private int penWidth;
		private int penStyle;

		/// <summary>The pen styles of a figure overlay (setPenStyle): dotted, and long dashes.</summary>
		public const int PENSTYLE_DOT = com.ms.wfc.ui.PenStyle.DOT, PENSTYLE_LARGEDASH = com.ms.wfc.ui.PenStyle.DASH;
		/// <summary>True when the overlay sits in the canvas's figure list, false for the volatile list.</summary>
		private bool cached;
		private bool drawFilled;
		
		public FigureOverlayAdapter(GeometryCanvas canvas, object source) : this(canvas, source, true)
		{
		}
		
		public FigureOverlayAdapter(GeometryCanvas canvas, object source, bool cached) : base(canvas, source)
		{
			this.penWidth = 1;
			this.penStyle = 2;
			// This default is replaced at once by the cached argument in the test below.
			this.cached = true;
			this.drawFilled = false;
			// The assignment inside the condition stores the cached flag, and remove relies on it
			// to pick the matching list.
			if ((this.cached = cached) == true)
			{
				canvas.addFigureOverlayAdapter(this);
			}
			else
			{
				canvas.addVolatileOverlayAdapter(this);
			}
		}
		
		public override void  deselect(int priority)
		{
			base.deselect(priority);
			if (getCanvas() != null)
			{
				// Pairs with select, which adds the overlay to the volatile list.
				getCanvas().removeVolatileOverlayAdapter(this);
			}
		}
		
		/// <summary>
		/// The figure this overlay draws and hit-tests, in screen coordinates; null for none.
		/// </summary>
		public abstract FigureUV getFigure();
		
		public virtual bool getDrawFilled()
		{
			return this.drawFilled;
		}
		
		public virtual Bitmap getMesh()
		{
			FigureUV figure = getFigure();
			// With no figure, an empty 2x2 bitmap is returned so callers always get a bitmap.
			return (figure != null)?getCanvas().createFigureBitmap(figure, getColor(), PenStyle.SOLID, penWidth, false):new Bitmap(2, 2);
		}
		
		public virtual int getPenStyle()
		{
			return this.penStyle;
		}
		
		public virtual int getPenWidth()
		{
			return this.penWidth;
		}
		
		public override bool isHit(int x, int y, int priority)
		{
			FigureUV figure = getFigure();
			// A click counts as a hit within 4 pixels of the figure. For example, (10,10) hits a
			// figure passing through (13,10).
			return figure != null && (new PointUV(x, y).isWithinDistance(figure, 4.0));
		}
		
		public override void  remove()
		{
			GeometryCanvas canvas = getCanvas();
			if (canvas == null)
			{
				return ;
			}
			if (this.cached == true)
			{
				canvas.removeFigureOverlayAdapter(this);
			}
			else
			{
				canvas.removeVolatileOverlayAdapter(this);
			}
			base.remove();
		}
		
		public override void  render()
		{
			GeometryCanvas canvas = getCanvas();
			FigureUV figure = getFigure();
			if (figure == null || canvas == null)
			{
				return ;
			}
			ExtentUV screenExtents = canvas.getScreenExtents();
			// The figure is skipped only when it lies off screen and the canvas is printing
			// neither 2D nor 3D. When printing, it is drawn regardless of the screen extents.
			if (!(canvas.isPrinting()) && !(canvas.isPrinting3D()) && !(screenExtents.intersects(figure.getExtents())))
			{
				return ;
			}
			canvas.addOnscreenFigureOverlay(this);
			if (this.drawFilled == true)
			{
				canvas.drawOffscreenFilledFigure(figure, getColor(), false, false);
			}
			else
			{
				canvas.drawOffscreenFigure(figure, getColor(), PenStyle.SOLID, penWidth, false);
			}
		}
		
		public override void  select(int priority, int selectionColor)
		{
			base.select(priority, selectionColor);
			// A selected overlay also sits in the volatile list until deselect removes it.
			getCanvas().addVolatileOverlayAdapter(this);
		}
		
		public virtual void  setDrawFilled(bool drawFilled)
		{
			this.drawFilled = drawFilled;
		}
		
		public virtual void  setPenStyle(int penStyle)
		{
			this.penStyle = penStyle;
		}
		
		public virtual void  setPenWidth(int penWidth)
		{
			// Widths below 1 are clamped to 1. For example, 0 or -3 become 1, while 2 stays 2.
			this.penWidth = (penWidth < 1)?1:penWidth;
		}
	}
}
