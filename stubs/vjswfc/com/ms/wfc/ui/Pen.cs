// Stand-in for WFC (com.ms.wfc.ui), written for this project: a pen (colour and width) for outlines.
namespace com.ms.wfc.ui
{
	public class Pen
	{
		private readonly Color color;

		private readonly int width;

		public Pen(Color color) : this(color, 1)
		{
		}

		public Pen(Color color, int width)
		{
			this.color = color;
			this.width = width;
		}

		/// <summary>The pen of a handle from the stand-in's handle table (com.ms.wfc.win32.Windows).</summary>
		public Pen(int handle) : this(((Pen)global::com.ms.wfc.win32.Windows.fromHandle(handle)).color, ((Pen)global::com.ms.wfc.win32.Windows.fromHandle(handle)).width)
		{
			this.handle = handle;
		}

		private int handle;

		/// <summary>Takes the pen's handle out of the handle table.</summary>
		protected virtual void destroyHandle()
		{
			global::com.ms.wfc.win32.Windows.unregister(handle);
			handle = 0;
		}

		public virtual Color getColor()
		{
			return color;
		}

		/// <summary>Draws nothing.</summary>
		public static readonly Pen NULL = new Pen(null, PenStyle.NULL, 0);

		/// <summary>Pens of the system colours.</summary>
		public static readonly Pen WINDOWTEXT = new Pen(Color.WINDOWTEXT), HIGHLIGHTTEXT = new Pen(Color.HIGHLIGHTTEXT), GRAYTEXT = new Pen(Color.GRAYTEXT);

		private readonly int style;

		/// <summary>A pen of a PenStyle (SOLID, DASH, DOT, DASHDOT, DASHDOTDOT, NULL, INSIDEFRAME).</summary>
		public Pen(Color color, int style, int width) : this(color, width)
		{
			this.style = style;
		}

		public virtual int getStyle()
		{
			return style;
		}

		public virtual int getWidth()
		{
			return width;
		}

		public virtual System.Drawing.Pen toSystem()
		{
			if (color == null || style == PenStyle.NULL)
			{
				return new System.Drawing.Pen(System.Drawing.Color.Transparent, 0);
			}
			System.Drawing.Pen p = new System.Drawing.Pen(color.toSystem(), width);
			switch (style)
			{
				case PenStyle.DASH: p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
				case PenStyle.DOT: p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
				case PenStyle.DASHDOT: p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
				case PenStyle.DASHDOTDOT: p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
				case PenStyle.INSIDEFRAME: p.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset; break;
			}
			return p;
		}

		/// <summary>A pen holds no system resources here; nothing to free.</summary>
		public virtual void dispose()
		{
		}
	}
}
