// Stand-in for WFC (com.ms.wfc.ui), written for this project: a bitmap over System.Drawing.Bitmap.
namespace com.ms.wfc.ui
{
	public class Bitmap : Image
	{
		private readonly System.Drawing.Bitmap value;

		private Graphics graphics;

		public Bitmap(System.Drawing.Bitmap value)
		{
			this.value = value;
		}

		/// <summary>A blank bitmap; like a Win32 bitmap, it is at least 1 by 1 pixel.</summary>
		public Bitmap(int width, int height)
		{
			value = new System.Drawing.Bitmap(System.Math.Max(1, width), System.Math.Max(1, height));
		}

		/// <summary>A blank bitmap for drawing on <paramref name="compatible"/>'s device.</summary>
		public Bitmap(int width, int height, Graphics compatible)
		{
			value = new System.Drawing.Bitmap(System.Math.Max(1, width), System.Math.Max(1, height), compatible.toSystem());
		}

		/// <summary>A bitmap of the given planes and bits per pixel from <paramref name="bits"/>; only blank ones
		/// (null bits) are asked for, and they are kept in full colour so that they can be drawn into.</summary>
		public Bitmap(int width, int height, int planes, int bitsPerPixel, short[] bits) : this(width, height)
		{
		}

		public Bitmap(string fileName)
		{
			value = new System.Drawing.Bitmap(fileName);
		}

		public override System.Drawing.Image toSystem()
		{
			return value;
		}

		/// <summary>The graphics that draws on this bitmap.</summary>
		public virtual Graphics getGraphics()
		{
			if (graphics == null)
			{
				graphics = new Graphics(value);
			}
			return graphics;
		}

		public override void dispose()
		{
			if (graphics != null)
			{
				graphics.dispose();
				graphics = null;
			}
			value.Dispose();
		}

		/// <summary>Reads a bitmap from the rest of a stream of image file bytes.</summary>
		public Bitmap(global::com.ms.wfc.io.IDataStream stream) : this(new System.Drawing.Bitmap(global::com.ms.wfc.io.DataStream.toSystemStream(stream)))
		{
		}

		private bool transparent;

		private Color transparentColor;

		/// <summary>Draw with the transparent color (set, else the bottom-left pixel's) left out.</summary>
		public virtual void setTransparent(bool value)
		{
			transparent = value;
			if (value)
			{
				this.value.MakeTransparent(transparentColor != null ? transparentColor.toSystem() : this.value.GetPixel(0, this.value.Height - 1));
			}
		}

		public virtual bool getTransparent()
		{
			return transparent;
		}

		public virtual void setTransparentColor(Color color)
		{
			transparentColor = color;
			if (transparent)
			{
				value.MakeTransparent(color.toSystem());
			}
		}

		public virtual Color getTransparentColor()
		{
			return transparentColor ?? new Color(value.GetPixel(0, value.Height - 1));
		}

		/// <summary>Writes the bitmap as a .bmp file.</summary>
		public virtual void save(string fileName)
		{
			value.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
		}

		public virtual Color getPixel(int x, int y)
		{
			return new Color(value.GetPixel(x, y));
		}

		public virtual void setPixel(int x, int y, Color color)
		{
			if (graphics != null)
			{
				graphics.toSystem().Flush();
			}
			value.SetPixel(x, y, color.toSystem());
		}

	}
}
