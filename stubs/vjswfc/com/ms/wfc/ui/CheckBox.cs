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

		public bool Checked { get => getChecked(); set => setChecked(value); }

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

		private global::com.ms.wfc.core.EventHandler checkStateChangedHandler;

		private bool checkStateHooked;

		/// <summary>The CheckState value.</summary>
		public virtual int getCheckState()
		{
			return (int)((WF.CheckBox)getPeer()).CheckState;
		}

		public virtual void setCheckState(int value)
		{
			((WF.CheckBox)getPeer()).CheckState = (WF.CheckState)value;
		}

		public virtual bool getThreeState()
		{
			return ((WF.CheckBox)getPeer()).ThreeState;
		}

		public virtual void setThreeState(bool value)
		{
			((WF.CheckBox)getPeer()).ThreeState = value;
		}

		public virtual void setAutoCheck(bool value)
		{
			((WF.CheckBox)getPeer()).AutoCheck = value;
		}

		/// <summary>An Appearance value (NORMAL or BUTTON).</summary>
		public virtual void setAppearance(int value)
		{
			((WF.CheckBox)getPeer()).Appearance = (WF.Appearance)value;
		}

		public virtual void setTextAlign(int value)
		{
			((WF.CheckBox)getPeer()).TextAlign = (System.Drawing.ContentAlignment)value;
		}

		public virtual void addOnCheckStateChanged(global::com.ms.wfc.core.EventHandler value)
		{
			if (!checkStateHooked)
			{
				checkStateHooked = true;
				((WF.CheckBox)getPeer()).CheckStateChanged += (s, e) => onCheckStateChanged(global::com.ms.wfc.core.Event.EMPTY);
			}
			checkStateChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(checkStateChangedHandler, value);
		}

		public virtual void onCheckStateChanged(global::com.ms.wfc.core.Event e)
		{
			checkStateChangedHandler?.invoke(this, e);
		}

	}
}
