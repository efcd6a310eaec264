// Stand-in for WFC (com.ms.wfc.ui), written for this project: a point or a size (x, y).
namespace com.ms.wfc.ui
{
	public class Point
	{
		public int x;

		public int y;

		public Point()
		{
		}

		public Point(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		// Some of the program's designer code builds its locations and sizes as System.Drawing values.
		public static implicit operator Point(System.Drawing.Point p) => new Point(p.X, p.Y);

		public static implicit operator Point(System.Drawing.Size s) => new Point(s.Width, s.Height);

		public override bool Equals(object obj)
		{
			Point p = obj as Point;
			return p != null && p.x == x && p.y == y;
		}

		public override int GetHashCode()
		{
			return x ^ (y << 16);
		}

		public override string ToString()
		{
			return "{x=" + x + ", y=" + y + "}";
		}

		public Point(global::com.ms.win32.POINT p) : this(p.x, p.y)
		{
		}

		public Point(global::com.ms.win32.SIZE s) : this(s.cx, s.cy)
		{
		}

		public virtual global::com.ms.win32.POINT toPOINT()
		{
			global::com.ms.win32.POINT p = new global::com.ms.win32.POINT();
			p.x = x;
			p.y = y;
			return p;
		}

		public virtual global::com.ms.win32.SIZE toSIZE()
		{
			global::com.ms.win32.SIZE s = new global::com.ms.win32.SIZE();
			s.cx = x;
			s.cy = y;
			return s;
		}

		public Point(Point p) : this(p.x, p.y)
		{
		}

		/// <summary>Reads a point that save wrote.</summary>
		public Point(global::com.ms.wfc.io.IDataStream stream) : this(stream.readInt(), stream.readInt())
		{
		}

		public virtual void save(global::com.ms.wfc.io.IDataStream stream)
		{
			stream.writeInt(x);
			stream.writeInt(y);
		}
	}
}
