// Stand-in for the J# runtime (com.ms.win32), written for this project: the callback that
// EnumWindows and EnumThreadWindows call for each window.
namespace com.ms.win32
{
	public abstract class WNDENUMPROC
	{
		/// <summary>Called with each window's handle; returning false stops the walk.</summary>
		public abstract bool wndenumproc(int hwnd, int lparam);
	}
}
