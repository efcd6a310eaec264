// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC user control (a control made of other controls) over a System.Windows.Forms.UserControl.</summary>
	public class UserControl : Control
	{
		protected override WF.Control createPeer() => new WF.UserControl();

		public virtual void setAutoScroll(bool value) => ((WF.ScrollableControl)getPeer()).AutoScroll = value;

		public virtual bool getAutoScroll() => ((WF.ScrollableControl)getPeer()).AutoScroll;

		public virtual Control getActiveControl() => Control.fromPeer(((WF.ContainerControl)getPeer()).ActiveControl);

		public virtual void setActiveControl(Control value) => ((WF.ContainerControl)getPeer()).ActiveControl = value == null ? null : value.getPeer();

		/// <summary>A control border (BorderStyle); the form styles (FormBorderStyle.FIXED_DIALOG...) that pages set on themselves leave it as it is.</summary>
		public virtual void setBorderStyle(int value)
		{
			if (value <= BorderStyle.FIXED_3D)
				((WF.UserControl)getPeer()).BorderStyle = (WF.BorderStyle)value;
		}

		/// <summary>The font size that the layout was made for; System.Windows.Forms scales from its own font.</summary>
		public virtual void setAutoScaleBaseSize(Point size)
		{
		}

		/// <summary>Whether the control scales itself to its font.</summary>
		public virtual void setAutoScale(bool value) => ((WF.ContainerControl)getPeer()).AutoScaleMode = value ? WF.AutoScaleMode.Font : WF.AutoScaleMode.None;

		public UserControl()
		{
			watchChildren(getPeer());
		}

		/// <summary>Every control added below this one, at any depth, reports its focus to childGotFocus.</summary>
		private void watchChildren(WF.Control parent)
		{
			parent.ControlAdded += (sender, e) => watch(e.Control);
			foreach (WF.Control c in parent.Controls)
			{
				watch(c);
			}
		}

		private bool keyPreview;

		/// <summary>Whether the key events of the controls inside also reach this control's onKeyDown, onKeyPress and onKeyUp (as a form's key preview).</summary>
		public virtual void setKeyPreview(bool value) => keyPreview = value;

		private void watch(WF.Control c)
		{
			c.KeyDown += (sender, e) =>
			{
				if (keyPreview && !e.Handled)
				{
					KeyEvent k = new KeyEvent((int)e.KeyData);
					onKeyDown(k);
					e.Handled = k.handled;
				}
			};
			c.KeyPress += (sender, e) =>
			{
				if (keyPreview && !e.Handled)
				{
					KeyPressEvent k = new KeyPressEvent(e.KeyChar);
					onKeyPress(k);
					e.Handled = k.handled;
				}
			};
			c.KeyUp += (sender, e) =>
			{
				if (keyPreview && !e.Handled)
				{
					KeyEvent k = new KeyEvent((int)e.KeyData);
					onKeyUp(k);
					e.Handled = k.handled;
				}
			};

			c.GotFocus += (sender, e) =>
			{
				Control child = Control.fromPeer((WF.Control)sender);
				if (child != null)
				{
					childGotFocus(child);
				}
			};
			watchChildren(c);
		}

		/// <summary>Called when a control inside this one gets the focus.</summary>
		public virtual void childGotFocus(Control child)
		{
		}

		/// <summary>The smallest size a window holding this control may be tracked to.</summary>
		public virtual Point getMinTrackSize()
		{
			System.Drawing.Size s = getPeer().MinimumSize;
			return new Point(s.Width, s.Height);
		}

		private global::com.ms.wfc.core.CancelEventHandler closingHandler;

		/// <summary>The handler is called from onClosing, before the holding window closes.</summary>
		public virtual void addOnClosing(global::com.ms.wfc.core.CancelEventHandler value)
		{
			closingHandler = (global::com.ms.wfc.core.CancelEventHandler)global::com.ms.lang.Delegate.combine(closingHandler, value);
		}

		/// <summary>Called by the window holding this control before it closes; the event may cancel.</summary>
		public virtual void onClosing(global::com.ms.wfc.core.CancelEvent e)
		{
			if (closingHandler != null)
			{
				closingHandler.invoke(this, e);
			}
		}

		/// <summary>Called by the window holding this control after it closed.</summary>
		public virtual void onClosed(global::com.ms.wfc.core.Event e)
		{
		}
	}
}
