// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC track bar (slider) over a System.Windows.Forms.TrackBar.</summary>
	public class TrackBar : Control
	{
		private global::com.ms.wfc.core.EventHandler valueChanged, scroll;

		public TrackBar()
		{
			bar().ValueChanged += (s, e) => onValueChanged(global::com.ms.wfc.core.Event.EMPTY);
			bar().Scroll += (s, e) => onScroll(global::com.ms.wfc.core.Event.EMPTY);
		}

		protected override WF.Control createPeer() => new WF.TrackBar();

		private WF.TrackBar bar() => (WF.TrackBar)getPeer();

		public virtual int getValue() => bar().Value;

		public virtual void setValue(int value) => bar().Value = System.Math.Max(bar().Minimum, System.Math.Min(bar().Maximum, value));

		public virtual int getMinimum() => bar().Minimum;

		public virtual void setMinimum(int value) => bar().Minimum = value;

		public virtual int getMaximum() => bar().Maximum;

		public virtual void setMaximum(int value) => bar().Maximum = value;

		public virtual int getSmallChange() => bar().SmallChange;

		public virtual void setSmallChange(int value) => bar().SmallChange = value;

		public virtual int getLargeChange() => bar().LargeChange;

		public virtual void setLargeChange(int value) => bar().LargeChange = value;

		public virtual void setTickFrequency(int value) => bar().TickFrequency = value;

		/// <summary>TickStyle values (NONE 0, TOPLEFT 1, BOTTOMRIGHT 2, BOTH 3, as System.Windows.Forms).</summary>
		public virtual void setTickStyle(int value) => bar().TickStyle = (WF.TickStyle)value;

		/// <summary>Orientation values (HORIZONTAL 0, VERTICAL 1).</summary>
		public virtual void setOrientation(int value) => bar().Orientation = (WF.Orientation)value;

		public virtual void setAutoSize(bool value) => bar().AutoSize = value;

		public virtual void addOnValueChanged(global::com.ms.wfc.core.EventHandler h) => valueChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(valueChanged, h);

		public virtual void removeOnValueChanged(global::com.ms.wfc.core.EventHandler h) => valueChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(valueChanged, h);

		public virtual void addOnScroll(global::com.ms.wfc.core.EventHandler h) => scroll = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(scroll, h);

		public virtual void removeOnScroll(global::com.ms.wfc.core.EventHandler h) => scroll = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(scroll, h);

		public virtual void onValueChanged(global::com.ms.wfc.core.Event e) => valueChanged?.invoke(this, e);

		public virtual void onScroll(global::com.ms.wfc.core.Event e) => scroll?.invoke(this, e);
	}
}
