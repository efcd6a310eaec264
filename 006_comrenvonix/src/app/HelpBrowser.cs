/*
 * Shows help pages in an embedded HTML control inside a managed browser window.
 * createThreadedBrowser hands a HelpRunner to the application thread pool, and the runner's
 * createBrowser builds the HelpBrowser. The constructor then runs init, which lays out the
 * control, places the window near the right screen edge, shows it and loads the home URL,
 * reporting progress through BusyBodyManager. homeUrl stays as given, while currentUrl follows
 * each setURL call. One fixed system message and parameter pair hides the window instead of being
 * passed on.
 */
namespace com.renvonix.app{
	public class HelpBrowser:com.renvonix.ui.StandardManagedBrowser
	{
		[com.ms.vjsharp.cor.JavaFlags(32778)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static java.lang.Class helpBrowserClass = java.lang.Class.FromType(typeof(HelpBrowser));
		/// <summary>
		/// init passes 0 as the insert-after handle, which equals HWND_TOP. It passes 0x14 as the
		/// flags, which is SWP_NOZORDER plus SWP_NOACTIVATE as defined here.
		/// </summary>
		private const  int HWND_TOP=0;
		private const  int HWND_BOTTOM=1;
		private const  int HWND_TOPMOST=-1;
		private const  int HWND_NOTOPMOST=-2;
		private const  int SWP_NOSIZE=0x1;
		private const  int SWP_NOMOVE=0x2;
		private const  int SWP_NOZORDER=0x4;
		private const  int SWP_NOREDRAW=0x8;
		private const  int SWP_NOACTIVATE=0x10;
		private const  int SWP_FRAMECHANGED=0x20;
		private const  int SWP_SHOWWINDOW=0x40;
		private const  int SWP_HIDEWINDOW=0x80;
		private const  int SWP_NOCOPYBITS=0x100;
		private const  int SWP_NOOWNERZORDER=0x200;
		private const  int SWP_NOSENDCHANGING=0x400;
		private string homeUrl;
		private string currentUrl;
		private com.ms.wfc.html.HTMLControl HTMLControl1;
		private com.ms.wfc.ui.Rectangle currentSize;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HelpBrowser(com.renvonix.ui.StandardBrowser commandBrowser,string homeUrl,com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject):base(commandBrowser)
		{
			// The control and the rectangle must exist before init runs, because init configures
			// the control and fills the rectangle.
			this.HTMLControl1=new com.ms.wfc.html.HTMLControl();
			this.currentSize=new com.ms.wfc.ui.Rectangle();
			this.homeUrl=this.currentUrl=homeUrl;
			this.init(busyBodyContextObject);
			return ;
		}
		/// <summary>
		/// Builds no window itself: it wraps the arguments in a HelpRunner and assigns it to the
		/// pool under the name Help Browser. Because the method is synchronized and also holds the
		/// helpBrowserClass monitor, concurrent calls reach the pool one at a time. The finally
		/// block releases the monitor even if the assignment throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void  createThreadedBrowser(ClientShell shell,string Url,com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			object __monitor=HelpBrowser.helpBrowserClass;
			System.Threading.Monitor.Enter(__monitor);
			try
			{
				HelpBrowser.HelpRunner runner=new HelpBrowser.HelpRunner(shell,Url,busyBodyContextObject);
				com.renvonix.utils.ApplicationContext.getSingleton().getThreadPool().assignThreadTo(runner, "Help Browser");
			}
			finally
			{
				System.Threading.Monitor.Exit(__monitor);
			}
		}
		/// <summary>
		/// The control is pointed at the new address before currentUrl changes, so if that call
		/// throws, currentUrl keeps the previous address.
		/// </summary>
		public virtual void  setURL(string url)
		{
			this.HTMLControl1.setURL(url);
			this.currentUrl=url;
		}
		/// <summary>
		/// Returns a new HelpProfilePrototype bound to this browser on every call.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.utils.ProfilePrototype  getProfilePrototype()
		{
			return new HelpBrowser.HelpProfilePrototype(this);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  defWndProc(com.ms.wfc.app.Message message)
		{
			// For this one message and parameter pair the window is only hidden and the base
			// handler is not called; every other message goes to the base.
			if(message.msg==274 && message.wParam==61536)
			{
                this.setVisible(false);
				return ;
			}
			base.defWndProc(message);
			return ;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDestroyHandle(com.ms.wfc.core.Event @event)
		{
			base.onDestroyHandle(@event);
		}
		private void  init(com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			// The finally block calls terminate whether or not a step throws. On success stop has
			// already run, so both are called.
			try
			{
				com.renvonix.utils.IBusyBodyContextObject context = busyBodyContextObject;
				// Three values are handed to start; after that the method calls consume three
				// times before stop.
				int[] system=new int[]{
										  0x14,
										  0x46,
										  0xA};
				com.renvonix.utils.BusyBodyManager.start(context,system);
				com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContextObject,com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LOADING_HELP"));
				com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);

				this.setIcon((com.ms.wfc.ui.Icon)(object)com.renvonix.executive.locale.LImage.getLocalizedImage("HELPDOC"));
                // The window stays hidden while its icon, title, control and bounds are set, and
                // is shown only after SetWindowPos, so it appears at its final place.
                this.setVisible(false);
				this.setText(com.renvonix.executive.locale.LString.getLocalizedString("HELP_WINDOW_TITLE"));
				this.HTMLControl1.setDock(5);
				this.HTMLControl1.setSize(new com.ms.wfc.ui.Point(250,328));
				this.HTMLControl1.setTabIndex(0);
				// The tab stop is off while the control is attached and shown, then turned back
				// on.
				this.HTMLControl1.setTabStop(false);
				((com.ms.wfc.ui.AxHost)this.HTMLControl1).setContainingForm((com.ms.wfc.ui.Form)this);
				this.HTMLControl1.setParent(this.getContents());
				this.HTMLControl1.show();
				this.HTMLControl1.setTabStop(true);
                this.getStatusBar().hide();
				// The window is 621 by 600 at the top of the screen, with its right edge pulled in
				// by twice metric 45. For example, if metric 61 returns 1920 and metric 45 returns
				// 17, scrollBarsize is 34 and the left edge is 1920 - (621 + 34) = 1265.
				int screenWidth=com.ms.wfc.win32.Windows.GetSystemMetrics(61);
				int width=621;
				int height=600;
				int scrollBarsize=com.ms.wfc.win32.Windows.GetSystemMetrics(45)*2;
				int newLocation=screenWidth-(width+scrollBarsize);
				this.currentSize.setBounds(newLocation,0,width,height);
				com.ms.wfc.win32.Windows.SetWindowPos(this.getHandle(),0,this.currentSize.x,this.currentSize.y,this.currentSize.width,this.currentSize.height,0x14);
				com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
                this.setVisible(true);
				// The home page loads only after the window is visible, and this sets currentUrl
				// again to the value the constructor gave it.
				this.setURL(this.homeUrl);
				com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
				com.renvonix.utils.BusyBodyManager.stop(busyBodyContextObject);
			}
			finally
			{
				com.renvonix.utils.BusyBodyManager.terminate(busyBodyContextObject);
			}
			return ;
		}
		/// <summary>
		/// Keeps the constructor arguments until createBrowser is called, which passes them on
		/// along with the shell field from the base runner.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class HelpRunner:com.renvonix.ui.StandardBrowserRunner
		{
			private string homeUrl;
			private com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject;
			public HelpRunner(ClientShell shell,string homeUrl,com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject):base(shell)
			{
				this.homeUrl=homeUrl;
				this.busyBodyContextObject=busyBodyContextObject;
			}
			public override com.renvonix.ui.StandardBrowser  createBrowser()
			{
				return new HelpBrowser(this.shell, this.homeUrl, this.busyBodyContextObject);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(32)][com.ms.vjsharp.cor.InnerAttribute()]
		public class HelpProfilePrototype:com.renvonix.utils.ProfilePrototype
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private HelpBrowser browser;
			/// <summary>
			/// Keeps the browser that created it. A null browser makes the constructor throw
			/// NullPointerException, after the field has already been assigned.
			/// </summary>
			public HelpProfilePrototype(HelpBrowser b)
			{
				this.browser=b;
				if(!(b!=null))
				{
					throw new java.lang.NullPointerException();
				}
			}
		}
	}
}
