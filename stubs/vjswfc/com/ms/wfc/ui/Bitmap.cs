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

		/// <summary>The System.Drawing bitmap; a transparent one that has a graphics has what that graphics drew since
		/// also keyed out, as WFC leaves the transparent colour out whenever the bitmap is drawn.</summary>
		public override System.Drawing.Image toSystem()
		{
			if (key != null && graphics != null)
			{
				keyOut();
			}
			return value;
		}

		/// <summary>The graphics that draws on this bitmap, the same one until its user disposes it.</summary>
		public virtual Graphics getGraphics()
		{
			if (graphics == null || graphics.disposed)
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

		/// <summary>The colour left out while the bitmap is transparent.</summary>
		private System.Drawing.Color? key;

		/// <summary>Draw with the transparent color (set, else the bottom-left pixel's) left out.</summary>
		public virtual void setTransparent(bool value)
		{
			transparent = value;
			key = null;
			if (value)
			{
				key = transparentColor != null ? transparentColor.toSystem() : this.value.GetPixel(0, this.value.Height - 1);
				keyOut();
			}
		}

		/// <summary>
		/// Makes the pixels of the key colour transparent in the bitmap's own memory. System.Drawing's MakeTransparent
		/// puts a keyed copy in the bitmap's place and frees the pixels on which the bitmap's graphics (getGraphics)
		/// goes on drawing, which corrupts the native heap; only a bitmap without alpha, which has to change its
		/// format, takes that copy.
		/// </summary>
		private void keyOut()
		{
			if (!System.Drawing.Image.IsAlphaPixelFormat(value.PixelFormat))
			{
				value.MakeTransparent(key.Value);
				return;
			}
			System.Drawing.Imaging.BitmapData data = value.LockBits(new System.Drawing.Rectangle(0, 0, value.Width, value.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			try
			{
				int[] pixels = new int[data.Stride / 4 * data.Height];
				System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
				int rgb = key.Value.ToArgb() & 0xFFFFFF;
				for (int i = 0; i < pixels.Length; i++)
				{
					if ((pixels[i] & 0xFFFFFF) == rgb)
					{
						pixels[i] = 0;
					}
				}
				System.Runtime.InteropServices.Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
			}
			finally
			{
				value.UnlockBits(data);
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
				key = color.toSystem();
				keyOut();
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
