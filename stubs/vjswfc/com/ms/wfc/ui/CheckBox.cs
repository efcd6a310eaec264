// Stand-in for WFC (com.ms.wfc.ui), written for this project: a check box over System.Windows.Forms.CheckBox.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class CheckBox : Control
	{
		protected override WF.Control createPeer()
		{
			return new WF.CheckBox();
		}

		public virtual bool getChecked()
		{
			return ((WF.CheckBox)getPeer()).Checked;
		}

		public virtual void setChecked(bool value)
		{
			((WF.CheckBox)getPeer()).Checked = value;
		}

		private global::com.ms.wfc.core.EventHandler checkedChangedHandler;

		public virtual void addOnCheckedChanged(global::com.ms.wfc.core.EventHandler value)
		{
			if (checkedChangedHandler == null)
			{
				((WF.CheckBox)getPeer()).CheckedChanged += (s, e) => onCheckedChanged(global::com.ms.wfc.core.Event.EMPTY);
			}
			checkedChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(checkedChangedHandler, value);
		}

		public virtual void onCheckedChanged(global::com.ms.wfc.core.Event e)
		{
			if (checkedChangedHandler != null)
			{
				checkedChangedHandler.invoke(this, e);
			}
		}
	}
}
