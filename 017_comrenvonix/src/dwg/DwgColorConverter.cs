using System;
using com.renvonix;
using com.renvonix.utils;
namespace com.renvonix.dwg
{
	public partial class DwgColorConverter
	{
		private int[][] colorMap;
		
		public DwgColorConverter()
		{
			colorMap = getColorMap();
		}
		
		/// <summary> Convert AutoCAD color to an Renvonix color int.</summary>
		public virtual int getRenvonixColorInt(int autocadColorIndex)
		{
			// Indices outside 0 to 255 map to white; palette white maps to black, for a white
			// background.
			if (autocadColorIndex < 256 && autocadColorIndex >= 0)
			{
				int red = colorMap[autocadColorIndex][0];
				int green = colorMap[autocadColorIndex][1];
				int blue = colorMap[autocadColorIndex][2];
				com.ms.wfc.ui.Color wfcColor = new com.ms.wfc.ui.Color(red, green, blue);
				if (wfcColor.Equals(com.ms.wfc.ui.Color.WHITE))
				{
					wfcColor = com.ms.wfc.ui.Color.BLACK;
				}
				return ColorScheme.convertWFCColorToColorInt(wfcColor);
			}
			else
			{
				return ColorScheme.convertWFCColorToColorInt(com.ms.wfc.ui.Color.WHITE);
			}
		} //end getRenvonixColorInt
		
		/// <summary> Convert Renvonix color int to AutoCAD color</summary>
		public virtual int getAutocadColorIndex(int renvonixColorInt)
		{
			// Converts the integer color to a WFC color, then runs the nearest-index search.
			return getAutocadColorIndex(ColorScheme.convertColorIntToWFCColor(renvonixColorInt));
		}
		
		/// <summary> Convert WFC Color to an AutoCAD color index (best match).</summary>
		public virtual int getAutocadColorIndex(com.ms.wfc.ui.Color color)
		{
			// Black is changed to white before matching, the reverse of the import mapping.
			if (color.Equals(com.ms.wfc.ui.Color.BLACK))
				color = com.ms.wfc.ui.Color.WHITE;
			
			int red = color.getRed();
			int green = color.getGreen();
			int blue = color.getBlue();
			
			// The starting distance is the color's distance from pure white, so a palette entry
			// replaces index 7 only when it is strictly closer than that.
			int distance = System.Math.Abs(255 - red) + System.Math.Abs(255 - green) + System.Math.Abs(255 - blue);
			
			//Start with white as default.
			int colorIndex = 7;
			
			// The match uses Manhattan RGB distance, and on ties the lowest index wins.
			for (int i = 0; i < 256; i++)
			{
				int newDistance = System.Math.Abs(red - colorMap[i][0]) + System.Math.Abs(green - colorMap[i][1]) + System.Math.Abs(blue - colorMap[i][2]);
				if (newDistance < distance)
				{
					colorIndex = i;
					distance = newDistance;
				}
			}
			return colorIndex;
		} //end getAutocadColorIndex
	}
}
