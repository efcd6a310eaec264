// Stand-in for WFC (com.ms.wfc.ui), written for this project: a radio button over System.Windows.Forms.RadioButton.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class RadioButton : Control
	{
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
