// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>
	/// A WFC metafile: a picture recorded by drawing into its Graphics. libgdiplus (Mono) cannot record
	/// enhanced metafiles, so this one records into a 32-bit bitmap of the metafile's frame, whose
	/// size is given in HIMETRIC units (0.01 mm) as in WFC and kept at 96 dots per inch. Windows records
	/// a frame of any size (a metafile holds drawing commands, not pixels): a frame whose side passes
	/// MaxSide pixels at 96 dots per inch is kept at the fewer dots per inch that bring it to MaxSide.
	/// </summary>
	public class Metafile : Image
	{
		private const double HimetricPerPixel = 2540.0 / 96.0;

		private readonly Rectangle frame;

		private System.Drawing.Bitmap bitmap;

		private System.Drawing.Graphics graphics;

		/// <summary>A picture without a given frame: as in WFC, its size is that of what is drawn into it (text through
		/// Windows.ExtTextOut and images), once something is.</summary>
		public Metafile() : this(new Rectangle(0, 0, (int)(640 * HimetricPerPixel), (int)(480 * HimetricPerPixel)))
		{
			sizedByDrawing = true;
		}

		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Drawing.Graphics, Metafile> drawnInto = new System.Runtime.CompilerServices.ConditionalWeakTable<System.Drawing.Graphics, Metafile>();

		private readonly bool sizedByDrawing;

		private System.Drawing.RectangleF drawn = System.Drawing.RectangleF.Empty;

		private bool hasDrawn;

		/// <summary>Notes that the rectangle (in pixels of the surface) was drawn on <paramref name="graphics"/>; a metafile
		/// drawn into through it takes the rectangle into its size.</summary>
		public static void recordDrawing(System.Drawing.Graphics graphics, System.Drawing.RectangleF pixels)
		{
			Metafile metafile;
			if (drawnInto.TryGetValue(graphics, out metafile))
			{
				metafile.drawn = metafile.hasDrawn ? System.Drawing.RectangleF.Union(metafile.drawn, pixels) : pixels;
				metafile.hasDrawn = true;
			}
		}

		/// <summary>The longest side of the bitmap recorded into, in pixels (no screen is wider).</summary>
		private const int MaxSide = 4096;

		public Metafile(Rectangle frame)
		{
			this.frame = frame;
			double perPixel = System.Math.Max(HimetricPerPixel, System.Math.Max(frame.width, frame.height) / (double)MaxSide);
			bitmap = new System.Drawing.Bitmap(System.Math.Max(1, (int)System.Math.Ceiling(frame.width / perPixel)), System.Math.Max(1, (int)System.Math.Ceiling(frame.height / perPixel)), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			bitmap.SetResolution((float)(2540 / perPixel), (float)(2540 / perPixel));
		}

		public Metafile(Point size) : this(new Rectangle(0, 0, size.x, size.y)) { }

		/// <summary>The metafile that WFC's handle table holds under the handle (an HENHMETAFILE).</summary>
		public Metafile(int handle) : this(((Metafile)global::com.ms.wfc.win32.Windows.fromHandle(handle)).frame)
		{
			bitmap = new System.Drawing.Bitmap(((Metafile)global::com.ms.wfc.win32.Windows.fromHandle(handle)).toSystem());
		}

		public Metafile(string fileName) => bitmap = new System.Drawing.Bitmap(System.Drawing.Image.FromFile(fileName));

		public override System.Drawing.Image toSystem()
		{
			if (graphics != null)
			{
				graphics.Flush();
			}
			return bitmap;
		}

		/// <summary>A Graphics drawing into the picture (the same one on each call).</summary>
		public virtual Graphics getGraphics()
		{
			if (graphics == null)
			{
				graphics = System.Drawing.Graphics.FromImage(bitmap);
				drawnInto.Add(graphics, this);
			}
			return new Graphics(graphics);
		}

		/// <summary>The size in pixels, as an image's: for a metafile without a given frame, the size of what was drawn.</summary>
		public override Point getSize()
		{
			if (sizedByDrawing && hasDrawn)
			{
				return new Point((int)System.Math.Ceiling(drawn.Width), (int)System.Math.Ceiling(drawn.Height));
			}
			return new Point(bitmap.Width, bitmap.Height);
		}

		public virtual Point getRenderedSize() => new Point(bitmap.Width, bitmap.Height);

		/// <summary>The size the picture renders at on the graphics (the stand-in keeps one resolution, so its own size).</summary>
		public virtual Point getRenderedSize(Graphics g) => getRenderedSize();

		public virtual Rectangle getFrame() => frame;

		public virtual int getHandle() => bitmap.GetHbitmap().ToInt32();

		/// <summary>Writes the picture as a PNG file.</summary>
		public virtual void save(string fileName) => toSystem().Save(fileName, System.Drawing.Imaging.ImageFormat.Png);

		public override void dispose()
		{
			if (graphics != null)
			{
				graphics.Dispose();
				graphics = null;
			}
			bitmap.Dispose();
		}
	}
}
