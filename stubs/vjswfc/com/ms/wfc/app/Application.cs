// Stand-in for WFC (com.ms.wfc.app), written for this project: the application's message loop,
// handing on to System.Windows.Forms.Application.
namespace com.ms.wfc.app
{
	public class Application
	{
		/// <summary>Handles the window messages that are waiting, then returns.</summary>
		public static void doEvents() => System.Windows.Forms.Application.DoEvents();

		/// <summary>As doEvents(); the message number that the caller expects is not told apart here.</summary>
		public static void doEvents(int message) => System.Windows.Forms.Application.DoEvents();

		/// <summary>As doEvents(); the range of message numbers that the caller pumps is not told apart here.</summary>
		public static void doEvents(int firstMessage, int lastMessage) => System.Windows.Forms.Application.DoEvents();

		/// <summary>Runs the message loop until the form closes.</summary>
		public static void run(global::com.ms.wfc.ui.Form form) => System.Windows.Forms.Application.Run((System.Windows.Forms.Form)form.getPeer());

		public static void run() => System.Windows.Forms.Application.Run();

		public static void exit() => System.Windows.Forms.Application.Exit();

		public static void exitThread() => System.Windows.Forms.Application.ExitThread();

		private static global::com.ms.wfc.core.EventHandler idle, settingChange;

		private static bool hooked;

		private static void hook()
		{
			if (!hooked)
			{
				hooked = true;
				System.Windows.Forms.Application.Idle += (s, e) => idle?.invoke(null, global::com.ms.wfc.core.Event.EMPTY);
				Microsoft.Win32.SystemEvents.UserPreferenceChanged += (s, e) => settingChange?.invoke(null, global::com.ms.wfc.core.Event.EMPTY);
			}
		}

		private static ThreadExceptionEventHandler threadException;

		/// <summary>Calls the handler with each exception that a UI thread leaves unhandled, instead of the default dialog.</summary>
		public static void addOnThreadException(ThreadExceptionEventHandler h)
		{
			if (threadException == null)
			{
				System.Windows.Forms.Application.ThreadException += (s, e) => threadException?.invoke(s, new ThreadExceptionEvent(e.Exception));
			}
			threadException = (ThreadExceptionEventHandler)global::com.ms.lang.Delegate.combine(threadException, h);
		}

		/// <summary>Calls the handler each time the message loop runs out of messages.</summary>
		public static void addOnIdle(global::com.ms.wfc.core.EventHandler h)
		{
			hook();
			idle = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(idle, h);
		}

		public static void removeOnIdle(global::com.ms.wfc.core.EventHandler h) => idle = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(idle, h);

		/// <summary>Calls the handler when a system setting (colors, fonts, metrics) changes.</summary>
		public static void addOnSettingChange(global::com.ms.wfc.core.EventHandler h)
		{
			try
			{
				hook();
			}
			catch (System.Exception)
			{
				// No system event source on this platform: setting changes are never reported.
			}
			settingChange = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(settingChange, h);
		}

		public static void removeOnSettingChange(global::com.ms.wfc.core.EventHandler h) => settingChange = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(settingChange, h);

		/// <summary>The WFC form that is active, or null.</summary>
		public static global::com.ms.wfc.ui.Form getActiveForm() => global::com.ms.wfc.ui.Control.fromPeer(System.Windows.Forms.Form.ActiveForm) as global::com.ms.wfc.ui.Form;

		public static Locale getCurrentLocale() => new Locale(System.Globalization.CultureInfo.CurrentCulture);

		private sealed class Filter : System.Windows.Forms.IMessageFilter
		{
			internal readonly IMessageFilter target;

			internal Filter(IMessageFilter target) => this.target = target;

			public bool PreFilterMessage(ref System.Windows.Forms.Message m) => target.preFilterMessage(new Message(m));
		}

		private static readonly System.Collections.Generic.List<Filter> filters = new System.Collections.Generic.List<Filter>();

		private static System.Windows.Forms.Control loop;

		public static void addMessageFilter(IMessageFilter f)
		{
			if (loop == null)
			{
				// Thread messages posted to this (the loop's) thread reach the filters through the loop.
				loop = new System.Windows.Forms.Control();
				System.IntPtr handle = loop.Handle;
				global::com.ms.win32.User32.setThreadMessageLoop((msg, wParam, lParam) => loop.BeginInvoke((System.Action)(() =>
				{
					System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(System.IntPtr.Zero, msg, (System.IntPtr)wParam, (System.IntPtr)lParam);
					foreach (Filter each in filters.ToArray())
					{
						each.PreFilterMessage(ref m);
					}
				})));
			}
			Filter w = new Filter(f);
			filters.Add(w);
			System.Windows.Forms.Application.AddMessageFilter(w);
		}
	}
}
