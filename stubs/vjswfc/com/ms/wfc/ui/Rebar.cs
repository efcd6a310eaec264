// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>
	/// A WFC rebar (rows of bands holding tool bars). WinForms has no rebar, so this one lays its bands
	/// out in a System.Windows.Forms.FlowLayoutPanel: left to right (or top to bottom when vertical),
	/// a band with bandBreak starting a new row; the rebar grows to fit its rows.
	/// </summary>
	public class Rebar : Control
	{
		public const int HORIZONTAL = 0;

		public const int VERTICAL = 1;

		private readonly System.Collections.Generic.List<RebarBand> bands = new System.Collections.Generic.List<RebarBand>();

		private global::com.ms.wfc.core.EventHandler heightChange, layoutChange;

		private int lastExtent = -1;

		public Rebar()
		{
			WF.FlowLayoutPanel p = panel();
			p.WrapContents = true;
			p.AutoSize = true;
			p.AutoSizeMode = WF.AutoSizeMode.GrowAndShrink;
			p.Resize += (s, e) =>
			{
				int extent = p.FlowDirection == WF.FlowDirection.TopDown ? p.Width : p.Height;
				if (extent != lastExtent)
				{
					lastExtent = extent;
					onHeightChange(global::com.ms.wfc.core.Event.EMPTY);
				}
			};
		}

		protected override WF.Control createPeer() => new WF.FlowLayoutPanel();

		private WF.FlowLayoutPanel panel() => (WF.FlowLayoutPanel)getPeer();

		public virtual void setOrientation(int value) => panel().FlowDirection = value == VERTICAL ? WF.FlowDirection.TopDown : WF.FlowDirection.LeftToRight;

		public virtual int getOrientation() => panel().FlowDirection == WF.FlowDirection.TopDown ? VERTICAL : HORIZONTAL;

		public virtual void addBand(RebarBand band)
		{
			bands.Add(band);
			band.owner = this;
			band.fit();
			panel().Controls.Add(band.holder);
			relayout();
		}

		public virtual void setBands(RebarBand[] value)
		{
			removeAllBands();
			foreach (RebarBand b in value)
			{
				addBand(b);
			}
		}

		public virtual RebarBand[] getBands() => bands.ToArray();

		public virtual void removeAllBands()
		{
			foreach (RebarBand b in bands)
			{
				b.owner = null;
			}
			bands.Clear();
			panel().Controls.Clear();
			relayout();
		}

		internal void relayout()
		{
			WF.FlowLayoutPanel p = panel();
			for (int i = 0; i < bands.Count; i++)
			{
				p.SetFlowBreak(bands[i].holder, i + 1 < bands.Count && bands[i + 1].getBandBreak());
			}
			p.PerformLayout();
			onLayoutChange(global::com.ms.wfc.core.Event.EMPTY);
		}

		public virtual void addOnHeightChange(global::com.ms.wfc.core.EventHandler h) => heightChange = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(heightChange, h);

		public virtual void addOnLayoutChange(global::com.ms.wfc.core.EventHandler h) => layoutChange = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(layoutChange, h);

		public virtual void onHeightChange(global::com.ms.wfc.core.Event e) => heightChange?.invoke(this, e);

		public virtual void onLayoutChange(global::com.ms.wfc.core.Event e) => layoutChange?.invoke(this, e);
	}
}
