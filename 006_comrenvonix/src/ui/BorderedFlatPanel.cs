/*
 * Adds a paint handler that clears the whole panel and then outlines its edge with the style
 * sheet's dark control pen, putting the previous pen back afterwards.
 */
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	public class BorderedFlatPanel : FlatPanel
	{
		public BorderedFlatPanel()
		{
			addOnPaint(new PaintEventHandler(this, "onBackgroundPaint"));
		}

		private void onBackgroundPaint(object sender, PaintEvent e)
		{
			Pen topLeft = StyleSheet.getSingleton().getStandardPen(StyleSheet.CONTROL_DARK_PEN);
			Graphics graphics = e.graphics;
			int width = getWidth();
			int height = getHeight();
			graphics.clearRect(new Rectangle(0, 0, width, height));
			Pen oldPen = graphics.getPen();
			graphics.setPen(topLeft);
			// Using width-1 and height-1 keeps the lines on the last visible column and row.
			graphics.drawLine(0, height-1, 0, 0);
			graphics.drawLine(0, 0, width-1, 0);
			graphics.drawLine(width-1, 0, width-1, height-1);
			graphics.drawLine(width-1, height-1, 0, height-1);
			graphics.setPen(oldPen);
		}
	}
}
