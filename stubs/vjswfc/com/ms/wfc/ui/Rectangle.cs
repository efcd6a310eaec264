// Stand-in for WFC (com.ms.wfc.ui), written for this project: a mutable rectangle (x, y, width, height).
namespace com.ms.wfc.ui
{
	public class Rectangle
	{
		public int x;

		public int y;

		public int width;

		public int height;

		public Rectangle()
		{
		}

		public Rectangle(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Rectangle(Rectangle r) : this(r.x, r.y, r.width, r.height)
		{
		}

		public Rectangle(global::com.ms.win32.RECT r) : this(r.left, r.top, r.right - r.left, r.bottom - r.top)
		{
		}

		public virtual int getRight()
		{
			return x + width;
		}

		public virtual int getBottom()
		{
			return y + height;
		}

		public virtual bool isEmpty()
		{
			return width <= 0 || height <= 0;
		}

		public virtual void setBounds(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public virtual void setBounds(Rectangle r)
		{
			setBounds(r.x, r.y, r.width, r.height);
		}

		public virtual void inflate(int dx, int dy)
		{
			x -= dx;
			y -= dy;
			width += 2 * dx;
			height += 2 * dy;
		}

		/// <summary>A copy of <paramref name="r"/> grown by dx and dy on each side.</summary>
		public static Rectangle inflate(Rectangle r, int dx, int dy)
		{
			Rectangle result = new Rectangle(r.x, r.y, r.width, r.height);
			result.inflate(dx, dy);
			return result;
		}

		public virtual bool contains(int px, int py)
		{
			return px >= x && py >= y && px < x + width && py < y + height;
		}

		public virtual bool contains(Point p)
		{
			return contains(p.x, p.y);
		}

		public virtual void offset(int dx, int dy)
		{
			x += dx;
			y += dy;
		}

		public virtual bool contains(Rectangle r)
		{
			return r.x >= x && r.y >= y && r.x + r.width <= x + width && r.y + r.height <= y + height;
		}

		/// <summary>The common part of two rectangles, or null when they do not overlap.</summary>
		public static Rectangle intersect(Rectangle a, Rectangle b)
		{
			int left = System.Math.Max(a.x, b.x);
			int top = System.Math.Max(a.y, b.y);
			int right = System.Math.Min(a.x + a.width, b.x + b.width);
			int bottom = System.Math.Min(a.y + a.height, b.y + b.height);
			if (right <= left || bottom <= top)
			{
				return null;
			}
			return new Rectangle(left, top, right - left, bottom - top);
		}

		public static Rectangle union(Rectangle a, Rectangle b)
		{
			int left = System.Math.Min(a.x, b.x);
			int top = System.Math.Min(a.y, b.y);
			return new Rectangle(left, top, System.Math.Max(a.x + a.width, b.x + b.width) - left, System.Math.Max(a.y + a.height, b.y + b.height) - top);
		}

		public virtual global::com.ms.win32.RECT toRECT()
		{
			return new global::com.ms.win32.RECT(x, y, x + width, y + height);
		}

		public virtual System.Drawing.Rectangle toSystem()
		{
			return new System.Drawing.Rectangle(x, y, width, height);
		}

		public override bool Equals(object obj)
		{
			Rectangle r = obj as Rectangle;
			return r != null && r.x == x && r.y == y && r.width == width && r.height == height;
		}

		public override int GetHashCode()
		{
			return x ^ (y << 8) ^ (width << 16) ^ (height << 24);
		}

		public override string ToString()
		{
			return "{x=" + x + ", y=" + y + ", width=" + width + ", height=" + height + "}";
		}
	}
}
