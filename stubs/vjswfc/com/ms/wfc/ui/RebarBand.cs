// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A band of a Rebar: one child control (a tool bar) with its width (its length along the rebar, which is its height in a vertical rebar), minimum width and whether it starts a new row.</summary>
	public class RebarBand : global::com.ms.wfc.core.Component
	{
		internal readonly System.Windows.Forms.Panel holder = new System.Windows.Forms.Panel();

		private Control child;

		private int minChildWidth;

		private int width = 100;

		private bool bandBreak;

		private int index;

		private string text = "";

		internal Rebar owner;

		public RebarBand()
		{
			holder.Margin = new System.Windows.Forms.Padding(0, 0, 2, 2);
			fit();
		}

		/// <summary>Sizes the holder: the band's width along the rebar, the child's height across it (as a rebar takes a child's size, in its own terms also when vertical).</summary>
		internal void fit()
		{
			bool vertical = owner != null && owner.getOrientation() == Rebar.VERTICAL;
			int thickness = child == null ? 1 : System.Math.Max(1, child.getPeer().Height);
			holder.Size = vertical ? new System.Drawing.Size(thickness, width) : new System.Drawing.Size(width, thickness);
		}

		public virtual Control getChildControl() => child;

		public virtual void setChildControl(Control value)
		{
			holder.Controls.Clear();
			child = value;
			if (value != null)
			{
				holder.Controls.Add(value.getPeer());
			}
			fit();
			owner?.relayout();
		}

		public virtual int getWidth() => width;

		public virtual void setWidth(int value)
		{
			width = System.Math.Max(value, minChildWidth);
			fit();
			owner?.relayout();
		}

		public virtual void setMinChildWidth(int value)
		{
			minChildWidth = value;
			if (width < value)
			{
				width = value;
				fit();
			}
		}

		public virtual bool getBandBreak() => bandBreak;

		public virtual void setBandBreak(bool value)
		{
			bandBreak = value;
			owner?.relayout();
		}

		public virtual int getIndex() => index;

		public virtual void setIndex(int value) => index = value;

		public virtual bool getVisible() => holder.Visible;

		public virtual void setVisible(bool value) => holder.Visible = value;

		public virtual Color getBackColor() => new Color(holder.BackColor);

		public virtual void setBackColor(Color value) => holder.BackColor = value.toSystem();

		public virtual string getText() => text;

		public virtual void setText(string value) => text = value ?? "";
	}
}
