using System;
using System.IO;
using com.renvonix.executive.setup;
using Xunit;

namespace tests.p014
{
	/// <summary>
	/// The install helpers run as "main &lt;file&gt;": UnregisterServer keeps every failure to itself,
	/// SecurityHelper prints it; a file that is not there is left alone by both.
	/// </summary>
	public class InstallHelperTests
	{
		[Fact]
		public void HelpersLeaveAMissingFileAlone()
		{
			string dir = Path.Combine(Path.GetTempPath(), "p014-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string missing = Path.Combine(dir, "missing.dll");
			string cwd = Environment.CurrentDirectory;
			try
			{
				Assert.Equal("", Printed(() => UnregisterServer.main(new[] { missing })));
				Assert.Equal("", Printed(() => SecurityHelper.main(new[] { missing })));
				// No argument at all is swallowed like any other failure.
				Assert.Equal("", Printed(() => UnregisterServer.main(new string[0])));
				Assert.False(File.Exists(missing));
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void SecurityHelperPrintsWhyAnExistingFileFailed()
		{
			string file = Path.GetTempFileName();
			try
			{
				// The Windows security calls it makes are not on this system: it says so and returns.
				string printed = Printed(() => SecurityHelper.main(new[] { file }));
				Assert.True(printed.Contains("advapi32"), printed);
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>What the action printed on java.lang.System.out.</summary>
		private static string Printed(Action action)
		{
			java.io.PrintStream saved = java.lang.System.@out;
			MemoryStream text = new MemoryStream();
			java.lang.System.setOut(new java.io.PrintStream(text, true));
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
	}
}
