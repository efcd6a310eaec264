using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace tests.p008
{
	/// <summary>
	/// SetupThumbnailViewer64 -s writes the viewer's CLSID, TypeLib and Interface keys under
	/// HKLM\Software\Classes and -u removes them. It runs as its own process on a Mono registry in a
	/// temporary folder (MONO_REGISTRY_PATH), where a key is a folder.
	/// </summary>
	public class ThumbnailViewerRegistrationTests
	{
		private const string Clsid = "{aa2121ee-0300-11d4-8d3b-544553540000}";
		private const string TypeLib = "{aa2121ee-0300-11d4-8d3b-544553540001}";
		private const string Interface = "{aa2121ee-0300-11d4-8d3b-544553540002}";

		[Fact]
		public void InstallWritesTheClassKeysAndUninstallRemovesThem()
		{
			string root = Path.Combine(Path.GetTempPath(), "p008-" + Guid.NewGuid().ToString("N"));
			string program = Path.Combine(root, "Program");
			string classes = Path.Combine(root, "machine", "LocalMachine", "software", "classes");
			Directory.CreateDirectory(program);
			foreach (string key in new[] { "clsid", "typelib", "interface" })
				Directory.CreateDirectory(Path.Combine(classes, key));
			string exe = Path.Combine(program, "SetupThumbnailViewer64.exe");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SetupThumbnailViewer64.exe"), exe);
			// The native viewer itself is not part of this build; the registrar only needs it beside it.
			File.WriteAllText(Path.Combine(program, "ad_thumbnail_viewer64.dll"), "");

			Assert.Equal(0, Run(root, exe, "-s"));
			string server = File.ReadAllText(Path.Combine(classes, "clsid", Clsid, "inprocserver32", "values.xml"));
			Assert.True(server.Contains("ad_thumbnail_viewer64.dll"), server);
			Assert.True(server.Contains("Apartment"), server);
			Assert.True(Directory.Exists(Path.Combine(classes, "typelib", TypeLib, "1.0", "0", "win32")));
			Assert.True(Directory.Exists(Path.Combine(classes, "interface", Interface, "typelib")));

			// A second uninstall finds nothing to delete and still succeeds quietly.
			Assert.Equal(0, Run(root, exe, "-S", "-u"));
			Assert.Equal(0, Run(root, exe, "-u", "-s"));
			Assert.False(Directory.Exists(Path.Combine(classes, "clsid", Clsid)));
			Assert.False(Directory.Exists(Path.Combine(classes, "typelib", TypeLib)));
			Assert.False(Directory.Exists(Path.Combine(classes, "interface", Interface)));
			Directory.Delete(root, true);
		}

		/// <summary>Exit code of the registrar; a message box it shows (an error) makes it time out.</summary>
		private static int Run(string root, string exe, params string[] args)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args));
			start.UseShellExecute = false;
			start.EnvironmentVariables["HOME"] = Path.Combine(root, "home");
			start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine");
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process process = Process.Start(start))
			{
				if (!process.WaitForExit(60000))
				{
					process.Kill();
					return -1;
				}
				return process.ExitCode;
			}
		}
	}
}
