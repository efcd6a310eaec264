// Stand-in for WFC (com.ms.wfc.ui), written for this project: a radio button over System.Windows.Forms.RadioButton.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class RadioButton : Control
	{
		public new class ClassInfo : Control.ClassInfo
		{
			public static readonly global::com.ms.wfc.core.PropertyInfo appearance = new global::com.ms.wfc.core.PropertyInfo(java.lang.Class.FromType(typeof(RadioButton)), "appearance", java.lang.Class.FromType(typeof(int)));
		}

		/// <summary>Which side of the button its text is on (LeftRightAlignment; the button is on the other side).</summary>
		public virtual int getTextAlign()
		{
			return ((WF.RadioButton)getPeer()).CheckAlign == System.Drawing.ContentAlignment.MiddleRight ? LeftRightAlignment.LEFT : LeftRightAlignment.RIGHT;
		}

		public virtual void setTextAlign(int value)
		{
			((WF.RadioButton)getPeer()).CheckAlign = value == LeftRightAlignment.LEFT ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
		}

		private global::com.ms.wfc.core.EventHandler checkedChanged;

		public RadioButton()
		{
			((WF.RadioButton)getPeer()).CheckedChanged += (s, e) => onCheckedChanged(global::com.ms.wfc.core.Event.EMPTY);
		}

		protected override WF.Control createPeer()
		{
			return new WF.RadioButton();
		}

		public bool Checked { get => getChecked(); set => setChecked(value); }

		public virtual bool getChecked()
		{
			return ((WF.RadioButton)getPeer()).Checked;
		}

		public virtual void setChecked(bool value)
		{
			((WF.RadioButton)getPeer()).Checked = value;
		}

		public virtual void addOnCheckedChanged(global::com.ms.wfc.core.EventHandler value)
		{
			checkedChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(checkedChanged, value);
		}

		public virtual void removeOnCheckedChanged(global::com.ms.wfc.core.EventHandler value)
		{
			checkedChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(checkedChanged, value);
		}

		public virtual void onCheckedChanged(global::com.ms.wfc.core.Event e)
		{
			if (checkedChanged != null)
			{
				checkedChanged.invoke(this, e);
			}
		}
	}
}
