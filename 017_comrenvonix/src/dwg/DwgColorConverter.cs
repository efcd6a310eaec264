using System;
using com.renvonix;
using com.renvonix.utils;
namespace com.renvonix.dwg
{
	public partial class DwgColorConverter
	{
		private int[][] colorMap;
		
		private static DwgColorConverter instance;

		public DwgColorConverter()
		{
			colorMap = getColorMap();
		}

		/// <summary>The converter that the entity headers share.</summary>
		public static DwgColorConverter getInstance()
		{
			if (instance == null)
			{
				instance = new DwgColorConverter();
			}
			return instance;
		}

		/// <summary>
		/// The red, green and blue of the 256 AutoCAD colour indexes: 0 black, 1 to 7 red, yellow,
		/// green, cyan, blue, magenta and white, 8 and 9 greys, 10 to 249 twenty-four hues 15
		/// degrees apart in five brightnesses (255, 165, 127, 76, 38), each full then half
		/// saturated, and 250 to 255 greys up to white.
		/// </summary>
		private static int[][] getColorMap()
		{
			int[][] map = new int[256][];
			int[][] basic = { new int[] {0, 0, 0}, new int[] {255, 0, 0}, new int[] {255, 255, 0}, new int[] {0, 255, 0}, new int[] {0, 255, 255}, new int[] {0, 0, 255}, new int[] {255, 0, 255}, new int[] {255, 255, 255}, new int[] {128, 128, 128}, new int[] {192, 192, 192} };
			for (int i = 0; i < 10; i++)
			{
				map[i] = basic[i];
			}
			int[] brightness = { 255, 165, 127, 76, 38 };
			for (int i = 10; i < 250; i++)
			{
				double hue = ((i - 10) / 10) * 15.0;
				double value = brightness[(i % 10) / 2];
				double saturation = (i % 2 == 0) ? 1.0 : 0.5;
				double low = value * (1.0 - saturation);
				double sector = hue / 60.0;
				int region = (int) sector;
				double rising = low + (value - low) * (sector - region);
				double falling = value - (value - low) * (sector - region);
				double[][] rgb = { new double[] {value, rising, low}, new double[] {falling, value, low}, new double[] {low, value, rising}, new double[] {low, falling, value}, new double[] {rising, low, value}, new double[] {value, low, falling} };
				map[i] = new int[] { (int) rgb[region][0], (int) rgb[region][1], (int) rgb[region][2] };
			}
			int[] greys = { 51, 80, 105, 130, 190, 255 };
			for (int i = 250; i < 256; i++)
			{
				map[i] = new int[] { greys[i - 250], greys[i - 250], greys[i - 250] };
			}
			return map;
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
