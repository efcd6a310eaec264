// Stand-in for WFC (com.ms.wfc.ui), written for this project: a region over System.Drawing.Region;
// a new region is empty.
namespace com.ms.wfc.ui
{
	public class Region
	{
		private static readonly System.Drawing.Graphics measure = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1));

		private System.Drawing.Region value;

		private int handle;

		public Region()
		{
			value = new System.Drawing.Region();
			value.MakeEmpty();
		}

		public Region(Rectangle r)
		{
			value = new System.Drawing.Region(r.toSystem());
		}

		public Region(System.Drawing.Region value)
		{
			this.value = value;
		}

		public static Region createRectangular(Rectangle r)
		{
			return new Region(r);
		}

		public static Region createPolygonal(Point[] points)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Point[] p = new System.Drawing.Point[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				p[i] = new System.Drawing.Point(points[i].x, points[i].y);
			}
			// Fewer than three points bound nothing: the region is empty, as Windows makes it.
			if (p.Length >= 3)
			{
				path.AddPolygon(p);
			}
			return new Region(new System.Drawing.Region(path));
		}

		public virtual void dispose()
		{
			value.Dispose();
		}

		public virtual System.Drawing.Region toSystem()
		{
			return value;
		}

		/// <summary>Makes the region the given rectangle.</summary>
		public virtual void setRect(Rectangle r)
		{
			value = new System.Drawing.Region(r.toSystem());
		}

		public virtual bool contains(int x, int y)
		{
			return value.IsVisible(x, y);
		}

		/// <summary>Whether any part of the rectangle is in the region.</summary>
		public virtual bool contains(Rectangle r)
		{
			lock (measure)
			{
				return value.IsVisible(r.toSystem(), measure);
			}
		}

		public virtual Rectangle getBounds()
		{
			System.Drawing.RectangleF b;
			lock (measure)
			{
				b = value.GetBounds(measure);
			}
			return new Rectangle((int)b.X, (int)b.Y, (int)b.Width, (int)b.Height);
		}

		/// <summary>A handle of this region in the stand-in's handle table (com.ms.wfc.win32.Windows).</summary>
		public virtual int getHandle()
		{
			if (handle == 0)
			{
				handle = global::com.ms.wfc.win32.Windows.register(this);
			}
			return handle;
		}
	}
}
