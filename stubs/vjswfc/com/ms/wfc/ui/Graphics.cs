// Stand-in for WFC (com.ms.wfc.ui), written for this project: drawing over System.Drawing.Graphics, with
// the device-context state (back colour, text colour, pen, brush, font, origin) that WFC keeps.
namespace com.ms.wfc.ui
{
	public class Graphics
	{
		private readonly System.Drawing.Graphics value;

		private Color backColor = Color.WHITE;

		private Color textColor = Color.BLACK;

		private Pen pen = new Pen(Color.BLACK);

		private Brush brush = new Brush(Color.WHITE);

		private Font font = Font.DEFAULT_GUI;

		private bool opaque = true;

		private int originX;

		private int originY;

		private int handle;

		public Graphics(System.Drawing.Graphics value)
		{
			this.value = value;
		}

		/// <summary>The bitmap drawn on, when this graphics draws on one (its pixels can be read).</summary>
		private readonly System.Drawing.Bitmap bitmap;

		public Graphics(System.Drawing.Bitmap bitmap) : this(System.Drawing.Graphics.FromImage(bitmap))
		{
			this.bitmap = bitmap;
		}

		/// <summary>The pixel of the bitmap drawn on (black where there is none).</summary>
		public virtual Color getPixel(int x, int y)
		{
			if (bitmap == null || x < 0 || y < 0 || x >= bitmap.Width || y >= bitmap.Height)
			{
				return Color.BLACK;
			}
			System.Drawing.Color c = bitmap.GetPixel(x, y);
			return new Color(c.R, c.G, c.B);
		}

		/// <summary>The logical point (after the origin and scale) at the device point.</summary>
		public virtual Point getLogicalPoint(Point device)
		{
			System.Drawing.PointF[] p = { new System.Drawing.PointF(device.x, device.y) };
			using (System.Drawing.Drawing2D.Matrix transform = value.Transform)
			{
				transform.Invert();
				transform.TransformPoints(p);
			}
			return new Point((int)System.Math.Round(p[0].X), (int)System.Math.Round(p[0].Y));
		}

		public virtual Region getClip()
		{
			return new Region(value.Clip);
		}

		public virtual void setClip(Region region)
		{
			value.Clip = region.toSystem();
		}

		public virtual void excludeFromClip(int x, int y, int width, int height)
		{
			excludeFromClip(new Rectangle(x, y, width, height));
		}

		public virtual void fill(int x, int y, int width, int height)
		{
			fill(new Rectangle(x, y, width, height), brush);
		}

		public virtual void fill(int x, int y, int width, int height, Brush b)
		{
			fill(new Rectangle(x, y, width, height), b);
		}

		public virtual void drawString(string s, Point p)
		{
			drawString(s, p.x, p.y);
		}

		public virtual void drawString(string s, int x, int y, int format)
		{
			drawString(s, new Rectangle(x, y, 32767, 32767), format);
		}

		public virtual void drawString(string s, int x, int y, int width, int height, int format)
		{
			drawString(s, new Rectangle(x, y, width, height), format);
		}

		public virtual void drawImage(Image image, int x, int y, int width, int height, bool scale)
		{
			drawImage(image, new Rectangle(x, y, width, height), scale);
		}

		public virtual void drawImage(Image image, int x, int y, RasterOp rop)
		{
			drawImage(image, new Point(x, y), rop);
		}

		/// <summary>The ellipse in the rectangle with the current pen, filled with the current brush.</summary>
		public virtual void drawEllipse(int x, int y, int width, int height)
		{
			System.Drawing.Brush b = brush.toSystem();
			if (b != null)
			{
				value.FillEllipse(b, x, y, width, height);
				b.Dispose();
			}
			using (System.Drawing.Pen pn = pen.toSystem())
			{
				value.DrawEllipse(pn, x, y, width, height);
			}
		}

		/// <summary>A push button face; <paramref name="state"/> takes the WFC ButtonState bits (PUSHED 512, FLAT 16384).</summary>
		public virtual void drawButton(Rectangle r, int state)
		{
			if (r.width > 0 && r.height > 0)
			{
				System.Windows.Forms.ControlPaint.DrawButton(value, r.toSystem(), (System.Windows.Forms.ButtonState)state);
			}
		}

		/// <summary>
		/// The installed fonts of the family named (all of them for a null name). The system's
		/// font families here are outline fonts, listed as TRUETYPE with the character set asked for.
		/// </summary>
		public virtual FontDescriptor[] getFontDescriptors(int characterSet, string faceName)
		{
			System.Collections.Generic.List<FontDescriptor> result = new System.Collections.Generic.List<FontDescriptor>();
			foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
			{
				if (faceName == null || string.Equals(family.Name, faceName, System.StringComparison.OrdinalIgnoreCase))
				{
					result.Add(new FontDescriptor { fullName = family.Name, name = family.Name, type = FontType.TRUETYPE, characterSet = characterSet });
				}
			}
			return result.ToArray();
		}

		public virtual System.Drawing.Graphics toSystem()
		{
			return value;
		}

		/// <summary>A Graphics over an existing device context (a handle from getHandle or Windows.CreateCompatibleDC): it draws
		/// on that one's surface, takes its place under the handle, and starts from its font, colours and coordinate system.</summary>
		public Graphics(int hdc)
		{
			Graphics other = global::com.ms.wfc.win32.Windows.fromHandle(hdc) as Graphics;
			if (other == null)
			{
				throw new global::com.ms.wfc.core.WFCException("Invalid device context " + hdc);
			}
			value = other.value;
			font = other.font;
			textColor = other.textColor;
			backColor = other.backColor;
			coordinateSystem = other.coordinateSystem;
			pageScale = other.pageScale;
			deviceScale = other.deviceScale;
			textAlign = other.textAlign;
			screenSize = other.screenSize;
			handle = hdc;
			global::com.ms.wfc.win32.Windows.rebind(hdc, this);
		}

		/// <summary>A Graphics for measuring as on the screen: a surface of one pixel at 96 dots per inch that reports
		/// the primary screen's size (1024 by 768 when there is no screen) as its device size.</summary>
		public static Graphics createScreenGraphics()
		{
			Graphics g = new Graphics(System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1)));
			try
			{
				g.screenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
			}
			catch (System.Exception)
			{
			}
			if (g.screenSize.Width <= 1 || g.screenSize.Height <= 1)
			{
				g.screenSize = new System.Drawing.Size(1024, 768);
			}
			return g;
		}

		private System.Drawing.Size screenSize;

		private int coordinateSystem = CoordinateSystem.TEXT;

		private Point pageScale = new Point(1, 1);

		private Point deviceScale = new Point(1, 1);

		private int textAlign;

		/// <summary>The Win32 TA_ flags of text drawn through Windows.ExtTextOut.</summary>
		public virtual int getTextAlign()
		{
			return textAlign;
		}

		public virtual void setTextAlign(int value)
		{
			textAlign = value;
		}

		public virtual int getCoordinateSystem()
		{
			return coordinateSystem;
		}

		/// <summary>Sets the mapping mode (CoordinateSystem's values): the fixed ones map their unit on the device's resolution, with y
		/// growing upward; ANISOTROPIC and ISOTROPIC keep the current scale until setCoordinateScale.</summary>
		public virtual void setCoordinateSystem(int value)
		{
			coordinateSystem = value;
			int width = deviceWidth();
			int height = deviceHeight();
			// Logical units a device pixel spans, from the resolution in dots per inch.
			double perInch;
			switch (value)
			{
				case CoordinateSystem.LOMETRIC: perInch = 254; break;
				case CoordinateSystem.HIMETRIC: perInch = 2540; break;
				case CoordinateSystem.LOENGLISH: perInch = 100; break;
				case CoordinateSystem.HIENGLISH: perInch = 1000; break;
				case CoordinateSystem.TWIPS: perInch = 1440; break;
				case CoordinateSystem.TEXT:
					pageScale = new Point(1, 1);
					deviceScale = new Point(1, 1);
					applyScale();
					return;
				default:
					return;
			}
			pageScale = new Point((int)System.Math.Round(width * perInch / this.value.DpiX), (int)System.Math.Round(height * perInch / this.value.DpiY));
			deviceScale = new Point(width, -height);
			applyScale();
		}

		/// <summary>Sets the scale of the ANISOTROPIC and ISOTROPIC systems: <paramref name="page"/> logical units span <paramref name="device"/> pixels.</summary>
		public virtual void setCoordinateScale(Point page, Point device)
		{
			if (coordinateSystem != CoordinateSystem.ANISOTROPIC && coordinateSystem != CoordinateSystem.ISOTROPIC)
			{
				return;
			}
			pageScale = new Point(page.x, page.y);
			deviceScale = new Point(device.x, device.y);
			applyScale();
		}

		/// <summary>The logical extent of the scale (Win32's window extent).</summary>
		public virtual Point getPageScale()
		{
			return new Point(pageScale.x, pageScale.y);
		}

		/// <summary>The device extent of the scale (Win32's viewport extent).</summary>
		public virtual Point getDeviceScale()
		{
			return new Point(deviceScale.x, deviceScale.y);
		}

		/// <summary>The logical units that span <paramref name="inches"/> across.</summary>
		public virtual int getLogicalSizeX(float inches)
		{
			return (int)System.Math.Round(System.Math.Abs(inches * value.DpiX * pageScale.x / (double)deviceScale.x));
		}

		public virtual int getLogicalSizeY(float inches)
		{
			return (int)System.Math.Round(System.Math.Abs(inches * value.DpiY * pageScale.y / (double)deviceScale.y));
		}

		/// <summary>The device pixels that <paramref name="logical"/> units span across.</summary>
		public virtual int getPhysicalSizeX(int logical)
		{
			return (int)System.Math.Round(System.Math.Abs(logical * (double)deviceScale.x / pageScale.x));
		}

		public virtual int getPhysicalSizeY(int logical)
		{
			return (int)System.Math.Round(System.Math.Abs(logical * (double)deviceScale.y / pageScale.y));
		}

		/// <summary>The surface's width in pixels (the screen's for a screen graphics).</summary>
		public virtual int deviceWidth()
		{
			if (!screenSize.IsEmpty)
			{
				return screenSize.Width;
			}
			System.Drawing.Drawing2D.GraphicsState state = value.Save();
			value.ResetTransform();
			value.PageUnit = System.Drawing.GraphicsUnit.Pixel;
			value.ResetClip();
			int width = (int)value.VisibleClipBounds.Width;
			value.Restore(state);
			return width;
		}

		public virtual int deviceHeight()
		{
			if (!screenSize.IsEmpty)
			{
				return screenSize.Height;
			}
			System.Drawing.Drawing2D.GraphicsState state = value.Save();
			value.ResetTransform();
			value.PageUnit = System.Drawing.GraphicsUnit.Pixel;
			value.ResetClip();
			int height = (int)value.VisibleClipBounds.Height;
			value.Restore(state);
			return height;
		}

		private void applyScale()
		{
			value.ResetTransform();
			value.PageUnit = System.Drawing.GraphicsUnit.Pixel;
			if (pageScale.x != 0 && pageScale.y != 0)
			{
				value.ScaleTransform((float)(deviceScale.x / (double)pageScale.x), (float)(deviceScale.y / (double)pageScale.y));
			}
			value.TranslateTransform(-originX, -originY);
		}

		/// <summary>Draws the image with its top left corner at the point, combined with the target by <paramref name="rop"/>:
		/// TARGET leaves the target as it is.</summary>
		public virtual void drawImage(Image image, Point p, RasterOp rop)
		{
			System.Drawing.PointF[] corner = { new System.Drawing.PointF(p.x, p.y) };
			using (System.Drawing.Drawing2D.Matrix transform = value.Transform)
			{
				transform.TransformPoints(corner);
			}
			// One look at the System.Drawing image: a transparent bitmap keys out what its graphics drew at each (Bitmap.toSystem).
			System.Drawing.Image img = image.toSystem();
			Metafile.recordDrawing(value, new System.Drawing.RectangleF(corner[0].X, corner[0].Y, img.Width, img.Height));
			if (rop == RasterOp.TARGET)
			{
				return;
			}
			if (rop == RasterOp.BRUSH)
			{
				// The image's shape in the brush colour: every drawn pixel keeps its alpha and takes the colour.
				Color c = brush.getColor() ?? Color.BLACK;
				System.Drawing.Imaging.ColorMatrix m = new System.Drawing.Imaging.ColorMatrix(new float[][] {
					new float[] { 0, 0, 0, 0, 0 }, new float[] { 0, 0, 0, 0, 0 }, new float[] { 0, 0, 0, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 }, new float[] { c.getRed() / 255f, c.getGreen() / 255f, c.getBlue() / 255f, 0, 1 } });
				using (System.Drawing.Imaging.ImageAttributes a = new System.Drawing.Imaging.ImageAttributes())
				{
					a.SetColorMatrix(m);
					value.DrawImage(img, new System.Drawing.Rectangle(p.x, p.y, img.Width, img.Height), 0, 0, img.Width, img.Height, System.Drawing.GraphicsUnit.Pixel, a);
				}
				return;
			}
			value.DrawImageUnscaled(img, p.x, p.y);
		}

		/// <summary>A handle of this graphics (its "device context") in the stand-in's handle table (com.ms.wfc.win32.Windows).</summary>
		public virtual int getHandle()
		{
			if (handle == 0)
			{
				handle = global::com.ms.wfc.win32.Windows.register(this);
			}
			return handle;
		}

		/// <summary>Frees the handle; the System.Drawing.Graphics stays with its owner.</summary>
		public virtual void release()
		{
			if (handle != 0)
			{
				global::com.ms.wfc.win32.Windows.unregister(handle);
				handle = 0;
			}
		}

		/// <summary>Set once disposed; a bitmap then hands out a new graphics (Bitmap.getGraphics).</summary>
		internal bool disposed;

		public virtual void dispose()
		{
			release();
			value.Dispose();
			disposed = true;
		}

		public virtual Color getBackColor()
		{
			return backColor;
		}

		public virtual void setBackColor(Color value)
		{
			backColor = value;
		}

		public virtual Color getTextColor()
		{
			return textColor;
		}

		public virtual void setTextColor(Color value)
		{
			textColor = value;
		}

		/// <summary>null selects the null pen (no outline), as in WFC.</summary>
		public virtual void setPen(Pen value)
		{
			pen = value ?? Pen.NULL;
		}

		/// <summary>null selects the null (hollow) brush, as in WFC.</summary>
		public virtual void setBrush(Brush value)
		{
			brush = value ?? Brush.NULL;
		}

		public virtual Font getFont()
		{
			return font;
		}

		public virtual void setFont(Font value)
		{
			font = value;
		}

		public virtual bool getOpaque()
		{
			return opaque;
		}

		/// <summary>Whether text is drawn on the back colour.</summary>
		public virtual void setOpaque(bool value)
		{
			opaque = value;
		}

		/// <summary>Moves the logical origin (Win32 SetWindowOrgEx): logical point (x, y) lands on the device's (0, 0).</summary>
		public virtual void setOrigin(int x, int y)
		{
			value.TranslateTransform(originX - x, originY - y);
			originX = x;
			originY = y;
		}

		public virtual Point getOrigin()
		{
			return new Point(originX, originY);
		}

		/// <summary>The logical origin (Win32's window origin).</summary>
		public virtual Point getPageOrigin()
		{
			return getOrigin();
		}

		/// <summary>The device origin (Win32's viewport origin); it is not moved here, so always (0, 0).</summary>
		public virtual Point getDeviceOrigin()
		{
			return new Point(0, 0);
		}

		/// <summary>Draws the dotted focus rectangle.</summary>
		public virtual void drawFocusRect(Rectangle r)
		{
			System.Windows.Forms.ControlPaint.DrawFocusRectangle(value, r.toSystem());
		}

		/// <summary>Fills the rectangle with the back colour.</summary>
		public virtual void clearRect(Rectangle r)
		{
			clearRect(r.x, r.y, r.width, r.height);
		}

		public virtual void clearRect(int x, int y, int width, int height)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}
			using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(backColor.toSystem()))
			{
				value.FillRectangle(b, x, y, width, height);
			}
		}

		/// <summary>Fills the rectangle with the brush and outlines it with the pen inside its bounds (Win32 Rectangle).</summary>
		public virtual void drawRect(Rectangle r)
		{
			if (r.width <= 0 || r.height <= 0)
			{
				return;
			}
			System.Drawing.Brush b = brush.toSystem();
			if (b != null)
			{
				value.FillRectangle(b, r.x, r.y, r.width, r.height);
				b.Dispose();
			}
			using (System.Drawing.Pen p = pen.toSystem())
			{
				value.DrawRectangle(p, r.x, r.y, r.width - 1, r.height - 1);
			}
		}

		public virtual void drawLine(int x1, int y1, int x2, int y2)
		{
			using (System.Drawing.Pen p = pen.toSystem())
			{
				value.DrawLine(p, x1, y1, x2, y2);
			}
		}

		public virtual void drawString(string s, int x, int y)
		{
			drawString(s, new Rectangle(x, y, 32767, 32767), 0);
		}

		/// <summary>Draws text in the rectangle in the text colour; <paramref name="format"/> takes the Win32 DT_ flags.</summary>
		public virtual void drawString(string s, Rectangle r, int format)
		{
			System.Windows.Forms.TextFormatFlags flags = (System.Windows.Forms.TextFormatFlags)format;
			if (opaque)
			{
				System.Windows.Forms.TextRenderer.DrawText(value, s, font.toSystem(), r.toSystem(), textColor.toSystem(), backColor.toSystem(), flags);
			}
			else
			{
				System.Windows.Forms.TextRenderer.DrawText(value, s, font.toSystem(), r.toSystem(), textColor.toSystem(), flags);
			}
		}

		/// <summary>The size of the text in the current font.</summary>
		public virtual Point getTextSize(string s)
		{
			System.Drawing.Size size = Font.measureText(value, s, font.toSystem(), System.Drawing.Size.Empty, System.Windows.Forms.TextFormatFlags.NoPadding);
			return new Point(size.Width, size.Height);
		}

		/// <summary>Draws the image at the rectangle's corner, or stretched over it when <paramref name="scale"/> is set.</summary>
		public virtual void drawImage(Image image, Rectangle r, bool scale)
		{
			if (scale)
			{
				value.DrawImage(image.toSystem(), r.toSystem());
			}
			else
			{
				value.DrawImageUnscaled(image.toSystem(), r.x, r.y);
			}
		}

		/// <summary>Draws the image at its own size with its top left corner at (x, y).</summary>
		public virtual void drawImage(Image image, int x, int y)
		{
			value.DrawImageUnscaled(image.toSystem(), x, y);
		}

		/// <summary>Copies the part <paramref name="src"/> of the image onto <paramref name="dest"/>.</summary>
		public virtual void drawImage(Image image, Rectangle dest, Rectangle src, bool scale)
		{
			value.DrawImage(image.toSystem(), dest.toSystem(), src.toSystem(), System.Drawing.GraphicsUnit.Pixel);
		}

		/// <summary>A check box; <paramref name="state"/> takes the WFC ButtonState bits (CHECKED 1024, INACTIVE 256, FLAT 16384).</summary>
		public virtual void drawCheckBox(Rectangle r, int state)
		{
			if (r.width <= 0 || r.height <= 0)
			{
				return;
			}
			System.Windows.Forms.ControlPaint.DrawCheckBox(value, r.toSystem(), (System.Windows.Forms.ButtonState)state);
		}

		/// <summary>A 3D border inside the rectangle; <paramref name="style"/> takes the Win32 BDR_ bits (the values of System.Windows.Forms.Border3DStyle).</summary>
		public virtual void drawBorder3D(Rectangle r, int style)
		{
			System.Windows.Forms.ControlPaint.DrawBorder3D(value, r.toSystem(), (System.Windows.Forms.Border3DStyle)style);
		}

		public virtual void excludeFromClip(Rectangle r)
		{
			value.ExcludeClip(r.toSystem());
		}

		public virtual void setClip(Rectangle r)
		{
			value.SetClip(r.toSystem());
		}

		public virtual void clearClip()
		{
			value.ResetClip();
		}

		public virtual Pen getPen()
		{
			return pen;
		}

		public virtual Brush getBrush()
		{
			return brush;
		}

		/// <summary>The size of the text in the current font laid out in <paramref name="width"/> pixels; <paramref name="format"/> takes the Win32 DT_ flags (16 breaks words).</summary>
		public virtual Point getTextSize(string s, int width, int format)
		{
			System.Drawing.Size size = Font.measureText(value, s, font.toSystem(), new System.Drawing.Size(width, int.MaxValue), (System.Windows.Forms.TextFormatFlags)format | System.Windows.Forms.TextFormatFlags.NoPadding);
			return new Point(size.Width, size.Height);
		}

		/// <summary>Fills the rectangle with the brush and outlines it with the pen, its corners rounded by <paramref name="radius"/>.</summary>
		public virtual void drawRoundedRect(Rectangle r, int radius)
		{
			if (r.width <= 0 || r.height <= 0)
			{
				return;
			}
			int d = System.Math.Max(1, 2 * radius);
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				int right = r.x + r.width - 1;
				int bottom = r.y + r.height - 1;
				path.AddArc(r.x, r.y, d, d, 180, 90);
				path.AddArc(right - d, r.y, d, d, 270, 90);
				path.AddArc(right - d, bottom - d, d, d, 0, 90);
				path.AddArc(r.x, bottom - d, d, d, 90, 90);
				path.CloseFigure();
				System.Drawing.Brush b = brush.toSystem();
				if (b != null)
				{
					value.FillPath(b, path);
					b.Dispose();
				}
				using (System.Drawing.Pen p = pen.toSystem())
				{
					value.DrawPath(p, path);
				}
			}
		}

		/// <summary>Fills the rectangle with the current brush, without an outline.</summary>
		public virtual void fill(Rectangle r)
		{
			fill(r, brush);
		}

		public virtual void fill(Rectangle r, Brush b)
		{
			System.Drawing.Brush sb = b.toSystem();
			if (sb != null)
			{
				value.FillRectangle(sb, r.x, r.y, r.width, r.height);
				sb.Dispose();
			}
		}

		public virtual void fill(Region region, Brush b)
		{
			System.Drawing.Brush sb = b.toSystem();
			if (sb != null)
			{
				value.FillRegion(sb, region.toSystem());
				sb.Dispose();
			}
		}

		public virtual void setPixel(int x, int y, Color c)
		{
			using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(c.toSystem()))
			{
				value.FillRectangle(b, x, y, 1, 1);
			}
		}

		/// <summary>The outline of the polygon with the current pen, filled with the current brush.</summary>
		public virtual void drawPolygon(Point[] points)
		{
			System.Drawing.Point[] p = toSystem(points);
			System.Drawing.Brush b = brush.toSystem();
			if (b != null)
			{
				value.FillPolygon(b, p);
				b.Dispose();
			}
			using (System.Drawing.Pen pn = pen.toSystem())
			{
				value.DrawPolygon(pn, p);
			}
		}

		/// <summary>Lines through the points in turn with the current pen.</summary>
		public virtual void drawLines(Point[] points)
		{
			using (System.Drawing.Pen pn = pen.toSystem())
			{
				value.DrawLines(pn, toSystem(points));
			}
		}

		public virtual void drawLine(Point from, Point to)
		{
			drawLine(from.x, from.y, to.x, to.y);
		}

		public virtual void drawRect(int x, int y, int width, int height)
		{
			drawRect(new Rectangle(x, y, width, height));
		}

		public virtual void drawImage(Image image, Point p)
		{
			drawImage(image, p.x, p.y);
		}

		private static System.Drawing.Point[] toSystem(Point[] points)
		{
			System.Drawing.Point[] result = new System.Drawing.Point[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				result[i] = new System.Drawing.Point(points[i].x, points[i].y);
			}
			return result;
		}
	}
}
