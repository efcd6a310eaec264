// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Runtime: memory figures, exit, exec.</summary>
	public class Runtime
	{
		private static readonly Runtime runtime = new Runtime();

		private Runtime()
		{
		}

		public static Runtime getRuntime() => runtime;

		public long totalMemory() => global::System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;

		public long freeMemory() => global::System.Math.Max(0, totalMemory() - global::System.GC.GetTotalMemory(false));

		public void gc() => global::System.GC.Collect();

		public void exit(int status) => System.exit(status);

		public Process exec(string command)
		{
			string[] parts = command.Split(new char[] { ' ' }, 2, global::System.StringSplitOptions.RemoveEmptyEntries);
			return exec(parts);
		}

		public Process exec(string[] cmdarray)
		{
			global::System.Diagnostics.ProcessStartInfo info = new global::System.Diagnostics.ProcessStartInfo(cmdarray[0]);
			global::System.Text.StringBuilder args = new global::System.Text.StringBuilder();
			for (int i = 1; i < cmdarray.Length; i++)
			{
				if (i > 1) args.Append(' ');
				args.Append(cmdarray[i].IndexOf(' ') >= 0 ? "\"" + cmdarray[i] + "\"" : cmdarray[i]);
			}
			info.Arguments = args.ToString();
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			try
			{
				return new Process(global::System.Diagnostics.Process.Start(info));
			}
			catch (global::System.ComponentModel.Win32Exception e)
			{
				throw new java.io.IOException(e.Message);
			}
		}
	}
}
