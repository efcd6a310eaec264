/*
 * Builds a new bitmap holding a source bitmap turned by an angle. The constructor sizes the new
 * bitmap to the box that encloses the turned source, using getWidth and getHeight. The static
 * rotate then clears that bitmap to the source's transparent color, when the source has one, and
 * has the shared GdiPlusContext draw the turned image into it. shearY shifts the pixel columns of
 * one bitmap into another, and save writes a bitmap to a named file.
 */
namespace com.renvonix.ui
{
	
	using AngleUV = com.renvonix.geometry.AngleUV;
	using Color = com.ms.wfc.ui.Color;
	using Graphics = com.ms.wfc.ui.Graphics;
	using Point = com.ms.wfc.ui.Point;
	using java.lang;
	using GdiPlusContext = com.renvonix.utils.GdiPlusContext;
	using System;
	
	public class RotatedBitmap:com.ms.wfc.ui.Bitmap
	{
		/// <summary>
		/// Set in the constructor before rotate runs, because rotate reads it.
		/// </summary>
		private bool antiAlias;

    	/// <summary>
    	/// Same as the three-argument constructor with antiAlias set to true.
    	/// </summary>
    	public RotatedBitmap(com.ms.wfc.ui.Bitmap source, com.renvonix.geometry.AngleUV angle):this(source, angle, true)
		{
			return ;
		}
		
		/// <summary>
		/// The base bitmap is created at the rotated size before the body runs, so rotate draws
		/// into a canvas already big enough for the turned source.
		/// </summary>
		public RotatedBitmap(com.ms.wfc.ui.Bitmap source, com.renvonix.geometry.AngleUV angle, bool antiAlias):base(getWidth(source.getSize(), angle), getHeight(source.getSize(), angle), source.getGraphics())
		{
			RotatedBitmap _this = this;
			
			this.antiAlias = antiAlias;
			_this.rotate(source, angle);
			return ;
		}
		
		private void  rotate(com.ms.wfc.ui.Bitmap source, com.renvonix.geometry.AngleUV angle)
		{
			rotate(this, source, angle, antiAlias);
		}
		/// <summary>
		/// QUADRANT_I and QUADRANT_III keep the height and QUADRANT_II and QUADRANT_IV take the
		/// width. Any other angle gives |h·cos| + |w·sin|: for a 100×50 size at 30 degrees that is
		/// 50·0.866 + 100·0.5 = 93.3, stored as 93.
		/// </summary>
		public static int getHeight(com.ms.wfc.ui.Point size, com.renvonix.geometry.AngleUV angle)
		{
			double radians;
			int targetHeight;
			
			if (angle.Equals(AngleUV.QUADRANT_I) || angle.Equals(AngleUV.QUADRANT_III))
			{
				targetHeight = size.y;
			}
			else if (angle.Equals(AngleUV.QUADRANT_IV) || angle.Equals(AngleUV.QUADRANT_II))
			{
				targetHeight = size.x;
			}
			else
			{
				radians = angle.getRadians();
				targetHeight = com.ms.vjsharp.util.Utilities.doubleToInt(java.lang.Math.abs(size.y * java.lang.Math.cos(radians)) + java.lang.Math.abs(size.x * java.lang.Math.sin(radians)));
			}
			
			return targetHeight;
		}
		/// <summary>
		/// Mirror of getHeight with x and y swapped; the same 100×50 size at 30 degrees gives
		/// 100·0.866 + 50·0.5 = 111.6, stored as 111.
		/// </summary>
		public static int getWidth(com.ms.wfc.ui.Point size, com.renvonix.geometry.AngleUV angle)
		{
			double radians;
			int targetWidth;
			
			if (angle.Equals(AngleUV.QUADRANT_I) || angle.Equals(AngleUV.QUADRANT_III))
			{
				targetWidth = size.x;
			}
			else if (angle.Equals(AngleUV.QUADRANT_II) || angle.Equals(AngleUV.QUADRANT_IV))
			{
				targetWidth = size.y;
			}
			else
			{
				radians = angle.getRadians();
				targetWidth = com.ms.vjsharp.util.Utilities.doubleToInt(java.lang.Math.abs(size.x * java.lang.Math.cos(radians)) + java.lang.Math.abs(size.y * java.lang.Math.sin(radians)));
			}
			
			return targetWidth;
		}
		private static void  rotate(com.ms.wfc.ui.Bitmap target, com.ms.wfc.ui.Bitmap source, com.renvonix.geometry.AngleUV angle, bool antiAlias)
		{
			Graphics targetGraphics;
			Point targetSize;
			// initialize area of target bitmap to background/transparent color
			targetGraphics = target.getGraphics();

			targetSize = target.getSize();
			// Only a transparent source makes the target transparent; the corners the turned image
			// does not cover are filled with the source's transparent color so they show through.
			if (source.getTransparent())
			{
				target.setTransparent(true);
				target.setTransparentColor(source.getTransparentColor());
				targetGraphics.setBackColor(source.getTransparentColor());
				targetGraphics.clearRect(0, 0, target.getSize().x, target.getSize().y);
			}

			Point sourceSize = source.getSize();
			Graphics sourceGraphics = source.getGraphics();

			// The target is drawn through its Graphics handle while the source is passed by its
			// bitmap handle, with 0 and half the source height as the two coordinate arguments and
			// the angle in degrees.
			GdiPlusContext.getSingleton().rotateImage(
				targetGraphics.getHandle(), source.getHandle(), 0, source.getSize().y / 2, angle.getDegrees());
		}
		
		/// <summary>
		/// Each source column moves down by its index plus one half, times |sin(radians)|; the
		/// index is counted from the right edge when radians is not positive. With antiAlias, each
		/// written pixel is mixed with the pixel above it by the fractional part of that shift.
		/// </summary>
		private static void  shearY(com.ms.wfc.ui.Bitmap target, com.ms.wfc.ui.Bitmap source, double radians, bool antiAlias)
		{
			double delta = java.lang.Math.abs(java.lang.Math.sin(radians));
			// col widths/height of target bitmap
			int maxColWidth = source.getSize().x - 1;
			int maxColHeight = source.getSize().y - 1;
			Graphics targetGraphics = target.getGraphics();
			Graphics sourceGraphics = source.getGraphics();
			// Centers the sheared columns vertically: half the column height and half the widest
			// column's shift are taken off half the target height.
			int initOffset = com.ms.vjsharp.util.Utilities.doubleToInt(-(maxColWidth / 2d) * delta - maxColHeight / 2d + target.getSize().y / 2d);
			for (int i = 0; i < maxColWidth; i++)
			{
				// length of col i that is rotated
				double x;
				if (radians > 0)
				{
					x = (i + .5) * delta;
				}
				else
				{
					x = ((maxColWidth - i) + .5) * delta;
				}
				// center
				int floorH = com.ms.vjsharp.util.Utilities.doubleToInt(x);
				double deltaH = x - floorH;
				double antiDeltaH = 1 - deltaH;
				Color firstColor = sourceGraphics.getPixel(i, 0);
				int firstRed = firstColor.getRed();
				int firstGreen = firstColor.getGreen();
				int firstBlue = firstColor.getBlue();
				for (int j = 0; j < maxColHeight; j++)
				{
					if (antiAlias)
					{
						Color color = sourceGraphics.getPixel(i, j);
						int red = color.getRed();
						int green = color.getGreen();
						int blue = color.getBlue();
						// Each channel is cast to sbyte and masked with 0xFF, which keeps its low
						// eight bits in the range 0 to 255.
						targetGraphics.setPixel(i, floorH + j + initOffset, new com.ms.wfc.ui.Color((sbyte)(com.ms.vjsharp.util.Utilities.doubleToInt(deltaH * firstRed + antiDeltaH * red)) & 0xFF, (sbyte)(com.ms.vjsharp.util.Utilities.doubleToInt(deltaH * firstGreen + antiDeltaH * green)) & 0xFF, (sbyte)(com.ms.vjsharp.util.Utilities.doubleToInt(deltaH * firstBlue + antiDeltaH * blue)) & 0xFF));
						// workaround since getPixel currently returns a reference to bitmaps que and
						// not the actual color
						firstRed = red;
						firstGreen = green;
						firstBlue = blue;
					}
					else
					{
						targetGraphics.setPixel(i, j + floorH + initOffset, sourceGraphics.getPixel(i, j));
					}
				}
				// The last carried color is written one row past the column's final copied pixel.
				targetGraphics.setPixel(i, floorH + maxColHeight + initOffset, new com.ms.wfc.ui.Color(firstRed, firstGreen, firstBlue));
			}
		}
		private static void  save(com.ms.wfc.ui.Bitmap bitmap, string filename)
		{
			com.ms.wfc.io.File sourceFile = new com.ms.wfc.io.File(filename, 4);
			bitmap.save(sourceFile);
			sourceFile.close();
		}
	}
}
