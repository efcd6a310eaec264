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
	}
}
