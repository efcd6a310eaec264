// Stand-in for the J# runtime (com.ms.lang), written for this project: the VM's own system calls.
namespace com.ms.lang
{
	public class SystemX
	{
		/// <summary>Runs a full garbage collection.</summary>
		public static void gc()
		{
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
		}
	
		private static bool exitAfterMainThread;

		/// <summary>When set, the process ends as the main thread returns: every thread started later runs as a background thread.</summary>
		public static void exitProcessAfterMainThreadReturns(bool exit)
		{
			exitAfterMainThread = exit;
		}

		/// <summary>Whether threads are to be background threads (see exitProcessAfterMainThreadReturns).</summary>
		public static bool isExitingAfterMainThread()
		{
			return exitAfterMainThread;
		}
}
}
