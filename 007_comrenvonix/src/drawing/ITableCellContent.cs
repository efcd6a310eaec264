/*
 * A cell's content with its text, cached Text and vertical alignment. Its alignment constants are
 * plain literals, not drawn from TextBundle as ITableCell's are.
 */
using System;
namespace com.renvonix.drawing
{
	public interface ITableCellContent
	{
		public static readonly com.renvonix.utils.FontDescription fontDesc;
		public static readonly com.ms.wfc.ui.Color fontColor;
		public const int horzAlignment = 2;
		public const int vertAlignment = 32;
		ITableCellContent copy();
		com.renvonix.engineering.Text getCachedText();
		int getVerticalAlignment();
		String getText();
	}
}
