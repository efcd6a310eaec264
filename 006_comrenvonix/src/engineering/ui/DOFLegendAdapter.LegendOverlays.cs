/*
 * Overlay pieces for the degree-of-freedom legend: a filled box drawn from its source figure with
 * a solid pen, and a text label placed at a UV position. The label's font comes from a TextBundle
 * with a default FontDescription, resolved through the canvas. setPosition must be called before
 * getPosition, since position starts null.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.ui.directX;

namespace com.renvonix.engineering.ui
{
	public partial class DOFLegendAdapter
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
		private class DOFLegendBoxAdapter : FigureOverlayAdapter
		{
			private DOFLegendAdapter legend;

			public DOFLegendBoxAdapter(DOFLegendAdapter legend, GeometryCanvas canvas, FigureUV figure) : base(canvas, figure)
			{
				this.legend = legend;
				// Solid pen and filled drawing are fixed at construction for every legend box.
				this.setPenStyle(PenStyle.SOLID_PEN);
				setDrawFilled(true);
			}
			
			public override FigureUV getFigure()
			{
				// The source passed at construction is the figure itself.
				return (FigureUV) base.getSource();
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
		private partial class DOFLegendTextAdapter : TextOverlayAdapter
		{
			private TextBundle textBundle;
			private PointUV position;

			private DOFLegendAdapter legend;

			public override Font getFont()
			{
				Font font = null;
				try
				{
					// Resolves the bundle's font description to a canvas font.
					font = getCanvas().getFont(textBundle.getFont());
					// Asks for the handle inside the try, so a font failure is logged here and not
					// raised to the caller.
					font.getHandle();
				}
				catch (System.Exception exception)
				{
					java.lang.System.@out.println("Exception in DOFLegendOverlayAdapter.getFont () - " + exception.Message);
					ApplicationContext.logException(exception);
				}
				// Null if the canvas lookup failed; if only getHandle failed, the font object is
				// still returned.
				return font;
			}
			
			public override int getFormat()
			{
				return textBundle.getFormat();
			}
			
			public override Point getPosition()
			{
				// Converts the UV position to integer screen coordinates; a null position makes
				// this throw.
				return new Point(com.ms.vjsharp.util.Utilities.doubleToInt(position.u), com.ms.vjsharp.util.Utilities.doubleToInt(position.v));
			}
			
			
			virtual public void setPosition(PointUV position)
			{
				this.position = position;
			}
			
			public DOFLegendTextAdapter(DOFLegendAdapter legend, GeometryCanvas canvas, System.String text) : base(canvas, text)
			{
				this.legend = legend;
				// Each label starts with its own bundle built from a default font description.
				textBundle = new TextBundle(new FontDescription());
			}
		}

	}
}
