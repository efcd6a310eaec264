// Stand-in for WFC (com.ms.wfc.ui), written for this project: a top-level window over System.Windows.Forms.Form.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class Form : Control
	{
		private global::com.ms.wfc.core.CancelEventHandler closingHandler;

		public Form()
		{
			form().FormClosing += (s, e) =>
			{
				global::com.ms.wfc.core.CancelEvent c = new global::com.ms.wfc.core.CancelEvent(e.Cancel);
				onClosing(c);
				e.Cancel = c.cancel;
			};
			hookForm();
			watchChildren(form());
			form().VisibleChanged += (s, e) => shown |= form().Visible;
		}

		private bool shown;

		/// <summary>A window made before the form is shown (through getHandle, e.g. as a dialog's owner) does not
		/// create the form: onCreateControl waits for its showing.</summary>
		internal override bool createsControlWithHandle()
		{
			return form().Visible;
		}

		/// <summary>WFC creates a form (createControl) when it is first shown: a window made earlier (through getHandle,
		/// e.g. to lock its updates while it is built) does not count.</summary>
		public override bool getCreated()
		{
			return shown && base.getCreated();
		}

		protected override WF.Control createPeer()
		{
			return new FormPeer(this);
		}

		private MainMenu menu;

		public virtual MainMenu getMenu()
		{
			return menu;
		}

		public virtual void setMenu(MainMenu value)
		{
			menu = value;
			((WF.Form)getPeer()).Menu = value == null ? null : value.toSystem();
		}

		public virtual void setShowInTaskbar(bool value)
		{
			form().ShowInTaskbar = value;
		}

		public virtual void setTopMost(bool value)
		{
			form().TopMost = value;
		}

		/// <summary>The button that Enter presses; null for none.</summary>
		public virtual void setAcceptButton(Button button)
		{
			form().AcceptButton = button == null ? null : (WF.IButtonControl)button.getPeer();
		}

		/// <summary>The button that Escape presses; null for none.</summary>
		/// <summary>Any IButtonControl: a WFC control whose peer is a System.Windows.Forms button control serves directly.</summary>
		public virtual void setAcceptButton(IButtonControl button)
		{
			Control c = button as Control;
			form().AcceptButton = c == null ? null : c.getPeer() as WF.IButtonControl;
		}

		public virtual void setCancelButton(IButtonControl button)
		{
			Control c = button as Control;
			form().CancelButton = c == null ? null : c.getPeer() as WF.IButtonControl;
		}

		public virtual void setCancelButton(Button button)
		{
			form().CancelButton = button == null ? null : (WF.IButtonControl)button.getPeer();
		}

		/// <summary>One of FormBorderStyle's values.</summary>
		public virtual void setBorderStyle(int value)
		{
			form().FormBorderStyle = (WF.FormBorderStyle)value;
		}

		/// <summary>A FormBorderStyle value (the numbering of System.Windows.Forms).</summary>
		public virtual int getBorderStyle()
		{
			return (int)form().FormBorderStyle;
		}

		/// <summary>One of FormStartPosition's values.</summary>
		public virtual void setStartPosition(int value)
		{
			form().StartPosition = (WF.FormStartPosition)value;
		}

		public virtual void setMinimizeBox(bool value)
		{
			form().MinimizeBox = value;
		}

		public virtual void setMaximizeBox(bool value)
		{
			form().MaximizeBox = value;
		}

		public virtual void setControlBox(bool value)
		{
			form().ControlBox = value;
		}

		public virtual void setIcon(Icon icon)
		{
			form().Icon = icon == null ? null : icon.toSystemIcon();
		}

		public virtual Form getOwner()
		{
			return fromPeer(form().Owner) as Form;
		}

		public virtual void setOwner(Form owner)
		{
			form().Owner = owner == null ? null : (WF.Form)owner.getPeer();
		}

		public virtual void activate()
		{
			form().Activate();
		}

		public virtual void addOnClosing(global::com.ms.wfc.core.CancelEventHandler value)
		{
			closingHandler = (global::com.ms.wfc.core.CancelEventHandler)global::com.ms.lang.Delegate.combine(closingHandler, value);
		}

		/// <summary>Called before the form closes; setting the event's cancel keeps it open.</summary>
		public virtual void onClosing(global::com.ms.wfc.core.CancelEvent e)
		{
			if (closingHandler != null)
			{
				closingHandler.invoke(this, e);
			}
		}

		/// <summary>Paints the background: by default the back colour.</summary>
		public override void onEraseBackground(PaintEvent e)
		{
			((FormPeer)getPeer()).paintBackground(e.graphics.toSystem(), e.clipRect);
		}

		/// <summary>Hands a window message to the window's default procedure.</summary>
		public override void defWndProc(global::com.ms.wfc.app.Message m)
		{
			WF.Message raw = m.toSystem();
			object[] args = new object[] { raw };
			typeof(WF.Control).GetMethod("DefWndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(getPeer(), args);
			m.result = ((WF.Message)args[0]).Result.ToInt32();
		}

		/// <summary>The form's window, whose background the WFC form paints through onEraseBackground.</summary>
		private class FormPeer : WF.Form
		{
			private readonly Form owner;

			public FormPeer(Form owner)
			{
				this.owner = owner;
			}

			protected override bool ProcessCmdKey(ref WF.Message m, WF.Keys keyData)
			{
				return owner.processCmdKey(toMSG(m), (int)keyData) || base.ProcessCmdKey(ref m, keyData);
			}

			internal void defCenterToScreen()
			{
				CenterToScreen();
			}

			internal void paintBackground(System.Drawing.Graphics g, Rectangle clip)
			{
				base.OnPaintBackground(new WF.PaintEventArgs(g, new System.Drawing.Rectangle(clip.x, clip.y, clip.width, clip.height)));
			}

			protected override void OnPaintBackground(WF.PaintEventArgs e)
			{
				if (owner.getPeer() == null)
				{
					base.OnPaintBackground(e);
					return;
				}
				Graphics g = new Graphics(e.Graphics);
				try
				{
					owner.onEraseBackground(new PaintEvent(g, new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height)));
				}
				finally
				{
					g.release();
				}
			}
		}

		private WF.Form form()
		{
			return (WF.Form)getPeer();
		}

		public virtual bool getIsMDIContainer()
		{
			return form().IsMdiContainer;
		}

		/// <summary>The control that holds the MDI children.</summary>
		public virtual Control getMDIClient()
		{
			foreach (WF.Control c in form().Controls)
			{
				if (c is WF.MdiClient)
				{
					Control result = fromPeer(c);
					return result ?? new MdiClientControl((WF.MdiClient)c);
				}
			}
			return null;
		}

		/// <summary>Places the form in the middle of the screen.</summary>
		public virtual void centerToScreen()
		{
			FormPeer p = getPeer() as FormPeer;
			if (p != null)
			{
				p.defCenterToScreen();
			}
		}

		/// <summary>Called when a control inside the form gets the focus.</summary>
		public virtual void childGotFocus(Control child)
		{
		}

		/// <summary>Every control added below the form, at any depth, reports its focus to childGotFocus.</summary>
		private void watchChildren(WF.Control parent)
		{
			parent.ControlAdded += (sender, e) => watch(e.Control);
			foreach (WF.Control c in parent.Controls)
			{
				watch(c);
			}
		}

		private void watch(WF.Control c)
		{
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

		public virtual void close()
		{
			form().Close();
		}

		/// <summary>Shows the form as a modal dialog; the DialogResult (System.Windows.Forms numbering) that ended it.</summary>
		public virtual int showDialog()
		{
			return modal(() => form().ShowDialog());
		}

		/// <summary>Shows a modal dialog. Windows activates again the window that was active before it (its owner), whose
		/// focus goes back to its active control; Mono leaves that to a window manager (XplatUI.Activate), and without one
		/// no window had the focus after a dialog, nor took it on a click.</summary>
		internal static int modal(System.Func<WF.DialogResult> show)
		{
			WF.Form active = null;
			foreach (WF.Form f in WF.Application.OpenForms)
			{
				if (f.ContainsFocus)
				{
					active = f;
				}
			}
			int result = (int)show();
			active?.Focus();
			return result;
		}

		/// <summary>The font size that the layout was made for; System.Windows.Forms scales from its own font.</summary>
		/// <summary>The room kept around the controls when the form scrolls.</summary>
		public virtual void setAutoScrollMargin(Point margin)
		{
			form().AutoScrollMargin = new System.Drawing.Size(margin.x, margin.y);
		}

		public virtual bool getAutoScale()
		{
			return form().AutoScaleMode != WF.AutoScaleMode.None;
		}

		/// <summary>Whether the form scales itself to its font (from the base size that setAutoScaleBaseSize gives).</summary>
		public virtual void setAutoScale(bool value)
		{
			form().AutoScaleMode = value ? WF.AutoScaleMode.Font : WF.AutoScaleMode.None;
		}

		public virtual IButtonControl getAcceptButton()
		{
			return fromPeer(form().AcceptButton as WF.Control) as IButtonControl;
		}

		public virtual IButtonControl getCancelButton()
		{
			return fromPeer(form().CancelButton as WF.Control) as IButtonControl;
		}

		/// <summary>Whether the form is shown as a modal dialog.</summary>
		public virtual bool getModal()
		{
			return form().Modal;
		}

		public virtual void addOwnedForm(Form owned)
		{
			form().AddOwnedForm(owned.form());
		}

		/// <summary>Places the form on the desktop (screen coordinates, the task bar left out).</summary>
		public virtual void setDesktopLocation(Point p)
		{
			form().DesktopLocation = new System.Drawing.Point(p.x, p.y);
		}

		/// <summary>The forms that this form owns.</summary>
		public virtual Form[] getOwnedForms()
		{
			WF.Form[] owned = form().OwnedForms;
			Form[] result = new Form[owned.Length];
			for (int i = 0; i < owned.Length; i++)
			{
				result[i] = fromPeer(owned[i]) as Form;
			}
			return result;
		}

		public virtual void setAutoScaleBaseSize(Point size)
		{
			form().AutoScaleBaseSize = new System.Drawing.Size(size.x, size.y);
		}

		/// <summary>The WFC face of a System.Windows.Forms.MdiClient that the form made itself.</summary>
		private class MdiClientControl : Control
		{
			public MdiClientControl(WF.MdiClient client) : base(client)
			{
			}
		}

		private global::com.ms.wfc.core.EventHandler closedHandler, activateHandler, deactivateHandler;

		private bool closedHooked;

		private void hookForm()
		{
			if (!closedHooked)
			{
				closedHooked = true;
				form().FormClosed += (s, e) =>
				{
					onClosed(global::com.ms.wfc.core.Event.EMPTY);
					// A modeless form is disposed as it closes (WFC's close), and Windows then activates its owner, which
					// Mono leaves to a window manager.
					if (!form().Modal)
					{
						WF.Form owner = form().Owner;
						dispose();
						owner?.Focus();
					}
				};
				form().Activated += (s, e) => onActivate(global::com.ms.wfc.core.Event.EMPTY);
				form().Deactivate += (s, e) => onDeactivate(global::com.ms.wfc.core.Event.EMPTY);
			}
		}

		public virtual void addOnClosed(global::com.ms.wfc.core.EventHandler value)
		{
			hookForm();
			closedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(closedHandler, value);
		}

		public virtual void removeOnClosed(global::com.ms.wfc.core.EventHandler value)
		{
			closedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(closedHandler, value);
		}

		public virtual void addOnActivate(global::com.ms.wfc.core.EventHandler value)
		{
			hookForm();
			activateHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(activateHandler, value);
		}

		public virtual void removeOnActivate(global::com.ms.wfc.core.EventHandler value)
		{
			activateHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(activateHandler, value);
		}

		public virtual void addOnDeactivate(global::com.ms.wfc.core.EventHandler value)
		{
			hookForm();
			deactivateHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(deactivateHandler, value);
		}

		public virtual void removeOnDeactivate(global::com.ms.wfc.core.EventHandler value)
		{
			deactivateHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(deactivateHandler, value);
		}

		public virtual void onClosed(global::com.ms.wfc.core.Event e)
		{
			closedHandler?.invoke(this, e);
		}

		public virtual void onActivate(global::com.ms.wfc.core.Event e)
		{
			activateHandler?.invoke(this, e);
		}

		public virtual void onDeactivate(global::com.ms.wfc.core.Event e)
		{
			deactivateHandler?.invoke(this, e);
		}

		/// <summary>A FormWindowState value.</summary>
		public virtual int getWindowState()
		{
			return (int)form().WindowState;
		}

		public virtual void setWindowState(int value)
		{
			form().WindowState = (WF.FormWindowState)value;
		}

		public virtual int getDialogResult()
		{
			return (int)form().DialogResult;
		}

		public virtual void setDialogResult(int value)
		{
			form().DialogResult = (WF.DialogResult)value;
		}

		public virtual Point getMinTrackSize()
		{
			return new Point(form().MinimumSize.Width, form().MinimumSize.Height);
		}

		public virtual Point getMaxTrackSize()
		{
			return new Point(form().MaximumSize.Width, form().MaximumSize.Height);
		}

		public virtual void setKeyPreview(bool value)
		{
			form().KeyPreview = value;
		}

		public virtual void setAutoScroll(bool value)
		{
			form().AutoScroll = value;
		}

		public virtual Control getActiveControl()
		{
			return fromPeer(form().ActiveControl);
		}

		public virtual void setActiveControl(Control value)
		{
			form().ActiveControl = value == null ? null : value.getPeer();
		}

		public virtual int showDialog(Form owner)
		{
			return modal(() => form().ShowDialog(owner == null ? null : owner.getPeer()));
		}

	}
}
