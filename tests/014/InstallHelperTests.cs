using System;
using System.IO;
using com.renvonix.executive.setup;
using Xunit;

namespace tests.p014
{
	/// <summary>
	/// The install helpers run as "main &lt;file&gt;": UnregisterServer loads the DLL from the DLL's own
	/// folder, SecurityHelper leaves a file that is not there alone and prints why it failed on one that is.
	/// </summary>
	public class InstallHelperTests
	{
		[Fact]
		public void UnregisterServerWorksInTheDllsFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "p014-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string cwd = Environment.CurrentDirectory;
			try
			{
				UnregisterServer.main(new[] { Path.Combine(dir, "missing.dll") });
				Assert.Equal(dir, Environment.CurrentDirectory);
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void SecurityHelperLeavesAMissingFileAloneAndPrintsWhyAnotherFailed()
		{
			string file = Path.GetTempFileName();
			try
			{
				Assert.Equal("", Printed(() => SecurityHelper.main(new[] { file + ".missing" })));
				// The Windows security library that it calls is not on this system: it names it and returns.
				string printed = Printed(() => SecurityHelper.main(new[] { file }));
				Assert.True(printed.IndexOf("advapi32", StringComparison.OrdinalIgnoreCase) >= 0, printed);
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>What the action printed on java.lang.System.out from its own thread: the client's other threads
		/// print their problem reports there too, and those go on to the stream that was set.</summary>
		private static string Printed(Action action)
		{
			java.io.PrintStream saved = java.lang.System.@out;
			MemoryStream text = new MemoryStream();
			java.lang.System.setOut(new java.io.PrintStream(new ThreadOutputStream(new java.io.PrintStream(text, true), saved), true));
			try
			{
				action();
			}
			finally
			{
				java.lang.System.setOut(saved);
			}
			return System.Text.Encoding.UTF8.GetString(text.ToArray());
		}

		private sealed class ThreadOutputStream : java.io.OutputStream
		{
			private readonly System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
			private readonly java.io.OutputStream own, others;

			public ThreadOutputStream(java.io.OutputStream own, java.io.OutputStream others)
			{
				this.own = own;
				this.others = others;
			}

			public override void write(int b)
			{
				(System.Threading.Thread.CurrentThread == thread ? own : others).write(b);
			}
		}
	}
}
