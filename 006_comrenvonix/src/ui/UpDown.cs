namespace com.renvonix.ui
{
	using WF = System.Windows.Forms;
	using com.ms.wfc.ui;

	/// <summary>
	/// A spinner over a System.Windows.Forms.NumericUpDown: each step moves the value by one and
	/// tells the up-down listeners the step, so a buddy control can apply it. It is as wide as its
	/// arrows, as its callers set it beside their own edit.
	/// </summary>
	public class UpDown : Control
	{
		private com.ms.wfc.core.EventHandler valueChanged;
		private UpDownChangedEventHandler upDownChanged;

		protected override WF.Control createPeer() => new Spinner(this);

		private WF.NumericUpDown spinner() => (WF.NumericUpDown)getPeer();

		public virtual int getValue() => (int)spinner().Value;

		public virtual void setValue(int value) => spinner().Value = value;

		public virtual void setThousandsSeparator(bool value) => spinner().ThousandsSeparator = value;

		public virtual void increment() => step(1);

		public virtual void decrement() => step(-1);

		private void step(int delta)
		{
			spinner().Value += delta;
			upDownChanged?.invoke(this, new UpDownChangedEvent(delta));
		}

		public virtual void addOnValueChanged(com.ms.wfc.core.EventHandler h) => valueChanged = (com.ms.wfc.core.EventHandler)com.ms.lang.Delegate.combine(valueChanged, h);

		public virtual void addOnUpDownChanged(UpDownChangedEventHandler h) => upDownChanged = (UpDownChangedEventHandler)com.ms.lang.Delegate.combine(upDownChanged, h);

		private class Spinner : WF.NumericUpDown
		{
			private readonly UpDown owner;

			public Spinner(UpDown owner)
			{
				this.owner = owner;
				Width = WF.SystemInformation.VerticalScrollBarWidth;
				Minimum = int.MinValue;
				Maximum = int.MaxValue;
				ValueChanged += (s, e) => owner.valueChanged?.invoke(owner, com.ms.wfc.core.Event.EMPTY);
			}

			public override void UpButton() => owner.increment();

			public override void DownButton() => owner.decrement();
		}
	}
}
