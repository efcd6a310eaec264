using System;
using com.ms.wfc.ui;

namespace com.renvonix.BOM.ui
{
	/// <summary>
	/// The 16-slot standard (VGA) colour palette the BOM grid's cell renderers pick their
	/// override and hidden colours from by slot.
	/// </summary>
	public class RendererPalette
	{
		private static readonly int[] RGB =
		{
			0x000000, 0x000080, 0x008000, 0x008080, 0x800000, 0x800080, 0x808000, 0xC0C0C0,
			0x808080, 0x0000FF, 0x00FF00, 0x00FFFF, 0xFF0000, 0xFF00FF, 0xFFFF00, 0xFFFFFF
		};

		public static Color color(int slot)
		{
			int rgb = RGB[slot];
			return new Color(rgb >> 16, (rgb >> 8) & 0xFF, rgb & 0xFF);
		}
	}
}
