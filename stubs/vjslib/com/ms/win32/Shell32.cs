// Stand-in for the J# runtime (com.ms.win32), written for this project: the shell calls, handing on to
// System.Diagnostics.Process.
namespace com.ms.win32
{
	public class Shell32
	{
		/// <summary>Opens a file or program with its verb and parameters; false when it could not be started.</summary>
		public static bool ShellExecuteEx(SHELLEXECUTEINFO info)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(info.lpFile, info.lpParameters ?? "");
				start.UseShellExecute = true;
				if (info.lpVerb != null && info.lpVerb != "open")
				{
					start.Verb = info.lpVerb;
				}
				if (info.lpDirectory != null)
				{
					start.WorkingDirectory = info.lpDirectory;
				}
				System.Diagnostics.Process process = System.Diagnostics.Process.Start(start);
				info.hInstApp = 33;
				info.hProcess = process == null ? 0 : process.Id;
				return true;
			}
			catch (System.Exception)
			{
				info.hInstApp = 2;
				return false;
			}
		}
	}
}
