// Stand-in for WFC (com.ms.wfc.ui), written for this project: a brush that fills with a pattern
// of the fore colour on the back colour.
namespace com.ms.wfc.ui
{
	public class HatchBrush : Brush
	{
		private readonly int style;

		private readonly Color backColor;

		public HatchBrush(int style, Color foreColor, Color backColor) : base(foreColor)
		{
			this.style = style;
			this.backColor = backColor;
		}

		public override System.Drawing.Brush toSystem()
		{
			return new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)style, getColor().toSystem(), backColor.toSystem());
		}
	}
}
