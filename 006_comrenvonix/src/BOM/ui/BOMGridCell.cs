/*
 * Draws a grid cell's text as one vertically centred line, using the cell's current fore colour,
 * font and alignment, inside the rectangle as narrowed by trimCellRect.
 */
using System;
namespace com.renvonix.BOM.ui
{
	
	public class BOMGridCell:com.renvonix.ui.grid.Cell
	{
		public  override void  drawString(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r)
		{
			
			System.String cellText = this.getText();
			
			// A null text draws nothing at all.
			if (cellText == null)
			{
				return ;
			}
			
			this.trimCellRect(r, true);
			
			g.setTextColor(this.getCurForeColor());
			
			com.ms.wfc.ui.Font f = this.getFont();
			
			com.ms.wfc.win32.Windows.SelectObject(g.getHandle(), f.getHandle(g));
			
			int alignment = this.getTextAlignment();
			
			int flags = com.ms.wfc.ui.ContentAlignment.toTextFormat(alignment) | com.ms.wfc.ui.TextFormat.VERTICALCENTER | com.ms.wfc.ui.TextFormat.SINGLELINE;
			
			g.drawString(cellText, r, flags);
		}

		public override void trimCellRect(com.ms.wfc.ui.Rectangle r, bool text)
		{
			// The caller's rectangle is changed in place, so drawString paints into the narrowed
			// area; the text flag is not used here.
			r.inflate(-4, 1);
		}
	}
}
