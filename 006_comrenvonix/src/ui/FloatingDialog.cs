/*
 * Shows a StandardPage inside a fixed, non-resizable tool window. The two-argument constructor
 * uses the page itself as the observer when it implements IDialogObserver, and otherwise a
 * DefaultDialogObserver. The full constructor builds the socket panel, runs initForm to style the
 * form and fill-dock the socket, and then places the page inset by the 3D border size. It then
 * sizes the client area to fit the page, and takes the page's text as the title.
 */
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	public class FloatingDialog : PlacedDialog
	{
		/// <summary>
		/// Read from the StyleSheet singleton once, when the class is initialized, and shared by
		/// every dialog.
		/// </summary>
		private static Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();

		private IDialogObserver observer;

		private StandardPage page;

		[JavaFlags(0)]
		public Container components;

		private Panel pageSocket;

		public FloatingDialog(Form owner, StandardPage page): this(owner, page, (page is IDialogObserver) ? (IDialogObserver)(page) : new FloatingDialog.DefaultDialogObserver())
		{
		}

		public FloatingDialog(Form owner, StandardPage page, IDialogObserver observer): base()
		{
			components = new Container();
			// pageSocket must exist before initForm runs, because initForm configures it and
			// installs it as the form's only control.
			pageSocket = new Panel();
			this.observer = observer;
			this.page = page;
			// The page's placement preference is copied before the form is set up.
			this.setIgnorePlacement(page.getIgnorePlacement());
			this.initForm();
			if (owner != null)
			{
				this.setOwner(owner);
			}

			// Example: a border of (2, 2) and a 300x200 page put the page at (2, 2) and make the
			// client area 304x204.
			Point systemBorder = com.ms.wfc.app.SystemInformation.get3DBorderSize();
			page.setVisible(true);
			page.setLocation(systemBorder.x, systemBorder.y);
			pageSocket.add(page);
			pageSocket.setVisible(true);
			// The client area, and so the fill-docked socket, takes the page's size plus its inset;
			// the page stays at its own fixed size.
			pageSocket.setSize(page.getSize());
			// This replaces the 275x60 placeholder size set by initForm.
			this.setClientSize(page.getSize().x + 2 * systemBorder.x, page.getSize().y + 2 * systemBorder.y);
			this.setBackColor(DIALOG_BACKGROUND);
			// The page's text replaces the "StandardDialog" placeholder title set by initForm.
			this.setText(page.getText());
		}

		[JavaFlags(17)]
		public void showThreadedModelessDialog()
		{
			Form owner = this.getOwner();
			show();
		}

		private void initForm()
		{
			this.setText("StandardDialog");
			this.setBorderStyle(FormBorderStyle.FIXED_TOOLWINDOW);
			this.setAutoScale(true);
			this.setMaximizeBox(false);
			this.setMinimizeBox(false);
			this.setShowInTaskbar(false);
			this.setKeyPreview(true);
			this.setClientSize(275, 60);
			pageSocket.setFont(Font.DEFAULT_GUI);
			pageSocket.setLocation(new Point(0, 0));
			pageSocket.setTabIndex(0);
			pageSocket.setText("");
			pageSocket.setAnchor(ControlAnchor.ALL);
			// Fill docking makes the socket track the client area, so sizing the client area also
			// sizes the socket.
			pageSocket.setDock(ControlDock.FILL);
			this.setNewControls(new Control[]{pageSocket});
		}

		[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DefaultDialogObserver : IDialogObserver
		{
			/// <summary>
			/// The fallback observer allows OK and Apply to be enabled, accepts both when pressed,
			/// and ignores Cancel.
			/// </summary>
			public virtual bool canEnableOk(StandardDialog dialog)
			{
				return true;
			}

			public virtual bool processOk(StandardDialog dialog)
			{
				return true;
			}

			public virtual void processCancel(StandardDialog dialog)
			{
			}

			public virtual bool canEnableApply(StandardDialog dialog)
			{
				return true;
			}

			public virtual bool processApply(StandardDialog dialog)
			{
				return true;
			}

			public DefaultDialogObserver(): base()
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
