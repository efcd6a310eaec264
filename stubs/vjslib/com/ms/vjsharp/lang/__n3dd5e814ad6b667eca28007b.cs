// Stand-in for the J# runtime (vjslib), written for this project: the monitor entry that compiled
// J# synchronized blocks call, under the generated class name that the code uses.
namespace com.ms.vjsharp.lang
{
	public static class __n3dd5e814ad6b667eca28007b
	{
		/// <summary>Enters the object's monitor; the block leaves it with System.Threading.Monitor.Exit.</summary>
		public static void Enter(object obj)
		{
			System.Threading.Monitor.Enter(obj);
		}
	}
}
