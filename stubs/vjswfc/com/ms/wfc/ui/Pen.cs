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

		public virtual Color getColor()
		{
			return color;
		}

		public virtual System.Drawing.Pen toSystem()
		{
			return new System.Drawing.Pen(color.toSystem(), width);
		}

		/// <summary>A pen holds no system resources here; nothing to free.</summary>
		public virtual void dispose()
		{
		}
	}
}
