// Stand-in for WFC (com.ms.wfc.app), written for this project: the application's message loop,
// handing on to System.Windows.Forms.Application.
namespace com.ms.wfc.app
{
	public class Application
	{
		/// <summary>Handles the window messages that are waiting, then returns.</summary>
		public static void doEvents() => System.Windows.Forms.Application.DoEvents();

		/// <summary>Runs the message loop until the form closes.</summary>
		public static void run(global::com.ms.wfc.ui.Form form) => System.Windows.Forms.Application.Run((System.Windows.Forms.Form)form.getPeer());

		public static void run() => System.Windows.Forms.Application.Run();

		public static void exit() => System.Windows.Forms.Application.Exit();

		public static void exitThread() => System.Windows.Forms.Application.ExitThread();
	}
}
