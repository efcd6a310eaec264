using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using com.renvonix.executive;
using com.renvonix.executive.setup;
using Xunit;

namespace tests.p014
{
	/// <summary>
	/// The setup of renvonix-setup.dll as the executive starts it, behind the licence check: a
	/// Setup2 made for the executive, whose home folder comes from HKLM HomeDirectory. The discovery
	/// server can't be reached here, so a test puts the properties that it would send into the
	/// executive itself; scripts and bundles come from file:// addresses (patching from CD).
	/// The setup joins paths with backslashes: run with MONO_IOMAP=all.
	/// </summary>
	[Collection("Executive")]
	public class SetupTests : IDisposable
	{
		private const string ProductKey = "Software\\Renvonix, Inc.\\Renvonix Design";

		private readonly string root = Path.Combine(Path.GetTempPath(), "p014-" + Guid.NewGuid().ToString("N"));
		private readonly string web;
		private readonly object previousHome;
		private readonly Executive executive;
		/// <summary>The user's keys of the product, which the uninstall takes away: each test starts without them and puts them back.</summary>
		private readonly RegistrySnapshot userKeys = new RegistrySnapshot(Microsoft.Win32.Registry.CurrentUser, "Software\\Renvonix, Inc.");

		public SetupTests()
		{
			web = Path.Combine(root, "web");
			Directory.CreateDirectory(web);
			Directory.CreateDirectory(Path.Combine(root, "home", "Program"));
			Microsoft.Win32.RegistryKey product = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(ProductKey);
			previousHome = product.GetValue("HomeDirectory");
			product.SetValue("HomeDirectory", Path.Combine(root, "home") + "/");
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\Renvonix, Inc.", false);
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ProductKey);
			// With PDFCreator present the setup has no notice to show after an update.
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\PDFCreator");
			tests.p005.SplashDriver.SetExecutive(null);
			executive = Executive.getSingleton();
		}

		public void Dispose()
		{
			tests.p005.SplashDriver.SetExecutive(null);
			Microsoft.Win32.RegistryKey product = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(ProductKey);
			if (previousHome != null)
				product.SetValue("HomeDirectory", previousHome);
			else
				product.DeleteValue("HomeDirectory", false);
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\PDFCreator", false);
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\RenvonixSetupTest", false);
			userKeys.Restore();
			Directory.Delete(root, true);
		}

		/// <summary>What the discovery server would answer; a file:// script means patching from CD.</summary>
		private void Discovered(string name, string value)
		{
			java.util.Hashtable properties = (java.util.Hashtable)typeof(Executive).GetField("properties", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(executive);
			properties.put(name, value);
		}

		private const string CoreBundle =
			"<bundle><components>" +
			"<file name='core.txt' destination='$Program$' size='4'/>" +
			"<folder name='Samples' destination='$Program$'><folderFile name='a.txt' size='1'/></folder>" +
			"</components><actions>" +
			"<createRegistryKey rootKey='HKEY_CURRENT_USER' parentKey='Software' name='RenvonixSetupTest'/>" +
			"<setRegistryKeyValue rootKey='HKEY_CURRENT_USER' subKey='Software\\RenvonixSetupTest' name='Level' type='decimal' value='7'/>" +
			"</actions></bundle>";

		/// <summary>A release of that version: bundle "core" (and one for German) in web/Setup.xml.</summary>
		private void Release(string version)
		{
			WriteCab(Path.Combine(web, "core.cab"), "core.bun", CoreBundle, "core.txt", "core", "Samples\\a.txt", "a");
			File.WriteAllText(Path.Combine(web, "Setup.xml"),
				"<setup><fullInstall version='" + version + "'>" +
				"<fullBundle name='core' version='" + version + "' cabSize='2' installSize='3' checksum='0' url='$DownloadUrl$/core.cab' dest='$Program$'/>" +
				"<fullBundle name='core_deu' locale='deu' optional='Yes' version='" + version + "' cabSize='1' installSize='1' checksum='0' url='$Program$/deu.cab' dest='$Program$'/>" +
				"</fullInstall>" +
				"<patch fromVersion='1,0,0,0' toVersion='" + version + "'><patchBundle name='core' version='" + version + "' cabSize='1' installSize='1' checksum='7' url='$Home$/p.cab' alternateUrl='x'/></patch>" +
				"</setup>");
		}

		private string Program(string name)
		{
			return Path.Combine(executive.programDir.getAbsolutePath(), name);
		}

		[Fact]
		public void ExecuteInstallsTheNewerReleaseAndUninstallRemovesIt()
		{
			Setup2 setup = new Setup2(executive);
			setup.database.storeObject("InstalledVersion", new VersionObject("1,0,0,1"));
			setup.database.storeObject("InstalledBundles", new ArrayObject(new Bundle[0]));
			Release("1,0,0,2");
			Discovered("SetupScriptUrl", "file://" + Path.Combine(web, "Setup.xml"));
			Discovered("SetupScriptVersion", "1,0,0,2");
			Discovered("DownloadUrl", "file://" + web);

			setup.execute();

			Assert.Equal("core", File.ReadAllText(Program("core.txt")));
			Assert.Equal("a", File.ReadAllText(Program("Samples/a.txt")));
			Assert.Equal(7, Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\RenvonixSetupTest").GetValue("Level"));
			// Executive.db, read again, holds the new version and the installed bundle.
			ExecutiveDatabase database = new ExecutiveDatabase(executive, new FileInfo(Program("Executive.db")));
			Assert.Equal("1,0,0,2", database.getObject("InstalledVersion", null).ToString());
			Bundle[] installed = (Bundle[])((ArrayObject)database.getObject("InstalledBundles", null)).get();
			Assert.Equal("core(Version 1,0,0,2)", Assert.Single(installed).ToString());
			Assert.Equal("1,0,0,2", ((SetupScript)database.getObject("SetupScript", null)).currentVersion);

			// What the setup put there itself, it takes away again.
			setup.uninstall();
			Assert.False(File.Exists(Program("core.txt")));
			Assert.False(Directory.Exists(Program("Samples")));
			Assert.Null(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\RenvonixSetupTest"));
		}

		/// <summary>A first installation has no installed version stored yet: the release is installed.</summary>
		[Fact]
		public void AFirstInstallationWithNoStoredVersionInstallsTheRelease()
		{
			Setup2 setup = new Setup2(executive);
			setup.database.storeObject("InstalledBundles", new ArrayObject(new Bundle[0]));
			Release("1,0,0,2");
			Discovered("SetupScriptUrl", "file://" + Path.Combine(web, "Setup.xml"));
			Discovered("SetupScriptVersion", "1,0,0,2");
			Discovered("DownloadUrl", "file://" + web);

			setup.execute();

			Assert.Equal("core", File.ReadAllText(Program("core.txt")));
			ExecutiveDatabase database = new ExecutiveDatabase(executive, new FileInfo(Program("Executive.db")));
			Assert.Equal("1,0,0,2", database.getObject("InstalledVersion", null).ToString());
		}

		[Fact]
		public void AKeyThatIsNotStoredGivesTheCallersDefault()
		{
			ExecutiveDatabase database = new ExecutiveDatabase(executive, new FileInfo(Program("Executive.db")));
			VersionObject fallback = new VersionObject("1,0,0,0");
			Assert.Same(fallback, database.getObject("NoSuchKey", fallback));
		}

		/// <summary>
		/// The next release keeps Samples as a merging folder: the update removes the old release's
		/// elements, leaves the merged folder, and installs the new one.
		/// </summary>
		[Fact]
		public void AnUpdateRemovesTheOldReleaseAndKeepsTheMergedFolder()
		{
			Setup2 setup = new Setup2(executive);
			setup.database.storeObject("InstalledVersion", new VersionObject("1,0,0,1"));
			setup.database.storeObject("InstalledBundles", new ArrayObject(new Bundle[0]));
			Release("1,0,0,2");
			Discovered("SetupScriptUrl", "file://" + Path.Combine(web, "Setup.xml"));
			Discovered("SetupScriptVersion", "1,0,0,2");
			Discovered("DownloadUrl", "file://" + web);
			setup.execute();
			File.WriteAllText(Program("Samples/mine.txt"), "mine");

			Release("1,0,0,3");
			WriteCab(Path.Combine(web, "core.cab"), "core.bun", CoreBundle.Replace("name='Samples'", "name='Samples' merge='yes'").Replace("value='7'", "value='8'"),
				"core.txt", "cor3", "Samples\\a.txt", "b");
			Discovered("SetupScriptVersion", "1,0,0,3");
			new Setup2(executive).execute();

			Assert.Equal("cor3", File.ReadAllText(Program("core.txt")));
			Assert.Equal("b", File.ReadAllText(Program("Samples/a.txt")));
			Assert.True(File.Exists(Program("Samples/mine.txt")));
			Assert.Equal(8, Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\RenvonixSetupTest").GetValue("Level"));
			ExecutiveDatabase database = new ExecutiveDatabase(executive, new FileInfo(Program("Executive.db")));
			Assert.Equal("1,0,0,3", database.getObject("InstalledVersion", null).ToString());
		}

		[Fact]
		public void RebuiltDatabaseVerifiesListsAndUninstalls()
		{
			Release("1,0,0,2");
			File.WriteAllText(Program("core.txt"), "core");
			Directory.CreateDirectory(Program("Samples"));
			File.WriteAllText(Program("Samples/a.txt"), "a");
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\RenvonixSetupTest").SetValue("Level", 7);
			Setup2 setup = new Setup2(executive);
			setup.createExecutiveDatabase(web);
			setup.updateExecutiveDatabase();

			// A new setup reads what the rebuild stored.
			setup = new Setup2(executive);
			java.util.Vector problems = new java.util.Vector();
			Assert.True(setup.verifyInstallation(problems), string.Join("\n", Lines(problems)));
			java.util.Vector list = new java.util.Vector();
			setup.listInstallation(list);
			Assert.Equal(new[] {
				"File: Name=core.txt, Destination=" + executive.programDir.getAbsolutePath() + ", size=4, installedByInstaller=true",
				"Folder: Name=Samples, Destination=" + executive.programDir.getAbsolutePath(),
				"Folder File: Name=a.txt installedbyinstaller: True",
				"Registry Key: Root Key=HKEY_CURRENT_USER, Parent Key=Software, Name=RenvonixSetupTest",
				"Registry Key Value: Root Key=HKEY_CURRENT_USER, Subkey=Software\\RenvonixSetupTest, Name=Level, Type=decimal, Value=7" }, Lines(list));

			File.Delete(Program("core.txt"));
			Assert.False(setup.verifyInstallation(problems));
			Assert.Equal(new[] { "File " + Program("core.txt") + " not found." }, Lines(problems));

			setup.uninstall();
			// What the installer put there stays; the setup's own records go.
			Assert.True(File.Exists(Program("Samples/a.txt")));
			Assert.False(File.Exists(Program("Executive.db")));
			Assert.Null(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Renvonix, Inc."));
		}

		[Fact]
		public void ExecuteFetchesTheExecutiveThatTheSetupNeedsForTheNextStart()
		{
			WriteCab(Path.Combine(web, "renvonix-executive15.cab"), "renvonix-executive.dll", "next executive", "executive.dll", "licensing");
			Discovered("SetupCabUrl", "file://" + web + "/setup.cab");
			Setup2 setup = new Setup2(executive);
			Assert.False(setup.isSwappingExecutive());
			// Setup2 builds its swapper for the executive it was made with; this one is made for executive 15.
			typeof(Setup2).GetField("executiveSwapper", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(setup, new ExecutiveSwapper(setup, 15));
			object page = SplashForm.isClassInitialized() ? tests.p005.SplashDriver.Field(SplashForm.getSingleton(), "currentPage") : null;
			Thread user = new Thread(() =>
			{
				// The restart after the fetch fails here, as there is no "Renvonix Design.exe": the user is told, and exits.
				do
					page = tests.p005.SplashDriver.WaitForPage("TextPage", page);
				while (page != null && !(bool)tests.p005.SplashDriver.Field(page, "isModal"));
				tests.p005.SplashDriver.Press(page, SplashForm.BUTTON_EXIT);
			});
			user.Start();

			Assert.Throws<SetupCancelledException>(() => setup.execute());
			user.Join();

			Assert.Equal("next executive", File.ReadAllText(Program("renvonix-executive15.dll")));
			Assert.Equal("licensing", File.ReadAllText(Path.Combine(executive.homeDir.getAbsolutePath(), "executive.dll")));
			Assert.True(setup.isSwappingExecutive());
			Assert.Equal(15, Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ProductKey).GetValue("ExecutiveVersion"));
			string told = (string)tests.p005.SplashDriver.Field(page, "text");
			Assert.True(told.Contains("Renvonix Design.exe"), told);
		}

		/// <summary>A bundle's cab that is no cabinet is reported, not taken as extracted.</summary>
		[Fact]
		public void ACabThatIsNoCabinetIsNotTakenAsExtracted()
		{
			string cab = Path.Combine(web, "core.cab");
			File.WriteAllText(cab, "not a cabinet");

			Assert.Throws<CabExtractor.CabExtractorException>(() => CabExtractor.extractAll(cab, executive.programDir.getAbsolutePath() + "\\", executive.getUserInterface()));
		}

		[Fact]
		public void ScriptKeepsTheBundlesOfItsLocaleAndExpandsMacros()
		{
			Release("1,0,0,2");
			Setup2 setup = new Setup2(executive);
			string program = executive.programDir.getAbsolutePath();

			SetupScript german = new SetupScript(Path.Combine(web, "Setup.xml"), setup.bundleManager, "DEU");
			SetupScript english = new SetupScript(Path.Combine(web, "Setup.xml"), setup.bundleManager, "enu");

			Assert.Equal(new[] { "core", "core_deu" }, Array.ConvertAll(german.fullBundles, b => b.name));
			Assert.Equal("core", Assert.Single(english.fullBundles).name);
			Bundle deu = german.fullBundles[1];
			Assert.True(deu.isOptional);
			Assert.Equal(1000L, deu.cabSizeInBytes);
			Assert.Equal(program + "/deu.cab", deu.url);
			// An unknown macro stays as written; a patch bundle names the version it patches.
			Assert.Equal("$DownloadUrl$/core.cab", german.fullBundles[0].url);
			Bundle patch = Assert.Single(german.patchBundles);
			Assert.Equal("1,0,0,0", patch.patchesVersion);
			Assert.True(patch.isPatchBundle());
			Assert.Equal(executive.homeDir.getAbsolutePath() + "/p.cab", patch.url);

			// The first expander registered for a macro stays.
			setup.bundleManager.registerMacro("$Program$", new Fixed("elsewhere"));
			Assert.Equal(program + "\\x|" + program, setup.bundleManager.expandMacros("$Program$\\x|$Program$"));
		}

		private class Fixed : IMacroExpander
		{
			private readonly string text;

			public Fixed(string text)
			{
				this.text = text;
			}

			public string expand()
			{
				return text;
			}
		}

		private static string[] Lines(java.util.Vector vector)
		{
			string[] lines = new string[vector.size()];
			vector.copyInto(lines);
			vector.removeAllElements();
			return lines;
		}

		/// <summary>Writes an uncompressed cabinet holding the files (name, text, name, text, ...).</summary>
		private static void WriteCab(string path, params string[] namesAndTexts)
		{
			MemoryStream entries = new MemoryStream(), data = new MemoryStream();
			BinaryWriter e = new BinaryWriter(entries);
			for (int i = 0; i < namesAndTexts.Length; i += 2)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(namesAndTexts[i + 1]);
				e.Write(bytes.Length); e.Write((int)data.Length); e.Write((short)0);
				e.Write((short)0x5B8D); e.Write((short)0); e.Write((short)0x20);
				e.Write(Encoding.ASCII.GetBytes(namesAndTexts[i] + "\0"));
				data.Write(bytes, 0, bytes.Length);
			}
			byte[] payload = data.ToArray(), files = entries.ToArray();
			int dataStart = 36 + 8 + files.Length;
			using (BinaryWriter cab = new BinaryWriter(File.Create(path)))
			{
				cab.Write(Encoding.ASCII.GetBytes("MSCF")); cab.Write(0);
				cab.Write(dataStart + 8 + payload.Length); cab.Write(0); cab.Write(36 + 8); cab.Write(0);
				cab.Write((byte)3); cab.Write((byte)1); cab.Write((short)1); cab.Write((short)(namesAndTexts.Length / 2));
				cab.Write(0); cab.Write((short)0);
				cab.Write(dataStart); cab.Write((short)1); cab.Write((short)0);
				cab.Write(files);
				cab.Write(0); cab.Write((short)payload.Length); cab.Write((short)payload.Length); cab.Write(payload);
			}
		}
	}
}
