using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace tests.p013
{
	/// <summary>
	/// "Renvonix Design.exe" reads HomeDirectory from HKLM (Mono's registry, here in a temporary
	/// folder), loads HomeDirectory/Program/renvonix-executive.dll and calls Executive.main. The
	/// executive then makes its download folder under that HomeDirectory and waits at the licence page.
	/// </summary>
	public class LauncherTests
	{
		[Fact]
		public void MainStartsTheExecutiveOfTheHomeDirectory()
		{
			string root = Path.Combine(Path.GetTempPath(), "p013-" + Guid.NewGuid().ToString("N"));
			string home = Path.Combine(root, "home");
			string product = Path.Combine(root, "machine", "LocalMachine", "software", "renvonix, inc.", "renvonix design");
			Directory.CreateDirectory(Path.Combine(home, "Program"));
			Directory.CreateDirectory(product);
			File.WriteAllText(Path.Combine(product, "values.xml"), "<values>\n<value name=\"HomeDirectory\"\ntype=\"string\">" + home + "/</value>\n</values>\n");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renvonix-executive.dll"), Path.Combine(home, "Program", "renvonix-executive.dll"));

			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Renvonix Design.exe") + "\"");
			start.UseShellExecute = false;
			start.EnvironmentVariables["HOME"] = Path.Combine(root, "user");
			start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine");
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			bool started = false;
			bool exited;
			using (Process process = Process.Start(start))
			{
				for (int i = 0; i < 300 && !started && !process.HasExited; i++)
				{
					Thread.Sleep(100);
					started = Directory.Exists(Path.Combine(home, "Temp", "Downloads"));
				}
				// Without a licence key the start must still be waiting (at the licence page).
				exited = process.WaitForExit(2000);
				if (!exited)
					process.Kill();
			}
			Directory.Delete(root, true);

			Assert.True(started, "the executive did not start from " + home);
			Assert.False(exited, "the start ended instead of waiting at the licence page");
		}
	}
}
