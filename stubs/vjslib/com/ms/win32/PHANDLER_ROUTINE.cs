// Stand-in for the J# runtime (com.ms.win32), written for this project: the console control handler
// that Kernel32.SetConsoleCtrlHandler calls.
namespace com.ms.win32
{
	public abstract class PHANDLER_ROUTINE
	{
		/// <summary>Called with the control event (0 Ctrl+C, 1 Ctrl+Break, 2 close); true when it was handled.</summary>
		public abstract bool phandler_routine(int fdwCtrlType);
	}
}
